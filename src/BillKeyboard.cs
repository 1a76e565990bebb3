/*
 * Handles one key of an on-screen keyboard that copies three values in turn: a name, a bill number
 * and a bill amount. Each key's GameObject name is the text it types, and all keys share one
 * buffer, GameManager.Instance.concatName, which is shown in the text mesh of the active panel.
 * Enter compares the buffer with that panel's reference value: a match clears it and moves to the
 * next panel, and a miss clears it, vibrates and shows a retry prompt. After the amount matches,
 * the form shrinks away and the stamper is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BillKeyboard : MonoBehaviour
{
	string space;
    string Bspace;
    string Finalname;
	public GameObject namedata;
	public GameObject BillNoData;
	public GameObject BillAmount;
	// Use this for initialization
    void Start ()
	{
		// Which of the three panels is active selects the current step everywhere in
		// OnAlphasClick, and entry starts at the name.
		namedata.SetActive(true);
		BillNoData.SetActive(false);
		BillAmount.SetActive(false);
		gameObject.GetComponent<tk2dButton>().targetObject = this.gameObject;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	/// <summary>
	/// This is a coroutine so that the final Enter can pause between hiding the form and enabling
	/// the stamper. A key named Space matches no branch and changes nothing.
	/// </summary>
	IEnumerator OnAlphasClick()
	{
		if(transform.gameObject.transform.name != "Space" && transform.gameObject.transform.name != "Backspace"  && transform.gameObject.transform.name != "Enter")
		{	
			if(namedata.activeSelf)
			{
				// Caps the shared buffer at 13 characters: at length 12 one more is appended, and
				// at 13 the key is ignored. The cap restarts for each panel because the buffer is
				// cleared whenever the panel changes.
				if(GameManager.Instance.concatName.Length < 13)
				{
					GameManager.Instance.concatName = GameManager.Instance.concatName+transform.gameObject.transform.name;
					GameObject.Find("Name").GetComponent<tk2dTextMesh>().text = GameManager.Instance.concatName;
				}

			}
			else if(BillNoData.activeSelf)
			{
				if(GameManager.Instance.concatName.Length < 13)
				{
					GameManager.Instance.concatName = GameManager.Instance.concatName+transform.gameObject.transform.name;
					GameObject.Find("UBillNo").GetComponent<tk2dTextMesh>().text = GameManager.Instance.concatName;
				}

			}
			else if(BillAmount.activeSelf)
			{
				if(GameManager.Instance.concatName.Length < 13)
				{
					GameManager.Instance.concatName = GameManager.Instance.concatName+transform.gameObject.transform.name;
					GameObject.Find("UBillAmount").GetComponent<tk2dTextMesh>().text = GameManager.Instance.concatName;
				}

			}


		}

		
		else if(transform.gameObject.transform.name == "Backspace")
		{
			// An empty buffer is left alone, so Remove is never called with index -1, which would
			// throw.
			if(GameManager.Instance.concatName.Length > 0)
			{
				GameManager.Instance.concatName = GameManager.Instance.concatName.Remove(GameManager.Instance.concatName.Length-1);
				if(namedata.activeSelf)
				{
					GameObject.Find("Name").GetComponent<tk2dTextMesh>().text = GameManager.Instance.concatName;
				}
				else if(BillNoData.activeSelf)
				{
					GameObject.Find("UBillNo").GetComponent<tk2dTextMesh>().text = GameManager.Instance.concatName;
				}
				else if(BillAmount.activeSelf)
				{
					GameObject.Find("UBillAmount").GetComponent<tk2dTextMesh>().text = GameManager.Instance.concatName;
				}
			}
		}
		else if(transform.gameObject.transform.name == "Enter")
		{
			if(namedata.activeSelf)
			{
				// The comparison is exact and case-sensitive against
				// GameManager.Instance.Customer_Name.
				if(GameManager.Instance.concatName == GameManager.Instance.Customer_Name)
				{
					namedata.SetActive(false);
					BillNoData.SetActive(true);
					GameManager.Instance.concatName = string.Empty;
				}
				else
				{
					GameManager.Instance.concatName = string.Empty;
					Handheld.Vibrate();
					// The panel is still unchanged here, so the prompt lands in the current
					// panel's display.
					if(namedata.activeSelf)
					{
						GameObject.Find("Name").GetComponent<tk2dTextMesh>().text = "Enter Again..";
					}
					else if(BillNoData.activeSelf)
					{
						GameObject.Find("UBillNo").GetComponent<tk2dTextMesh>().text = "Enter Again..";
					}
					else if(BillAmount.activeSelf)
					{
						GameObject.Find("UBillAmount").GetComponent<tk2dTextMesh>().text = "Enter Again..";
					}
					
				}

			}
			else if(BillNoData.activeSelf)
			{
				// The expected number is read from the displayed BillNo label at the moment Enter
				// is pressed.
				if(GameManager.Instance.concatName == GameObject.Find("BillNo").GetComponent<tk2dTextMesh>().text)
				{
					namedata.SetActive(false);
					BillNoData.SetActive(false);
					BillAmount.SetActive(true);
					GameManager.Instance.concatName = string.Empty;
				}
				else
				{
					GameManager.Instance.concatName = string.Empty;
					Handheld.Vibrate();
					if(namedata.activeSelf)
					{
						GameObject.Find("Name").GetComponent<tk2dTextMesh>().text = "Enter Again..";
					}
					else if(BillNoData.activeSelf)
					{
						GameObject.Find("UBillNo").GetComponent<tk2dTextMesh>().text = "Enter Again..";
					}
					else if(BillAmount.activeSelf)
					{
						GameObject.Find("UBillAmount").GetComponent<tk2dTextMesh>().text = "Enter Again..";
					}
				}

			}
			else if(BillAmount.activeSelf)
			{
				if(GameManager.Instance.concatName == GameObject.Find("Charges").GetComponent<tk2dTextMesh>().text)
				{
					namedata.SetActive(false);
					BillNoData.SetActive(false);
					BillAmount.SetActive(false);
					// Shrinks ObjToWritten to zero scale over 0.3 s, and the 0.5 s wait below lets
					// that finish first.
					iTween.ScaleTo(GameObject.Find("ObjToWritten"), iTween.Hash("x", 0f, "y", 0f,"time", 0.3f, "delay", 0f, "easetype", iTween.EaseType.linear));
					GameManager.Instance.concatName = string.Empty;
					yield return new WaitForSeconds(0.5f);
					GameObject.Find("stamper").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
					GameObject.Find("Indicators").transform.GetChild(3).gameObject.SetActive(true);
					GameObject.Find("stamper").GetComponent<tk2dButton>().enabled = true;
				}
				else
				{
					GameManager.Instance.concatName = string.Empty;
					Handheld.Vibrate();
					if(namedata.activeSelf)
					{
						GameObject.Find("Name").GetComponent<tk2dTextMesh>().text = "Enter Again..";
					}
					else if(BillNoData.activeSelf)
					{
						GameObject.Find("UBillNo").GetComponent<tk2dTextMesh>().text = "Enter Again..";
					}
					else if(BillAmount.activeSelf)
					{
						GameObject.Find("UBillAmount").GetComponent<tk2dTextMesh>().text = "Enter Again..";
					}
				}

			}
		}
		
	}
}
