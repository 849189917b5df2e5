/*
 * Drives a touch-controlled car and its in-level menus. Each frame Update turns touches into a
 * steering angle, throttle and brake flags, a gear and a camera choice, then integrates the signed
 * speed hiz into wheel spin, yaw, forward motion and engine pitch. Four trigger scripts set the
 * cubuk flags through the p1onay to p4iptal methods; once all four are set, OnGUI freezes time,
 * saves progress and shows the completion panel. A crash, the pause button or the countdown in
 * gerisayim each set their own flag, which halts Update's simulation and makes OnGUI draw the
 * matching menu instead of the driving controls.
 */
using UnityEngine;

public class hareket : MonoBehaviour
{
	public GameObject sagonteker;
	
	public GameObject solonteker;
	
	public GameObject sagarkateker;
	
	public GameObject solarkateker;
	
	public Texture frenTexture;
	
	public Texture gazTexture;
	
	public GUISkin MenuSkin;
	
	public Texture direksiyon;
	
	private bool pausemi;
	
	public Texture pause;
	
	public Texture vites1;
	
	public Camera cameraon;
	
	public Camera cameraarka;
	
	public Camera camerasag;
	
	public int hangicamera;
	
	public Texture cameraresmi;
	
	public Texture vites2;
	
	private bool suredoldumu;
	
	private int sayigeri;
	
	/// <summary>
	/// Found in Awake on the object tagged Finish; at Start its text must hold the time limit in
	/// whole seconds, and afterwards it shows the remaining count.
	/// </summary>
	private GUIText countdown;
	
	bool cubuk1onay;
	
	bool cubuk2onay;
	
	bool cubuk3onay;
	
	bool cubuk4onay;
	
	Texture hangivitesTexture;
	
	/// <summary>
	/// True is forward gear, where throttle raises hiz to 0.08; false is reverse, where throttle
	/// lowers it to -0.06.
	/// </summary>
	private bool vites = true;
	
	bool frendugme;
	
	bool hizdugme;
	
	double hiz;
	
	bool direksiyondami;
	
	/// <summary>
	/// Only this finger ending or cancelling releases the wheel.
	/// </summary>
	int direksiyonparmagi;
	
	/// <summary>
	/// Steering angle in degrees, clamped to -360..360 while dragging; the front wheels turn by a
	/// tenth of it and the drawn wheel by all of it.
	/// </summary>
	double direksiyonaci;
	
	double ilkdireksiyonaci;
	
	bool kaza;
	
	double ilkdokunmax;
	
	double ilkdokunmay;
	
	double dokunmax;
	
	double dokunmay;
	
	/// <summary>
	/// Marks which quarter of the wheel square the current drag is anchored in; at most one is
	/// true, because each branch clears the other three.
	/// </summary>
	bool ilkkeza;
	
	bool ilkkezb;
	
	bool ilkkezc;
	
	bool ilkkezd;
	
	int ilksayi;
	
	AndroidJavaClass adMobClass;
	
	void  Start()
	{
		adMobClass = new AndroidJavaClass("com.valvaren.speedparking.AdMob");
		adMobClass.CallStatic("AdMobReklamKapat", new object[0]);
		hangivitesTexture = vites1;
		// Ticks once per second of scaled time, so the count stops while timeScale is 0.
		InvokeRepeating("gerisayim", 1f, 1f);
		// Awake has already found countdown; its text must parse as an int or int.Parse throws.
		sayigeri = int.Parse(countdown.text);
		ilksayi = int.Parse(countdown.text);
	}

	void  Awake()
	{
		countdown = GameObject.FindWithTag("Finish").GetComponent(typeof(GUIText)) as GUIText;
		// timeScale survives scene loads, so the 0 left by a crash, a completion or a pause is
		// undone here.
		Time.timeScale = 1f;
	}

