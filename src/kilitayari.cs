/*
 * Reads the highest unlocked level saved under kacacik and deactivates the objects named k2
 * through kN; with no saved key nothing changes.
 */
using UnityEngine;

public class kilitayari : MonoBehaviour
{

	private int kacacik = 1;

	void  Start()
	{
		if(PreviewLabs.PlayerPrefs.HasKey("kacacik"))
		{
			kacacik = PreviewLabs.PlayerPrefs.GetInt("kacacik");
			PreviewLabs.PlayerPrefs.Flush();
			for(int i = 2; (i) <= (kacacik); i++)
			{
				GameObject.Find(("k")+i).active = false;
			}
		}
	}
	
}
