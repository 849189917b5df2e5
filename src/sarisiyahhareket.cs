/*
 * Swings this object back and forth at 30 degrees per second around cisim's position, on a
 * horizontal axis fixed by anacisim's starting yaw, once an optional delay counted down by say
 * runs out.
 */
using UnityEngine;

public class sarisiyahhareket : MonoBehaviour
{
	public GameObject cisim;
	
	bool yon = true;
	
	public GameObject anacisim;
	
	int rotationy;
	
	public int saniye;
	
	bool baslat;

	void  Start()
	{
		rotationy = (int)anacisim.transform.eulerAngles.y;
		if((saniye) == (0))
		{
			baslat = true;
		}
		else
		{
			// say runs every 0.1 s starting at t=0, so saniye 20 starts the swing at 1.9 s.
			InvokeRepeating("say", 0f, 0.1f);
		}
	}

	void  Update()
	{
		if((baslat) == (true))
		{
			// A local z between 320 and 360, that is -40..0 wrapped, sets positive rotation;
			// otherwise anything above 90 sets negative rotation.
			if(((transform.localEulerAngles.z) < (360)) && ((transform.localEulerAngles.z) > (320)))
			{
				yon = true;
			}
			else if((transform.localEulerAngles.z) > (90))
			{
				yon = false;
			}
			if((yon) == (true))
			{
				transform.RotateAround(cisim.transform.position, new Vector3(Mathf.Sin(rotationy*Mathf.PI/180), 0, Mathf.Cos(rotationy*Mathf.PI/180)), 30* Time.deltaTime);
			}
			else
			{
				transform.RotateAround(cisim.transform.position, new Vector3(Mathf.Sin(rotationy*Mathf.PI/180), 0, Mathf.Cos(rotationy*Mathf.PI/180)), -30* Time.deltaTime);
			}
		}
	}

	public void  say()
	{
		saniye--;
		if((saniye) == (0))
		{
			baslat = true;
			CancelInvoke("say");
		}
	}
	
}
