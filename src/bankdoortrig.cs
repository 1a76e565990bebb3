/*
 * Slides BankDoor along its local x axis with a spring ease when an object tagged Cust enters or
 * leaves this trigger.
 */
using System.Collections;
using UnityEngine;

public class bankdoortrig : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
    void OnTriggerEnter(Collider col)
    {
        if (col.transform.tag == "Cust")
        {
            Hashtable hash = new Hashtable();
            hash.Add("x", -5.41f);
       	    // Because speed is given instead of time, the duration follows from distance. From x
       	    // -4.33 the 1.08 unit move takes about 0.36 s.
       	    hash.Add("speed", 3f);
            hash.Add("delay", 0f);
            hash.Add("islocal", true);
            hash.Add("easetype", iTween.EaseType.spring);
            iTween.MoveTo(GameObject.Find("BankDoor") , hash );
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.transform.tag == "Cust")
        {
            Hashtable hash = new Hashtable();
            hash.Add("x", -4.33f);
            hash.Add("speed", 3f);
            hash.Add("delay", 0f);
            hash.Add("islocal", true);
            hash.Add("easetype", iTween.EaseType.spring);
            iTween.MoveTo(GameObject.Find("BankDoor"), hash);
        }
    }
}
