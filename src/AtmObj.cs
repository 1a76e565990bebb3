/*
 * Runs an ATM scene: clicking Card slides it into the slot, a sound plays and the amount Buttons
 * appear 1.5 s later. Picking an amount lights that button, slides out Cashes and returns Card,
 * and Card's arrival sets the static next flag. Update polls next to play effects and hand control
 * back to the bank controller. Depending on the count and queue, it serves the next customer,
 * shows the first queued one, or ends the round by loading 3CameraRepair. ControllerBank stays
 * parked at (50, 50, 50) from Start until that hand-off.
 */
using UnityEngine;

public class AtmObj : MonoBehaviour
{

    public GameObject Buttons;
    /// <summary>
    /// Static, so its value is shared and survives a scene load; Start clears it so a leftover true
    /// does not skip the scene.
    /// </summary>
    public static bool next  ;
    // Update is called once per frame
    void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        if (next == true)
        {
            // Cleared first so the hand-off runs once per card return.
            next = false;
            // Integer Random.Range excludes the upper bound, picking particle child 0 to 2 here
            // and task sound child 0 to 3 below.
            GameObject.Find("Particles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
            // While more than one customer is counted, one is taken off and the bank view checks
            // the next; at one, the first queued customer's token is shown and that customer's
            // button is enabled, or the round ends when nobody is queued.
            if (GameObject.Find("ControllerBank").GetComponent<BankObj>().CustomerCounter != 1)
            {
                GameObject.Find("ControllerBank").GetComponent<BankObj>().CustomerCounter--;
                GameObject.Find("tk2dCameraBnk").transform.localPosition = new Vector3(0, 0, -10);
                GameObject.Find("ControllerBank").GetComponent<BankObj>().CustomerCheck();
            }
            // When nobody is still to come and the queue is empty, the bank camera is turned off
            // and the next level loads at once.
            else if (GameObject.Find("WaitTrig").GetComponent<WaitTrig>().CustomerSeries[0] == null && GameObject.Find("WaitTrig").GetComponent<WaitTrig>().CustomerSeries[1] == null && GameObject.Find("WaitTrig").GetComponent<WaitTrig>().CustomerSeries[2] == null)
            {
                GameObject.Find("tk2dCameraBnk").SetActive(false);
                Invoke("delaying", 0f);
            }
            else
            {              
                GameObject.Find("tk2dCameraBnk").transform.localPosition = new Vector3(11.71f, 0, -10);
                GameObject.Find("ControllerBank").GetComponent<BankObj>().tokenShow.text = GameObject.Find("WaitTrig").GetComponent<WaitTrig>().CustomerSeries[0].transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<tk2dTextMesh>().text;
                GameObject.Find("WaitTrig").GetComponent<WaitTrig>().CustomerSeries[0].GetComponent<tk2dButton>().enabled = true;
                GameObject.Find("WaitTrig").GetComponent<WaitTrig>().CustomerSeries[0].transform.GetChild(1).gameObject.SetActive(true);
                // Each time a queued customer is shown this way, BankObj's presser count goes up
                // by one.
                GameObject.Find("ControllerBank").GetComponent<BankObj>().presser++;
            }
            // Runs after every branch, including the one that has just scheduled the level load:
            // the bank controller returns to the origin and Controller is parked off-screen.
            GameObject.Find("ControllerBank").transform.localPosition = new Vector3(0, 0, 0);
            GameObject.Find("Controller").transform.localPosition = new Vector3(50, 50, 50);
        }
    }

    void delaying()
    {
        // ControllerBank is destroyed before the load so the next level starts without it.
        Destroy(GameObject.Find("ControllerBank"));
        Application.LoadLevel("3CameraRepair");
    }

    void Start()
    {
        next = false;
        GameObject.Find("ControllerBank").transform.localPosition = new Vector3(50, 50, 50);
        // .... ADS
        TsAdsManager.hidebanner();
    }

    void ClickCard()
    {
        // Disabled at once so the card cannot be inserted twice.
        GameObject.Find("Card").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
        iTween.MoveTo(GameObject.Find("Card"), iTween.Hash("y", -0.58f
                                                             , "speed", 2.5f
                                                             , "delay", 0.5f
                                                             , "islocal", true
                                                             , "easetype", iTween.EaseType.linear
                                                             , "oncomplete", "cardComp"
                                                             , "oncompletetarget", gameObject));
    }

    void cardComp()
    {
        GameObject.Find("CardInSound").GetComponent<AudioSource>().Play();
        // The amount Buttons appear 1.5 s after the card finishes moving.
        Invoke("BtnAct", 1.5f);
    }

    void BtnAct()
    {
        Buttons.SetActive(true);
    }

    /// <summary>
    /// i picks the button by name: for i = 2 the object named "2" is tinted opaque white. Buttons
    /// is hidden at once so only one amount is taken. Cashes slides out after 2 s and Card after 3
    /// s, and the end of Card's move calls card.
    /// </summary>
    void CashBtn(int i)
    {
        GameObject.Find("" + i).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
        GameObject.Find("AmountSound").GetComponent<AudioSource>().Play();
        iTween.MoveTo(GameObject.Find("Cashes"), iTween.Hash("y", -1.23f
                                                              , "speed", 2.5f
                                                              , "delay", 2f
                                                              , "islocal", true
                                                              , "easetype", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("Card"), iTween.Hash("y", -1.39f
                                                             , "speed", 2.5f
                                                             , "delay", 3f
                                                             , "islocal", true
                                                             , "easetype", iTween.EaseType.linear
                                                             , "oncomplete", "card"
                                                             , "oncompletetarget", gameObject));
        Buttons.SetActive(false);
    }

    void card()
    {
        GameObject.Find("CardInSound").GetComponent<AudioSource>().Play();
        next = true;
        // tk2dCamera is turned off here; Update's branches then place or turn off tk2dCameraBnk.
        GameObject.Find("tk2dCamera").SetActive(false);
    }

    void OnNextBtn()
    {
    }
}
