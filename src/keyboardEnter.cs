/*
 * Works as one key of an on-screen keyboard, and the key's GameObject name decides what it does.
 * Letter keys append their name to the shared GameManager.concatName buffer and echo it in the
 * "Name" text mesh. Backspace drops the last character. Enter compares the buffer with
 * Customer_Name. On a match it animates the ID card and the written object away, plays the printer
 * sound, and moves in an enabled slip button. On a mismatch it vibrates and asks for the name
 * again.
 */
using System.Collections.Generic;
using UnityEngine;

public class keyboardEnter : MonoBehaviour {

    private string space;
    private string Bspace;
    private string Finalname;


    void Start () {
        // Makes this GameObject the tk2dButton's target object, so the button's messages are
        // delivered to this component.
        gameObject.GetComponent<tk2dButton>().targetObject = gameObject;
	}

	// Update is called once per frame
	void Update () {
		
	}

    void OnAlphasClick()
    {
        // A key named "Space" fails this test but matches neither branch below, so pressing it
        // changes nothing.
        if(gameObject.transform.name != "Space" && gameObject.transform.name != "Backspace" && gameObject.transform.name != "Enter" )
        { 
            // The check happens before appending, so a buffer of length 12 plus "A" reaches 13,
            // and every later letter is ignored.
            if(GameManager.Instance.concatName.Length <13)
            { 
                GameManager.Instance.concatName = GameManager.Instance.concatName + gameObject.transform.name;
                GameObject.Find("Name").GetComponent<tk2dTextMesh>().text = GameManager.Instance.concatName;

            }
            
        }
        else
        {
            if (gameObject.transform.name == "Backspace")
            {
                if (GameManager.Instance.concatName.Length > 0)
                {
                    GameManager.Instance.concatName = GameManager.Instance.concatName.Remove(GameManager.Instance.concatName.Length - 1);
                    GameObject.Find("Name").GetComponent<tk2dTextMesh>().text = GameManager.Instance.concatName;
                }
            }

            else if (gameObject.transform.name == "Enter")
            {
                // This is an exact, case-sensitive string comparison.
                if (GameManager.Instance.concatName == GameManager.Instance.Customer_Name)
                { 
                    iTween.MoveTo(GameObject.Find("IdCard"), iTween.Hash("y", -3.88f, "speed", 15f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", gameObject));
                    iTween.ScaleTo(GameObject.Find("IdCard"), iTween.Hash("x", 0f, "y", 0f, "time", 0.2f, "delay", 0.0f, "easetype", iTween.EaseType.easeInElastic));
                    iTween.ScaleTo(GameObject.Find("ObjToWritten"), iTween.Hash("x", 0f, "y", 0f, "time", 0.3f, "delay", 0.0f, "easetype", iTween.EaseType.linear));
                    GameObject.Find("PrinterSound").GetComponent<AudioSource>().Play();

                    GameObject.Find("slip").transform.localScale = new Vector2(0.3f, 0.3f);
                    iTween.MoveTo(GameObject.Find("slip"), iTween.Hash("y", -0.85f, "speed", 8f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", gameObject));
                    GameObject.Find("Indicators").transform.GetChild(1).gameObject.SetActive(true);
                    GameObject.Find("slip").GetComponent<tk2dButton>().enabled = true;
                    // Only the buffer is cleared here; the "Name" label still shows the accepted
                    // name.
                    GameManager.Instance.concatName = string.Empty;
                }
                else
                {
                    // On a mismatch the whole buffer is cleared, so the player must retype from
                    // the start. The label shows the retry prompt instead of an empty string.
                    GameManager.Instance.concatName = string.Empty;
                    Handheld.Vibrate();
                    GameObject.Find("Name").GetComponent<tk2dTextMesh>().text = "Enter Again..";
                }
            }
        }
    }
}
