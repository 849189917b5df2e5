/*
 * Looks up hareket on the object named car, then sets its second parking flag on trigger entry and
 * clears it on exit.
 */
using UnityEngine;

public class parkcubuklari2 : MonoBehaviour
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
		script.p2onay();
	}

	void  OnTriggerExit()
	{
		script.p2iptal();
	}
	
}
