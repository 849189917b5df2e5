/*
 * Looks up hareket on the object named car, then sets its first parking flag on trigger entry and
 * clears it on exit.
 */
using UnityEngine;

public class parkcubuklari1 : MonoBehaviour
{
	hareket script;
	
	public GameObject araba;

	void  Start()
	{
		araba = GameObject.Find("car");
		script = (hareket)araba.GetComponent("hareket");
	}

	void  OnTriggerEnter()
	{
		script.p1onay();
	}

	void  OnTriggerExit()
	{
		script.p1iptal();
	}
	
}