	void  Update()
	{
		// Simulation runs only with time left, no pause, no crash and at least one cubuk flag
		// still false.
		if((suredoldumu) == (false))
		{
			if((pausemi) == (false))
			{
				if((kaza) == (false))
				{
					if((((cubuk1onay) == (false)) || ((cubuk2onay) == (false))) || ((cubuk3onay) == (false)) || ((cubuk4onay) == (false)))
					{
						// A steering angle of 360 turns the front wheels 36 degrees.
						sagonteker.transform.localEulerAngles = new Vector3(0f,(float)(direksiyonaci/10),0f);
						solonteker.transform.localEulerAngles = new Vector3(0f,(float)(direksiyonaci/10),0f);
						sagarkateker.transform.Rotate(Vector3.right*((float)hiz)*100f);
						solarkateker.transform.Rotate(Vector3.right*((float)hiz)*100f);
						// Self-centring: with no finger on the wheel the angle steps 4 toward zero
						// per frame and stops inside ±3, e.g. 10 → 6 → 2.
						if((direksiyondami) == (false))
						{
							if((direksiyonaci) < ((-3)))
							{
								direksiyonaci += 4;
							}
							else if((direksiyonaci) > (3))
							{
								direksiyonaci -= 4;
							}
						}
						if((Input.touchCount) != (0))
						{
							for(int i = 0; (i) < (Input.touchCount); (i)++)
							{
								Touch touch = Input.touches[i];
								if(touch.position.x >= ((Screen.width/2)))
								{
									if(((touch.phase) == (TouchPhase.Began)))
									{
										// Touch y grows upward, so the camera button drawn at
										// (6W/7, H/30) with side W/8 maps to x from 6W/7 to 55W/56
										// and y from about 29H/30 - W/8 (written 116H/120 -
										// 15W/120) to 29H/30.
										if((touch.position.x) > ((Screen.width*6/7)))
										{
											if((touch.position.x) < ((Screen.width*55/56)))
											{
												if((touch.position.y) < ((Screen.height*29/30)))
												{
													if((touch.position.y) > ((Screen.height*116/120-Screen.width*15/120)))
													{
														// hangicamera records the active camera (1 cameraon,
														// 2 cameraarka, 0 camerasag); starting from 0, the
														// first tap activates cameraon.
														if((hangicamera) == (0))
														{
															cameraarka.active = false;
															cameraon.active = true;
															camerasag.active = false;
															hangicamera = 1;
														}
														else if((hangicamera) == (1))
														{
															cameraarka.active = true;
															cameraon.active = false;
															camerasag.active = false;
															hangicamera = 2;
														}
														else if((hangicamera) == (2))
														{
															cameraarka.active = false;
															cameraon.active = false;
															camerasag.active = true;
															hangicamera = 0;
														}
													}
												}
											}
										}
										// The gear button is drawn from H/4 to H/2 below the top,
										// so in touch space y runs from H/2 to 3H/4; it is tested
										// only on Began, so a held finger flips the gear once.
										if((touch.position.x) > ((Screen.width*6/7)))
										{
											if((touch.position.x) < (Screen.width))
											{
												if((touch.position.y) > ((Screen.height/2)))
												{
													if((touch.position.y) < ((Screen.height*3/4)))
													{
														if((vites) == (true))
														{
															vites = false;
															hangivitesTexture = vites2;
														}
														else
														{
															vites = true;
															hangivitesTexture = vites1;
														}
													}
												}
											}
										}
									}
									// Every right-half touch rewrites both pedal flags, so with
									// several fingers down the last one in the loop decides.
									if(((touch.phase) != (TouchPhase.Ended)) && ((touch.phase) != (TouchPhase.Canceled)))
									{
										// The brake rect spans x from 27W/42 to 34W/42, which is
										// W*9/14 plus the drawn width W/6.
										if(((touch.position.x) < ((Screen.width*34/42))) && ((touch.position.x) > ((Screen.width*27/42))) && ((touch.position.y) < ((Screen.height/4))))
										{
											frendugme = true;
										}
										else
										{
											frendugme = false;
										}
										if(((touch.position.x) > ((Screen.width*6/7))) && ((touch.position.x) < (Screen.width)) && ((touch.position.y) < ((Screen.height/4))))
										{
											hizdugme = true;
										}
										else
										{
											hizdugme = false;
										}
									}
									else
									{
										frendugme = false;
										hizdugme = false;
									}
								}
								else if((touch.position.x) < ((Screen.width/2)))
								{
									// A touch that starts in the bottom-left H/2 square, where the
									// wheel is drawn, grabs the wheel and records the finger, the
									// anchor point and the current angle.
									if(((touch.phase) == (TouchPhase.Began)))
									{
										if((touch.position.x) > (0))
										{
											if((touch.position.y) < ((Screen.height/2)))
											{
												if((touch.position.x) < ((Screen.height/2)))
												{
													if((touch.position.y) > (0))
													{
														ilkdokunmax = touch.position.x;
														ilkdokunmay = touch.position.y;
														direksiyondami = true;
														direksiyonparmagi = touch.fingerId;
														ilkdireksiyonaci = direksiyonaci;
													}
												}
											}
										}
									}
									// The square is split into H/4 quarters around its centre; the
									// signs of the two terms in each quarter make a clockwise drag
									// raise the angle in all four, e.g. moving right or down in
									// the upper-right quarter.
									if((touch.phase) == (TouchPhase.Moved))
									{
										if(((touch.position.x) > (0)) && ((touch.position.y) < ((Screen.height/2))) && ((touch.position.x) < ((Screen.height/4))) && ((touch.position.y) > ((Screen.height/4))))
										{
											// Entering a quarter re-anchors at the current point
											// and angle, so crossing into it causes no jump.
											if((ilkkeza) == (false))
											{
												ilkkezb = false;
												ilkkezc = false;
												ilkkezd = false;
												ilkdokunmax = touch.position.x;
												ilkdokunmay = touch.position.y;
												ilkkeza = true;
												ilkdireksiyonaci = direksiyonaci;
											}
											dokunmax = touch.position.x;
											dokunmay = touch.position.y;
											// The angle changes by 360 per screen height of drag.
											// Example: height 720, drag of 90 px in x → +45
											// degrees added to ilkdireksiyonaci.
											direksiyonaci = ((((dokunmax-ilkdokunmax)/Screen.height*360)+((dokunmay-ilkdokunmay)/Screen.height*360))+ilkdireksiyonaci);
											if((direksiyonaci) > 360)
											{
												direksiyonaci = 360;
											}
											else if((direksiyonaci) < (-360))
											{
												direksiyonaci = -360;
											}
										}
										else if(((touch.position.x) > ((Screen.height/4))) && ((touch.position.y) < ((Screen.height/2))) && ((touch.position.x) < ((Screen.height/2))) && ((touch.position.y) > ((Screen.height/4))))
										{
											if((ilkkezb) == (false))
											{
												ilkkeza = false;
												ilkkezc = false;
												ilkkezd = false;
												ilkdokunmax = touch.position.x;
												ilkdokunmay = touch.position.y;
												ilkkezb = true;
												ilkdireksiyonaci = direksiyonaci;
											}
											dokunmax = touch.position.x;
											dokunmay = touch.position.y;
											direksiyonaci = ((((dokunmax-ilkdokunmax)/Screen.height*360)+((dokunmay-ilkdokunmay)/Screen.height*(-360)))+ilkdireksiyonaci);
											if((direksiyonaci) > 360)
											{
												direksiyonaci = 360;
											}
											else if((direksiyonaci) < (-360))
											{
												direksiyonaci = -360;
											}
										}
										else if(((touch.position.x) > (0)) && ((touch.position.y) < ((Screen.height/4))) && ((touch.position.x) < ((Screen.height/4))) && ((touch.position.y) > (0)))
										{
											if((ilkkezc) == (false))
											{
												ilkkeza = false;
												ilkkezb = false;
												ilkkezd = false;
												ilkdokunmax = touch.position.x;
												ilkdokunmay = touch.position.y;
												ilkkezc = true;
												ilkdireksiyonaci = direksiyonaci;
											}
											dokunmax = touch.position.x;
											dokunmay = touch.position.y;
											direksiyonaci = ((((dokunmax-ilkdokunmax)/Screen.height*(-360))+((dokunmay-ilkdokunmay)/Screen.height*360))+ilkdireksiyonaci);
											if((direksiyonaci) > 360)
											{
												direksiyonaci = 360;
											}
											else if((direksiyonaci) < (-360))
											{
												direksiyonaci = -360;
											}
										}
										else if(((touch.position.x) > ((Screen.height/4))) && ((touch.position.y) < ((Screen.height/4))) && ((touch.position.x) < ((Screen.height/2))) && ((touch.position.y) > (0)))
										{
											if((ilkkezd) == (false))
											{
												ilkkeza = false;
												ilkkezb = false;
												ilkkezc = false;
												ilkdokunmax = touch.position.x;
												ilkdokunmay = touch.position.y;
												ilkkezd = true;
												ilkdireksiyonaci = direksiyonaci;
											}
											dokunmax = touch.position.x;
											dokunmay = touch.position.y;
											direksiyonaci = ((((dokunmax-ilkdokunmax)/Screen.height*(-360))+((dokunmay-ilkdokunmay)/Screen.height*(-360)))+ilkdireksiyonaci);
											if((direksiyonaci) > 360)
											{
												direksiyonaci = 360;
											}
											else if((direksiyonaci) < (-360))
											{
												direksiyonaci = -360;
											}
										}
										else
										{
											// Leaving the square drops every anchor.
											ilkkeza = false;
											ilkkezb = false;
											ilkkezc = false;
											ilkkezd = false;
										}
									}
								}
								// The wheel is let go when its own finger lifts or is cancelled, on either half.
								if((((touch.phase) == (TouchPhase.Ended)) || ((touch.phase) == (TouchPhase.Canceled))) && ((touch.fingerId) == (direksiyonparmagi)))
								{
									direksiyondami = false;
								}
							}
						}
						// Throttle beats brake; in forward gear hiz grows 0.001 per frame up to
						// 0.08, about 80 frames from rest.
						if((hizdugme) == (true))
						{
							if((vites) == (true))
							{
								if((hiz) < (0.08f))
								{
									hiz += 0.001f;
								}
							}
							else if((hiz) > (-0.06f))
							{
								hiz -= 0.001f;
							}
						}
						else if((frendugme) == (true))
						{
							if((hiz) > (0))
							{
								if((hiz) > (0))
								{
									hiz -= 0.002f;
								}
								if((hiz) < (0))
								{
									hiz = 0;
								}
							}
							else if((hiz) < (0))
							{
								if((hiz) < (0))
								{
									hiz += 0.002f;
								}
								if((hiz) > (0))
								{
									hiz = 0;
								}
							}
						}
						else if((hiz) > (0))
						{
							if((hiz) > (0))
							{
								hiz -= 0.001f;
							}
							if((hiz) < (0))
							{
								hiz = 0;
							}
						}
						else if((hiz) < (0))
						{
							if((hiz) < (0))
							{
								hiz += 0.001f;
							}
							if((hiz) > (0))
							{
								hiz = 0;
							}
						}
						// Yaw is applied per frame as hiz*angle/7, e.g. 0.07 and 360 give 3.6
						// degrees, and negative hiz turns the other way; translation is per
						// second, so 0.08 gives 8 units/s.
						transform.Rotate(0,(float)(hiz*direksiyonaci/7),0);
						transform.Translate(Vector3.forward*((float)hiz)*100f*Time.deltaTime, Space.Self);
						// Pitch is 0.2 plus the absolute speed: 0.28 at 0.08 and 0.26 at -0.06.
						if((hiz) >= (0))
						{
							audio.pitch = (float)(0.2f+hiz);
						}
						else
						{
							audio.pitch = (float)(0.2f-hiz);
						}
					}
				}
			}
		}
	}

