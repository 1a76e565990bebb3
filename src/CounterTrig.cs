/*
 * When an object tagged Card, Account or Bill enters this trigger, waits 0.3 s and loads that
 * tag's scene, keeping ControllerBank across the load. It then destroys the entering object 2 s
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CounterTrig : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{

	}
	IEnumerator OnTriggerEnter(Collider col)
	{
		// Runs for every collider, tagged or not, so the last object to enter sets the name the
		// bill keyboard checks.
		GameManager.Instance.Customer_Name = col.transform.name;
		if(col.transform.tag == "Card")
		{
			yield return new WaitForSeconds(0.3f);
			// DontDestroyOnLoad only keeps root objects, so ControllerBank is detached first.
			GameObject.Find("ControllerBank").transform.parent = null;
			DontDestroyOnLoad(GameObject.Find("ControllerBank"));
			Application.LoadLevel("7DebitCardCo");
			yield return new WaitForSeconds(2f);
			Destroy(col.transform.gameObject);
			
		}
		else if(col.transform.tag == "Account")
		{

			yield return new WaitForSeconds(0.3f);
			GameObject.Find("ControllerBank").transform.parent = null;
			DontDestroyOnLoad(GameObject.Find("ControllerBank"));
			Application.LoadLevel("6AccountOpen");
			yield return new WaitForSeconds(2f);
			Destroy(col.transform.gameObject);
		}
		else if(col.transform.tag == "Bill")
		{

			yield return new WaitForSeconds(0.3f);
			GameObject.Find("ControllerBank").transform.parent = null;
			DontDestroyOnLoad(GameObject.Find("ControllerBank"));
			Application.LoadLevel("8BillUtility");
			yield return new WaitForSeconds(2f);
			Destroy(col.transform.gameObject);

		}

	}

}
