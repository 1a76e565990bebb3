/*
 * Runs a bank scene where randomly chosen customers walk to a counter, are served, take seats, and
 * are then sent out of a queue one by one. Control passes through iTween "oncomplete" callbacks on
 * this object. CustomerCheck brings a customer in, and OnCustComp opens the selection buttons. A
 * service method (AccountOpening, CardCollection, BillPay) moves a token and walks the customer to
 * a seat, and the seat callback either fetches the next customer or starts the queue phase. The
 * fields cust, counter, CustomerCounter and presser carry progress between these callbacks, so
 * they must run in this order. OnAtmComp leaves the loop and loads another level instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BankObj : MonoBehaviour
{
	/// <summary>
	/// CustNmbr -1 matches no customer index, so the first draw can't be rejected as a repeat.
	/// CustomerCheck only starts a walk tween, so CustomerCounter is still set before any seat
	/// callback reads it. Range(2, 4) on ints yields 2 or 3, the number of customers seated in this
	/// scene.
	/// </summary>
	private void Start()
	{
		GameObject.Find("ControllerBank").transform.localPosition = new Vector3(0f, 0f, 0f);
		GameManager.Instance.CustNmbr = -1;
		this.cust = 0;
		this.counter = 0;
		this.presser = 0;
		this.CustomerCounter = 0;
		// next is static and so outlives a scene load; clearing it keeps Update from playing the
		// effects on entry.
		BankObj.next = false;
		this.CustomerCheck();
		this.CustomerCounter = UnityEngine.Random.Range(2, 4);
		TsAdsManager.hidebanner();
	}

	private void Update()
	{
		// Set every frame, so any other orientation change is overridden on the next frame.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		if (BankObj.next)
		{
			// Cleared before the effects, so they play once each time next is set rather than
			// every frame.
			BankObj.next = false;
			// Integer Random.Range excludes its upper bound: this picks one of the first three
			// particle children, and the sound below picks one of the first four TaskSounds
			// children.
			GameObject.Find("Particles").transform.GetChild(UnityEngine.Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
			GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
			GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
			// After 1.1 s NextBtn springs to local (3.1, 0.5).
			iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash(new object[]
			{
				"x",
				3.1f,
				"y",
				0.5f,
				"speed",
				6f,
				"Delay",
				1.1f,
				"islocal",
				true,
				"easetype",
				iTween.EaseType.spring
			}));
		}
	}

	/// <summary>
	/// Re-enables clicking and the scale effect on every child of SelectionButtons and resumes the
	/// tweens that SelectionBtn_Disable paused, so they continue from where they stopped.
	/// </summary>
	private void SelectionBtn_Enable()
	{
		for (int i = 0; i < GameObject.Find("SelectionButtons").transform.childCount; i++)
		{
			GameObject.Find("SelectionButtons").transform.GetChild(i).gameObject.GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("SelectionButtons").transform.GetChild(i).gameObject.GetComponent<ScaleBtnEffect>().enabled = true;
			iTween.Resume(GameObject.Find("SelectionButtons").transform.GetChild(i).gameObject);
		}
	}

	/// <summary>
	/// Each service method calls this first, so the buttons stay inert until the next customer
	/// reaches the counter and OnCustComp re-enables them.
	/// </summary>
	private void SelectionBtn_Disable()
	{
		for (int i = 0; i < GameObject.Find("SelectionButtons").transform.childCount; i++)
		{
			GameObject.Find("SelectionButtons").transform.GetChild(i).gameObject.GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("SelectionButtons").transform.GetChild(i).gameObject.GetComponent<ScaleBtnEffect>().enabled = false;
			iTween.Pause(GameObject.Find("SelectionButtons").transform.GetChild(i).gameObject);
		}
	}

	/// <summary>
	/// Draws an index 0–3 and calls itself again until the draw is neither the previous customer
	/// (CustNmbr) nor a child already active under Customers. Example: with customers 1 and 3
	/// seated and 3 drawn last, draws of 1 or 3 retry and 0 or 2 are accepted. counter counts
	/// accepted customers and later picks the seat.
	/// </summary>
	public void CustomerCheck()
	{
		WaitTrig.wait_bool = true;
		this.cust = UnityEngine.Random.Range(0, 4);
		if (GameManager.Instance.CustNmbr != this.cust && !GameObject.Find("Customers").transform.GetChild(this.cust).gameObject.activeSelf)
		{
			this.counter++;
			GameManager.Instance.CustNmbr = this.cust;
			GameObject.Find("Customers").transform.GetChild(this.cust).gameObject.SetActive(true);
			// Walks the customer to the counter at local x 12.77; OnCustComp fires on arrival. The
			// step sound started below is stopped by WalkerToChange there.
			iTween.MoveTo(GameObject.Find("Customers").transform.GetChild(this.cust).gameObject, iTween.Hash(new object[]
			{
				"x",
				12.77f,
				"speed",
				3f,
				"delay",
				0f,
				"islocal",
				true,
				"easetype",
				iTween.EaseType.linear,
				"oncomplete",
				"OnCustComp",
				"oncompletetarget",
				base.gameObject
			}));
			GameObject.Find("StepSound").GetComponent<AudioSource>().Play();
			return;
		}
		// Rejected draw: try again.
		this.CustomerCheck();
	}

	/// <summary>
	/// On arrival the standing sprite is restored, the camera zooms in and the service buttons
	/// open.
	/// </summary>
	private void OnCustComp()
	{
		this.WalkerToChange();
		base.StartCoroutine(this.camZoomIn());
		this.SelectionBtn_Enable();
	}

	/// <summary>
	/// Raises ZoomFactor from 1 by 0.1 every 0.03 s while z is at most 1.9, about ten steps or 0.3
	/// s.
	/// </summary>
	private IEnumerator camZoomIn()
	{
		float z = 1f;
		while (z <= 1.9f)
		{
			yield return new WaitForSeconds(0.03f);
			GameObject.Find("tk2dCameraBnk").GetComponent<tk2dCamera>().ZoomFactor = z;
			z += 0.1f;
		}
		yield break;
	}

	/// <summary>
	/// After 0.08 s, lowers ZoomFactor from 1.9 by 0.05 every 0.04 s while z is at least 1. That is
	/// about nineteen steps, or 0.8 s, ending near 1.
	/// </summary>
	private IEnumerator camZoomOut()
	{
		yield return new WaitForSeconds(0.08f);
		float z = 1.9f;
		while (z >= 1f)
		{
			yield return new WaitForSeconds(0.04f);
			GameObject.Find("tk2dCameraBnk").GetComponent<tk2dCamera>().ZoomFactor = z;
			z -= 0.05f;
		}
		yield break;
	}

	/// <summary>
	/// Tags the customer "Account" and moves the token sharing the customer's index to local (0.23,
	/// -0.41); AccTokenComp continues the sequence.
	/// </summary>
	private void AccountOpening()
	{
		GameObject.Find("Customers").transform.GetChild(this.cust).gameObject.tag = "Account";
		iTween.MoveTo(GameObject.Find("Tokens").transform.GetChild(this.cust).gameObject, iTween.Hash(new object[]
		{
			"x",
			0.23f,
			"y",
			-0.41f,
			"speed",
			3f,
			"delay",
			0f,
			"islocal",
			true,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			"AccTokenComp",
			"oncompletetarget",
			base.gameObject
		}));
		this.SelectionBtn_Disable();
	}

	/// <summary>
	/// The token returns to (0.367, 0.108) at speed 30 and the customer's first child shrinks to
	/// half scale. The customer then walks to a seat after a 1.5 s delay. ChangerToWalk is invoked
	/// at 1.5 s so the walking visual appears just as the delayed walk starts.
	/// </summary>
	private void AccTokenComp()
	{
		iTween.MoveTo(GameObject.Find("Tokens").transform.GetChild(this.cust).gameObject, iTween.Hash(new object[]
		{
			"x",
			0.367f,
			"y",
			0.108f,
			"speed",
			30f,
			"delay",
			0.5f,
			"islocal",
			true,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			string.Empty,
			"oncompletetarget",
			base.gameObject
		}));
		iTween.ScaleTo(GameObject.Find("Customers").transform.GetChild(this.cust).gameObject.transform.GetChild(0).gameObject, iTween.Hash(new object[]
		{
			"x",
			0.5f,
			"y",
			0.5f,
			"speed",
			1.2f,
			"delay",
			0.5f,
			"easetype",
			iTween.EaseType.easeOutBounce
		}));
		base.Invoke("ChangerToWalk", 1.5f);
		// counter chooses the seat: first customer at x 31.34, second at 28.97, third at 25.81.
		// Any other counter value starts no walk, so AccSit would not fire.
		if (this.counter == 1)
		{
			iTween.MoveTo(GameObject.Find("Customers").transform.GetChild(this.cust).gameObject, iTween.Hash(new object[]
			{
				"x",
				31.34f,
				"speed",
				3f,
				"delay",
				1.5f,
				"islocal",
				true,
				"easetype",
				iTween.EaseType.linear,
				"oncomplete",
				"AccSit",
				"oncompletetarget",
				base.gameObject
			}));
		}
		else if (this.counter == 2)
		{
			iTween.MoveTo(GameObject.Find("Customers").transform.GetChild(this.cust).gameObject, iTween.Hash(new object[]
			{
				"x",
				28.97f,
				"speed",
				3f,
				"delay",
				1.5f,
				"islocal",
				true,
				"easetype",
				iTween.EaseType.linear,
				"oncomplete",
				"AccSit",
				"oncompletetarget",
				base.gameObject
			}));
		}
		else if (this.counter == 3)
		{
			iTween.MoveTo(GameObject.Find("Customers").transform.GetChild(this.cust).gameObject, iTween.Hash(new object[]
			{
				"x",
				25.81f,
				"speed",
				3f,
				"delay",
				1.5f,
				"islocal",
				true,
				"easetype",
				iTween.EaseType.linear,
				"oncomplete",
				"AccSit",
				"oncompletetarget",
				base.gameObject
			}));
		}
		// The camera follows to x 11.71 on the same 1.5 s delay, while camZoomOut undoes the
		// counter zoom.
		iTween.MoveTo(GameObject.Find("tk2dCameraBnk"), iTween.Hash(new object[]
		{
			"x",
			11.71f,
			"speed",
			2.5f,
			"delay",
			1.5f,
			"islocal",
			true,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			string.Empty,
			"oncompletetarget",
			base.gameObject
		}));
		base.StartCoroutine(this.camZoomOut());
	}

	/// <summary>
	/// Shows the "Sit" sprite and stops walking. While more customers remain, it decrements
	/// CustomerCounter and pans the camera back to x 0, and AccCamComp then fetches the next
	/// customer. Example: starting at 3, the first two seats leave it at 2 and then 1, so the third
	/// seat takes the queue-phase path below.
	/// </summary>
	private void AccSit()
	{
		GameObject.Find("Customers").transform.GetChild(this.cust).gameObject.GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Customers").transform.GetChild(this.cust).gameObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Sit"));
		this.WalkerToChange();
		if (this.CustomerCounter != 1)
		{
			this.CustomerCounter--;
			iTween.MoveTo(GameObject.Find("tk2dCameraBnk"), iTween.Hash(new object[]
			{
				"x",
				0f,
				"speed",
				4f,
				"delay",
				1f,
				"islocal",
				true,
				"easetype",
				iTween.EaseType.linear,
				"oncomplete",
				"AccCamComp",
				"oncompletetarget",
				base.gameObject
			}));
			return;
		}
		// Queue phase: copies the text from CustomerSeries[0] into tokenShow, makes that slot
		// clickable and shows its child 1. presser goes from 0 to 1, so CutomerBtnHandle acts on
		// slot 0 first.
		this.tokenShow.text = Waitcol.GetComponent<WaitTrig>().CustomerSeries[0].transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<tk2dTextMesh>().text;
		Waitcol.GetComponent<WaitTrig>().CustomerSeries[0].GetComponent<tk2dButton>().enabled = true;
		Waitcol.GetComponent<WaitTrig>().CustomerSeries[0].transform.GetChild(1).gameObject.SetActive(true);
		this.presser++;
	}

	/// <summary>
	/// Starts the next customer only once the camera has finished its pan back to x 0.
	/// </summary>
	private void AccCamComp()
	{
		this.CustomerCheck();
	}

	/// <summary>
	/// Same steps as AccountOpening under the tag "Card"; CardCollComp continues.
	/// </summary>
	private void CardCollection()
	{
		GameObject.Find("Customers").transform.GetChild(this.cust).gameObject.tag = "Card";
		iTween.MoveTo(GameObject.Find("Tokens").transform.GetChild(this.cust).gameObject, iTween.Hash(new object[]
		{
			"x",
			0.23f,
			"y",
			-0.41f,
			"speed",
			3f,
			"delay",
			0f,
			"islocal",
			true,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			"CardCollComp",
			"oncompletetarget",
			base.gameObject
		}));
		this.SelectionBtn_Disable();
	}

	/// <summary>
	/// Same token, scale, seat and camera steps as AccTokenComp; seating ends in CardCollSit.
	/// </summary>
	private void CardCollComp()
	{
		iTween.MoveTo(GameObject.Find("Tokens").transform.GetChild(this.cust).gameObject, iTween.Hash(new object[]
		{
			"x",
			0.367f,
			"y",
			0.108f,
			"speed",
			30f,
			"delay",
			0.5f,
			"islocal",
			true,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			string.Empty,
			"oncompletetarget",
			base.gameObject
		}));
		iTween.ScaleTo(GameObject.Find("Customers").transform.GetChild(this.cust).gameObject.transform.GetChild(0).gameObject, iTween.Hash(new object[]
		{
			"x",
			0.5f,
			"y",
			0.5f,
			"speed",
			1.2f,
			"delay",
			0.5f,
			"easetype",
			iTween.EaseType.easeOutBounce
		}));
		base.Invoke("ChangerToWalk", 1.5f);
		if (this.counter == 1)
		{
			iTween.MoveTo(GameObject.Find("Customers").transform.GetChild(this.cust).gameObject, iTween.Hash(new object[]
			{
				"x",
				31.34f,
				"speed",
				3f,
				"delay",
				1.5f,
				"islocal",
				true,
				"easetype",
				iTween.EaseType.linear,
				"oncomplete",
				"CardCollSit",
				"oncompletetarget",
				base.gameObject
			}));
		}
		else if (this.counter == 2)
		{
			iTween.MoveTo(GameObject.Find("Customers").transform.GetChild(this.cust).gameObject, iTween.Hash(new object[]
			{
				"x",
				28.97f,
				"speed",
				3f,
				"delay",
				1.5f,
				"islocal",
				true,
				"easetype",
				iTween.EaseType.linear,
				"oncomplete",
				"CardCollSit",
				"oncompletetarget",
				base.gameObject
			}));
		}
		else if (this.counter == 3)
		{
			iTween.MoveTo(GameObject.Find("Customers").transform.GetChild(this.cust).gameObject, iTween.Hash(new object[]
			{
				"x",
				25.81f,
				"speed",
				3f,
				"delay",
				1.5f,
				"islocal",
				true,
				"easetype",
				iTween.EaseType.linear,
				"oncomplete",
				"CardCollSit",
				"oncompletetarget",
				base.gameObject
			}));
		}
		iTween.MoveTo(GameObject.Find("tk2dCameraBnk"), iTween.Hash(new object[]
		{
			"x",
			11.71f,
			"speed",
			2.5f,
			"delay",
			1.5f,
			"islocal",
			true,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			string.Empty,
			"oncompletetarget",
			base.gameObject
		}));
		base.StartCoroutine(this.camZoomOut());
	}

	/// <summary>
	/// Same seating rule as AccSit; CardSitComp fetches the next customer.
	/// </summary>
	private void CardCollSit()
	{
		GameObject.Find("Customers").transform.GetChild(this.cust).gameObject.GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Customers").transform.GetChild(this.cust).gameObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Sit"));
		this.WalkerToChange();
		if (this.CustomerCounter != 1)
		{
			this.CustomerCounter--;
			iTween.MoveTo(GameObject.Find("tk2dCameraBnk"), iTween.Hash(new object[]
			{
				"x",
				0f,
				"speed",
				4f,
				"delay",
				1f,
				"islocal",
				true,
				"easetype",
				iTween.EaseType.linear,
				"oncomplete",
				"CardSitComp",
				"oncompletetarget",
				base.gameObject
			}));
			return;
		}
		this.tokenShow.text = Waitcol.GetComponent<WaitTrig>().CustomerSeries[0].transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<tk2dTextMesh>().text;
		Waitcol.GetComponent<WaitTrig>().CustomerSeries[0].GetComponent<tk2dButton>().enabled = true;
		Waitcol.GetComponent<WaitTrig>().CustomerSeries[0].transform.GetChild(1).gameObject.SetActive(true);
		this.presser++;
	}

	/// <summary>
	/// Runs after the camera is back at x 0, as AccCamComp does.
	/// </summary>
	private void CardSitComp()
	{
		this.CustomerCheck();
	}

	/// <summary>
	/// Same steps as AccountOpening under the tag "Bill"; BillPayComp continues.
	/// </summary>
	private void BillPay()
	{
		GameObject.Find("Customers").transform.GetChild(this.cust).gameObject.tag = "Bill";
		iTween.MoveTo(GameObject.Find("Tokens").transform.GetChild(this.cust).gameObject, iTween.Hash(new object[]
		{
			"x",
			0.23f,
			"y",
			-0.41f,
			"speed",
			3f,
			"delay",
			0f,
			"islocal",
			true,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			"BillPayComp",
			"oncompletetarget",
			base.gameObject
		}));
		this.SelectionBtn_Disable();
	}

	/// <summary>
	/// Same steps as AccTokenComp; seating ends in BillPaySit.
	/// </summary>
	private void BillPayComp()
	{
		iTween.MoveTo(GameObject.Find("Tokens").transform.GetChild(this.cust).gameObject, iTween.Hash(new object[]
		{
			"x",
			0.367f,
			"y",
			0.108f,
			"speed",
			30f,
			"delay",
			0.5f,
			"islocal",
			true,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			string.Empty,
			"oncompletetarget",
			base.gameObject
		}));
		iTween.ScaleTo(GameObject.Find("Customers").transform.GetChild(this.cust).gameObject.transform.GetChild(0).gameObject, iTween.Hash(new object[]
		{
			"x",
			0.5f,
			"y",
			0.5f,
			"speed",
			1.2f,
			"delay",
			0.5f,
			"easetype",
			iTween.EaseType.easeOutBounce
		}));
		base.Invoke("ChangerToWalk", 1.5f);
		if (this.counter == 1)
		{
			iTween.MoveTo(GameObject.Find("Customers").transform.GetChild(this.cust).gameObject, iTween.Hash(new object[]
			{
				"x",
				31.34f,
				"speed",
				3f,
				"delay",
				1.5f,
				"islocal",
				true,
				"easetype",
				iTween.EaseType.linear,
				"oncomplete",
				"BillPaySit",
				"oncompletetarget",
				base.gameObject
			}));
		}
		else if (this.counter == 2)
		{
			iTween.MoveTo(GameObject.Find("Customers").transform.GetChild(this.cust).gameObject, iTween.Hash(new object[]
			{
				"x",
				28.97f,
				"speed",
				3f,
				"delay",
				1.5f,
				"islocal",
				true,
				"easetype",
				iTween.EaseType.linear,
				"oncomplete",
				"BillPaySit",
				"oncompletetarget",
				base.gameObject
			}));
		}
		else if (this.counter == 3)
		{
			iTween.MoveTo(GameObject.Find("Customers").transform.GetChild(this.cust).gameObject, iTween.Hash(new object[]
			{
				"x",
				25.81f,
				"speed",
				3f,
				"delay",
				1.5f,
				"islocal",
				true,
				"easetype",
				iTween.EaseType.linear,
				"oncomplete",
				"BillPaySit",
				"oncompletetarget",
				base.gameObject
			}));
		}
		iTween.MoveTo(GameObject.Find("tk2dCameraBnk"), iTween.Hash(new object[]
		{
			"x",
			11.71f,
			"speed",
			2.5f,
			"delay",
			1.5f,
			"islocal",
			true,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			string.Empty,
			"oncompletetarget",
			base.gameObject
		}));
		base.StartCoroutine(this.camZoomOut());
	}

	/// <summary>
	/// Same seating rule as AccSit; BillSitComp fetches the next customer.
	/// </summary>
	private void BillPaySit()
	{
		GameObject.Find("Customers").transform.GetChild(this.cust).gameObject.GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Customers").transform.GetChild(this.cust).gameObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Sit"));
		this.WalkerToChange();
		if (this.CustomerCounter != 1)
		{
			this.CustomerCounter--;
			iTween.MoveTo(GameObject.Find("tk2dCameraBnk"), iTween.Hash(new object[]
			{
				"x",
				0f,
				"speed",
				4f,
				"delay",
				1f,
				"islocal",
				true,
				"easetype",
				iTween.EaseType.linear,
				"oncomplete",
				"BillSitComp",
				"oncompletetarget",
				base.gameObject
			}));
			return;
		}
		this.tokenShow.text = Waitcol.GetComponent<WaitTrig>().CustomerSeries[0].transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<tk2dTextMesh>().text;
		Waitcol.GetComponent<WaitTrig>().CustomerSeries[0].GetComponent<tk2dButton>().enabled = true;
		Waitcol.GetComponent<WaitTrig>().CustomerSeries[0].transform.GetChild(1).gameObject.SetActive(true);
		this.presser++;
	}

	/// <summary>
	/// Runs after the camera is back at x 0, as AccCamComp does.
	/// </summary>
	private void BillSitComp()
	{
		this.CustomerCheck();
	}

	/// <summary>
	/// presser 1–3 selects CustomerSeries[presser - 1]. That customer gets the "Front" sprite and
	/// the walking child 2 in place of its mesh, loses its button and child 1, and walks to x
	/// 35.67, firing Cust_Comp. presser does not change inside the branches, so at most one runs.
	/// Values above 3 only increment.
	/// </summary>
	private void CutomerBtnHandle()
	{
		if (this.presser == 1)
		{
			Waitcol.GetComponent<WaitTrig>().CustomerSeries[0].GetComponent<tk2dSprite>().SetSprite(Waitcol.GetComponent<WaitTrig>().CustomerSeries[0].GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Front"));
			Waitcol.GetComponent<WaitTrig>().CustomerSeries[0].transform.GetChild(2).gameObject.SetActive(true);
			Waitcol.GetComponent<WaitTrig>().CustomerSeries[0].transform.gameObject.GetComponent<MeshRenderer>().enabled = false;
			Waitcol.GetComponent<WaitTrig>().CustomerSeries[0].GetComponent<tk2dButton>().enabled = false;
			Waitcol.GetComponent<WaitTrig>().CustomerSeries[0].transform.GetChild(1).gameObject.SetActive(false);
			iTween.MoveTo(Waitcol.GetComponent<WaitTrig>().CustomerSeries[0], iTween.Hash(new object[]
			{
				"x",
				35.67f,
				"speed",
				3.5f,
				"delay",
				0f,
				"islocal",
				true,
				"easetype",
				iTween.EaseType.linear,
				"oncomplete",
				"Cust_Comp",
				"oncompletetarget",
				base.gameObject
			}));
		}
		if (this.presser == 2)
		{
			Waitcol.GetComponent<WaitTrig>().CustomerSeries[1].GetComponent<tk2dSprite>().SetSprite(Waitcol.GetComponent<WaitTrig>().CustomerSeries[1].GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Front"));
			Waitcol.GetComponent<WaitTrig>().CustomerSeries[1].transform.GetChild(2).gameObject.SetActive(true);
			Waitcol.GetComponent<WaitTrig>().CustomerSeries[1].transform.gameObject.GetComponent<MeshRenderer>().enabled = false;
			Waitcol.GetComponent<WaitTrig>().CustomerSeries[1].GetComponent<tk2dButton>().enabled = false;
			Waitcol.GetComponent<WaitTrig>().CustomerSeries[1].transform.GetChild(1).gameObject.SetActive(false);
			iTween.MoveTo(Waitcol.GetComponent<WaitTrig>().CustomerSeries[1], iTween.Hash(new object[]
			{
				"x",
				35.67f,
				"speed",
				3.5f,
				"delay",
				0f,
				"islocal",
				true,
				"easetype",
				iTween.EaseType.linear,
				"oncomplete",
				"Cust_Comp",
				"oncompletetarget",
				base.gameObject
			}));
		}
		if (this.presser == 3)
		{
			Waitcol.GetComponent<WaitTrig>().CustomerSeries[2].GetComponent<tk2dSprite>().SetSprite(Waitcol.GetComponent<WaitTrig>().CustomerSeries[2].GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Front"));
			Waitcol.GetComponent<WaitTrig>().CustomerSeries[2].transform.GetChild(2).gameObject.SetActive(true);
			Waitcol.GetComponent<WaitTrig>().CustomerSeries[2].transform.gameObject.GetComponent<MeshRenderer>().enabled = false;
			Waitcol.GetComponent<WaitTrig>().CustomerSeries[2].GetComponent<tk2dButton>().enabled = false;
			Waitcol.GetComponent<WaitTrig>().CustomerSeries[2].transform.GetChild(1).gameObject.SetActive(false);
			iTween.MoveTo(Waitcol.GetComponent<WaitTrig>().CustomerSeries[2], iTween.Hash(new object[]
			{
				"x",
				35.67f,
				"speed",
				3.5f,
				"delay",
				0f,
				"islocal",
				true,
				"easetype",
				iTween.EaseType.linear,
				"oncomplete",
				"Cust_Comp",
				"oncompletetarget",
				base.gameObject
			}));
		}
		// Incremented before Cust_Comp fires, so Cust_Comp sees the slot after the one that just
		// left.
		this.presser++;
	}

	/// <summary>
	/// When a leaving customer finishes walking, the next slot is armed: presser 2 arms slot 1 and
	/// presser 3 arms slot 2. A null slot is skipped, so only one queued customer is clickable at a
	/// time.
	/// </summary>
	private void Cust_Comp()
	{
		if (this.presser == 2 && Waitcol.GetComponent<WaitTrig>().CustomerSeries[1] != null)
		{
			this.tokenShow.text = Waitcol.GetComponent<WaitTrig>().CustomerSeries[1].transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<tk2dTextMesh>().text;
			Waitcol.GetComponent<WaitTrig>().CustomerSeries[1].GetComponent<tk2dButton>().enabled = true;
			Waitcol.GetComponent<WaitTrig>().CustomerSeries[1].transform.GetChild(1).gameObject.SetActive(true);
		}
		if (this.presser == 3 && Waitcol.GetComponent<WaitTrig>().CustomerSeries[2] != null)
		{
			this.tokenShow.text = Waitcol.GetComponent<WaitTrig>().CustomerSeries[2].transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<tk2dTextMesh>().text;
			Waitcol.GetComponent<WaitTrig>().CustomerSeries[2].GetComponent<tk2dButton>().enabled = true;
			Waitcol.GetComponent<WaitTrig>().CustomerSeries[2].transform.GetChild(1).gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// The ATM customer's arrival: the bank is kept, as CounterTrig keeps it for the counter's
	/// services, while the cash machine level runs.
	/// </summary>
	private void OnAtm()
	{
		this.WalkerToChange();
		// Unity applies DontDestroyOnLoad only to root objects, so the controller is detached from
		// its parent first; Start resets its local position to zero.
		GameObject.Find("ControllerBank").transform.parent = null;
		DontDestroyOnLoad(GameObject.Find("ControllerBank"));
		Application.LoadLevel("9Atm");
	}

	/// <summary>
	/// The ATM flow sends the customer to x 21.58 with the camera at 6.56, where OnAtm loads the
	/// cash machine. It has no seat callback, so neither CustomerCounter nor CustomerCheck is
	/// touched here.
	/// </summary>
	private void OnAtmComp()
	{
		// No token moves on this path; the customer leaves directly from the counter.
		this.SelectionBtn_Disable();
		GameObject.Find("Customers").transform.GetChild(this.cust).gameObject.tag = "Atm";
		base.Invoke("ChangerToWalk", 1.5f);
		iTween.MoveTo(GameObject.Find("Customers").transform.GetChild(this.cust).gameObject, iTween.Hash(new object[]
		{
			"x",
			21.58f,
			"speed",
			3f,
			"delay",
			1.5f,
			"islocal",
			true,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			"OnAtm",
			"oncompletetarget",
			base.gameObject
		}));
		iTween.MoveTo(GameObject.Find("tk2dCameraBnk"), iTween.Hash(new object[]
		{
			"x",
			6.56f,
			"speed",
			2.5f,
			"delay",
			1.5f,
			"islocal",
			true,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			string.Empty,
			"oncompletetarget",
			base.gameObject
		}));
		base.StartCoroutine(this.camZoomOut());
	}

	/// <summary>
	/// Shows the walking child 2 in place of the base mesh and starts the step sound.
	/// WalkerToChange reverses all three, and each walk in this class is bracketed by the pair.
	/// </summary>
	private void ChangerToWalk()
	{
		GameObject.Find("StepSound").GetComponent<AudioSource>().Play();
		GameObject.Find("Customers").transform.GetChild(this.cust).transform.GetChild(2).gameObject.SetActive(true);
		GameObject.Find("Customers").transform.GetChild(this.cust).transform.gameObject.GetComponent<MeshRenderer>().enabled = false;
	}

	private void WalkerToChange()
	{
		GameObject.Find("StepSound").GetComponent<AudioSource>().Stop();
		GameObject.Find("Customers").transform.GetChild(this.cust).transform.GetChild(2).gameObject.SetActive(false);
		GameObject.Find("Customers").transform.GetChild(this.cust).transform.gameObject.GetComponent<MeshRenderer>().enabled = true;
	}

	private void OnNextBtn()
	{
	}

	/// <summary>
	/// Read and cleared only in Update; setting it true plays the effects once and brings in
	/// NextBtn.
	/// </summary>
	public static bool next = false;

	/// <summary>
	/// Index of the current customer under Customers and of its token under Tokens. Every callback
	/// in a customer's sequence reads it, and only CustomerCheck changes it.
	/// </summary>
	public int cust;

	/// <summary>
	/// Customers accepted so far in this scene; it selects the seat (1, 2 or 3).
	/// </summary>
	private int counter;

	public tk2dTextMesh tokenShow;

	/// <summary>
	/// Seats left before the queue phase; the seat callbacks decrement it until they find it at 1.
	/// </summary>
	public int CustomerCounter;

	/// <summary>
	/// Holds the WaitTrig whose CustomerSeries slots 0–2 are the customers sent out in the queue
	/// phase.
	/// </summary>
	public GameObject Waitcol;

	/// <summary>
	/// 1-based queue slot that CutomerBtnHandle acts on next; it stays 0 until the last seat is
	/// taken.
	/// </summary>
	public int presser;
}