	void  OnGUI()
	{
		// Panels are chosen in the priority order completion, crash, pause, time over.
		int Width = Screen.width;
		int Height = Screen.height;
		GUI.skin = MenuSkin;
		if(((cubuk1onay) == (true)) && ((cubuk2onay) == (true)) && ((cubuk3onay) == (true)) && ((cubuk4onay) == (true)))
		{
			Time.timeScale = 0f;
			GUI.Box(new Rect(0f,0f,Width,Height), string.Empty);
			// kacacik holds the highest unlocked level and advances only when the finished level
			// equals it: with 3 stored, finishing "2" keeps 3 and finishing "3" stores 4. The
			// stored value then differs from the level, so OnGUI's repeated calls write only once.
			// Level names must parse as ints.
			if(PreviewLabs.PlayerPrefs.HasKey("kacacik"))
			{
				if(PreviewLabs.PlayerPrefs.GetInt("kacacik") == int.Parse(Application.loadedLevelName))
				{
					PreviewLabs.PlayerPrefs.SetInt("kacacik", int.Parse(Application.loadedLevelName)+1);
					PreviewLabs.PlayerPrefs.Flush();
				}
			}
			else
			{
				PreviewLabs.PlayerPrefs.SetInt("kacacik", int.Parse(Application.loadedLevelName)+1);
				PreviewLabs.PlayerPrefs.Flush();
			}
			// Elapsed seconds, e.g. 60 - 42 = 18; this stays fixed because gerisayim stops at
			// timeScale 0.
			GUI.Label(new Rect(0,Height/20,Width,Height/8), ((("COMPLETED IN ")+(ilksayi-sayigeri))+" SECONDS"));
			if((GUI.Button(new Rect(Width/4,Height/6,Width/2,Height/6), "Next Level")) == (true))
			{
				adMobClass.CallStatic("AdMobPatlat", new object[0]);
				// The next level is the scene named by the current number plus one.
				Application.LoadLevel((int.Parse(Application.loadedLevelName)+1).ToString());
			}
			if((GUI.Button(new Rect(Width/4,Height/12*5,Width/2,Height/6), "Restart Level")) == (true))
			{
				adMobClass.CallStatic("AdMobPatlat", new object[0]);
				Application.LoadLevel(Application.loadedLevelName);
			}
			if((GUI.Button(new Rect(Width/4,Height/12*8,Width/2,Height/6), "Main Menu")) == (true))
			{
				new AndroidJavaClass("com.valvaren.speedparking.CikincaReklam").CallStatic("baslat", new object[0]);
				Application.LoadLevel("Menu");
			}
		}
		else if((kaza) == (true))
		{
			GUI.Box(new Rect(0f,0f,Width,Height), string.Empty);
			GUI.Label(new Rect(Width/4,Height/20,Width/2,Height/8), "CRASHED");
			if((GUI.Button(new Rect(Width/4,Height/6,Width/2,Height/6), "Restart Level")) == (true))
			{
				adMobClass.CallStatic("AdMobPatlat", new object[0]);
				Application.LoadLevel(Application.loadedLevelName);
			}
			if((GUI.Button(new Rect(Width/4,Height/12*5,Width/2,Height/6), "Main Menu")) == (true))
			{
				new AndroidJavaClass("com.valvaren.speedparking.CikincaReklam").CallStatic("baslat", new object[0]);
				Application.LoadLevel("Menu");
			}
		}
		else if((pausemi) == (true))
		{
			GUI.Box(new Rect(0f,0f,Width,Height), string.Empty);
			if((GUI.Button(new Rect(Width/4,Height/6,Width/2,Height/6), "Resume Game")) == (true))
			{
				Time.timeScale = 1f;
				pausemi = false;
			}
			if((GUI.Button(new Rect(Width/4,Height/12*5,Width/2,Height/6), "Restart Game")) == (true))
			{
				adMobClass.CallStatic("AdMobPatlat", new object[0]);
				Application.LoadLevel(Application.loadedLevelName);
				pausemi = false;
			}
			if((GUI.Button(new Rect(Width/4,Height/12*8,Width/2,Height/6), "Main Menu")) == (true))
			{
				new AndroidJavaClass("com.valvaren.speedparking.CikincaReklam").CallStatic("baslat", new object[0]);
				Application.LoadLevel("Menu");
				Time.timeScale = 1f;
				pausemi = false;
			}
		}
		else if((suredoldumu) == (true))
		{
			GUI.Box(new Rect(0f,0f,Width,Height), string.Empty);
			GUI.Label(new Rect(Width/4,Height/20,Width/2,Height/8), "Time is Over");
			if((GUI.Button(new Rect(Width/4,Height/6,Width/2,Height/6), "Restart Level")) == (true))
			{
				adMobClass.CallStatic("AdMobPatlat", new object[0]);
				Application.LoadLevel(Application.loadedLevelName);
			}
			if((GUI.Button(new Rect(Width/4,Height/12*5,Width/2,Height/6), "Main Menu")) == (true))
			{
				new AndroidJavaClass("com.valvaren.speedparking.CikincaReklam").CallStatic("baslat", new object[0]);
				Application.LoadLevel("Menu");
			}
		}
		if((suredoldumu) == (false))
		{
			if((pausemi) == (false))
			{
				if((kaza) == (false))
				{
					if((((cubuk1onay) == (false)) || ((cubuk2onay) == (false))) || ((cubuk3onay) == (false)) || ((cubuk4onay) == (false)))
					{
						// These buttons are only drawn; Update reads their presses from raw
						// touches, and only pause uses the GUI click result.
						GUI.Button(new Rect(Width*6/7,Height*3/4,Width/7,Height/4), gazTexture);
						GUI.Button(new Rect(Width*6/7,Height/30,Width/8,Width/8), cameraresmi);
						GUI.Button(new Rect(Width*6/7,Height/4,Width/7,Height/4), hangivitesTexture);
						if((GUI.Button(new Rect(10,10,Width/12,Width/12), pause)) == (true))
						{
							pausemi = true;
							Time.timeScale = 0f;
						}
						GUI.Button(new Rect(Width*9/14,Height*3/4,Width/6,Height/4), frenTexture);
						// Rotates GUI.matrix about the wheel's centre (H/4, H - H/4), so it comes
						// after the other controls, which would otherwise be rotated too.
						GUIUtility.RotateAroundPivot((float)direksiyonaci, new Vector2(Height/4,Screen.height-Height/4));
						GUI.DrawTexture(new Rect(0,Height/2,Height/2,Height/2), direksiyon, ScaleMode.StretchToFill, true, 0);
					}
				}
			}
		}
	}

