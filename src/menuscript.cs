/*
 * Runs the menu scene: on first launch it stores the speed flag and opens a store page, then calls
 * two Android Java static methods. Each frame it raycasts the first touch through the active
 * camera and acts on the name of the object hit.
 */
using UnityEngine;

public class menuscript : MonoBehaviour
{
	public Camera kamera1;
	
	public Camera kamera2;
	
	Camera kamera;
	
	int dokunmaislendi;
	
	AndroidJavaClass adMobClass;
	
	AndroidJavaClass eulaClass;

	void  Start()
	{
		if(!(PreviewLabs.PlayerPrefs.HasKey("speed")))
		{
			PreviewLabs.PlayerPrefs.SetInt("speed",1);
			PreviewLabs.PlayerPrefs.Flush();
			Application.OpenURL(("market://details?id=")+("com.valvaren.trucksimulator"));
		}
		eulaClass = new AndroidJavaClass("com.valvaren.speedparking.startEula");
		eulaClass.CallStatic("baslatEula", new object[0]);
		adMobClass = new AndroidJavaClass("com.valvaren.speedparking.AdMob");
		adMobClass.CallStatic("AdMobReklamAc", new object[0]);
		kamera = kamera1;
	}

	void  Update()
	{
		// Escape quits only from the first camera's view.
		if(((Input.GetKeyDown(KeyCode.Escape)) == (true)) && ((kamera) == (kamera1)))
		{
			Application.Quit();
		}
		if((Input.touchCount) > (0))
		{
			// dokunmaislendi makes each touch act once: it blocks further raycasts until all fingers lift.
			if((dokunmaislendi) == (0))
			{
				RaycastHit hit = new RaycastHit();
				Vector3 pozisyon = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0);
				Ray ray = kamera.ScreenPointToRay(pozisyon);
				// Rays reach 100 units; dokunmaislendi is set below even when the ray misses.
				if(Physics.Raycast (ray, out hit, 100))
				{
					// Names 41 to 45 are reserved: 41 and 43 switch between the two cameras, and
					// the others open store pages.
					if((hit.collider.gameObject.name) == ("41"))
					{
						kamera1.active = false;
						kamera2.active = true;
						kamera = kamera2;
					}
					else if((hit.collider.gameObject.name) == ("42"))
					{
						Application.OpenURL(("market://details?id=")+("com.valvaren.speedparking"));
					}
					else if((hit.collider.gameObject.name) == ("43"))
					{
						adMobClass.CallStatic("AdMobPatlat", new object[0]);
						kamera2.active = false;
						kamera1.active = true;
						kamera = kamera1;
					}
					else if((hit.collider.gameObject.name) == ("44"))
					{
						Application.OpenURL(("market://details?id=")+("com.valvaren.trucksimulator"));
					}
					else if((hit.collider.gameObject.name) == ("45"))
					{
						Application.OpenURL(("market://details?id=")+("com.landalor.cargame"));
					}
					else
					{
						// Any other name is taken as a scene to load, so a level object must be
						// named after its scene, e.g. "3".
						Application.LoadLevel(hit.collider.gameObject.name);
					}
				}
				dokunmaislendi = 1;
			}
		}
		else
		{
			dokunmaislendi = 0;
		}
	}
	
}
