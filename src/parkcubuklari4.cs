/*
 * Looks up hareket on the object named car, then sets its fourth parking flag on trigger entry and
 * clears it on exit.
 */
using UnityEngine;

public class parkcubuklari4 : MonoBehaviour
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
		script.p4onay();
	}

	void  OnTriggerExit()
	{
		script.p4iptal();
	}
	
}