	void  OnTriggerEnter()
	{
		// Any trigger entered by this object counts as a crash and freezes time.
		Time.timeScale = 0f;
		kaza = true;
	}

	/// <summary>
	/// Called by parkcubuklari1; parkcubuklari2 to 4 call p2 to p4 the same way.
	/// </summary>
	public void  p1onay()
	{
		cubuk1onay = true;
	}

	public void  p1iptal()
	{
		cubuk1onay = false;
	}

	public void  p2onay()
	{
		cubuk2onay = true;
	}

	public void  p2iptal()
	{
		cubuk2onay = false;
	}

	public void  p3onay()
	{
		cubuk3onay = true;
	}

	public void  p3iptal()
	{
		cubuk3onay = false;
	}

	public void  p4onay()
	{
		cubuk4onay = true;
	}

	public void  p4iptal()
	{
		cubuk4onay = false;
	}

	public void  gerisayim()
	{
		// Above zero the new count is shown; exactly zero ends the run and clears the text, and
		// later negative counts change nothing, e.g. 1 → 0 sets suredoldumu.
		sayigeri--;
		if((sayigeri) > (0))
		{
			countdown.text = (sayigeri.ToString());
		}
		else if((sayigeri) >= (0))
		{
			suredoldumu = true;
			countdown.text = string.Empty;
		}
	}
	
}
