/*
 * Runs an account-opening scene as a chain of iTween animations, where each tween's oncomplete
 * callback or a tk2dButton click starts the next step. The customer walks in, then Snap and Docu
 * in turn fly to one spot, wait for a click and drop away, and IdCard follows but on its click
 * grows and moves aside along with ObjToWritten. A slip click sends the customer off, and two
 * seconds later the static next flag is set. Update polls that flag to hand the view back to the
 * bank controller. When WaitTrig's first three queue slots are all empty, it also loads 3CashCount
 * after two more seconds.
 */
using UnityEngine;
public class AccOpen : MonoBehaviour
{
    /// <summary>
    /// Objects made draggable in order by AddDrag; entry c receives its components on call number c
    /// + 1.
    /// </summary>
    public GameObject[] Drag;
    /// <summary>
    /// Static, so it is shared by every AccOpen and outlives a scene load; Start clears it so a
    /// value left from an earlier run cannot trigger Update at once.
    /// </summary>
    public static bool next  ;
    /// <summary>
    /// Index of the last Drag entry handled; Start sets it to -1 so the first AddDrag call lands on
    /// Drag[0].
    /// </summary>
    int c;
    bool banker;
    void Update()
    {
        // Reapplied every frame, so an orientation set anywhere else is overridden on the next
        // Update.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        if (next == true)
        {
            // Cleared before anything else so the hand-off runs once per set, not on every
            // following frame.
            next = false;
            // The scene camera moves to x 11.71 while ControllerBank returns to the origin and
            // Controller is parked at (50, 50, 50), the same out-of-view spot Start uses for
            // ControllerBank.
            GameObject.Find("tk2dCamera").transform.localPosition = new Vector3(11.71f, 0, -10);
            GameObject.Find("ControllerBank").transform.localPosition = new Vector3(0, 0, 0);
            GameObject.Find("Controller").transform.localPosition = new Vector3(50, 50, 50);
            // Only the first three CustomerSeries slots are checked; when all are null the token
            // text reads 00 and the scene change waits two seconds.
            if (GameObject.Find("WaitTrig").GetComponent<WaitTrig>().CustomerSeries[0] == null && GameObject.Find("WaitTrig").GetComponent<WaitTrig>().CustomerSeries[1] == null && GameObject.Find("WaitTrig").GetComponent<WaitTrig>().CustomerSeries[2] == null)
            {
                GameObject.Find("ControllerBank").GetComponent<BankObj>().tokenShow.text = "00";
                Invoke("delaying", 2.0f);
            }
        }
    }

    void delaying()
    {
        // ControllerBank is destroyed before the load, so the next level starts without it.
        Destroy(GameObject.Find("ControllerBank"));
        Application.LoadLevel("3CashCount");
    }

    void Start()
    {
        // Parked at the off-screen spot while this scene's steps run; Update brings it back at the
        // end.
        GameObject.Find("ControllerBank").transform.localPosition = new Vector3(50, 50, 50);
        // Walks the customer group to local (1.09, 0) at speed 2.5, so iTween derives the duration
        // from the distance; CustMovComp runs on arrival and starts the item chain.
        iTween.MoveTo(GameObject.Find("CustomersAcc"), iTween.Hash("x", 1.09f
                                                                      , "y", 0.00f
                                                                      , "speed", 2.5f
                                                                      , "delay", 0.1f
                                                                      , "islocal", true
                                                                      , "easetype", iTween.EaseType.linear
                                                                      , "oncomplete", "CustMovComp"
                                                                      , "oncompletetarget", gameObject));

        // JOHN, LEAH, SARA and ADAM map to children 0 to 3 of CustomersAcc; any other name
        // activates none. completion uses the same mapping to send that figure away.
        if (GameManager.Instance.Customer_Name == "JOHN")
        {
            GameObject.Find("CustomersAcc").transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (GameManager.Instance.Customer_Name == "LEAH")
        {
            GameObject.Find("CustomersAcc").transform.GetChild(1).gameObject.SetActive(true);
        }
        else if (GameManager.Instance.Customer_Name == "SARA")
        {
            GameObject.Find("CustomersAcc").transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (GameManager.Instance.Customer_Name == "ADAM")
        {
            GameObject.Find("CustomersAcc").transform.GetChild(3).gameObject.SetActive(true);
        }

        // Reset here because next is static and c must count AddDrag calls for this scene only.
        c = -1;
        next = false;
        banker = false;
        // .... ADS
        TsAdsManager.hidebanner();
    }
    void CustMovComp()
    {
        // Snap pops to half scale at once while, after a one-second delay, it slides to (-0.979,
        // -1.88), the spot Docu and IdCard later reach too.
        iTween.ScaleTo(GameObject.Find("Snap"), iTween.Hash("x", 0.5f
                                                             , "y", 0.5f
                                                             , "time", 0.5f
                                                             , "easetype", iTween.EaseType.easeOutElastic));
        iTween.MoveTo(GameObject.Find("Snap"), iTween.Hash("x", -0.979f
                                                             , "y", -1.88f
                                                             , "speed", 2f
                                                             , "delay", 1f
                                                             , "islocal", true
                                                             , "easetype", iTween.EaseType.linear
                                                             , "oncomplete", "SnapComp"
                                                             , "oncompletetarget", gameObject));
    }
    void SnapComp()
    {
        // The button is enabled only after the move ends, so a click cannot arrive while Snap is
        // still travelling; indicator child 0 is the prompt shared by Snap, Docu and IdCard.
        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(true);
        GameObject.Find("Snap").GetComponent<tk2dButton>().enabled = true;
    }
    void ClickSnap()
    {
        // Disabling first stops a second click from starting the Docu sequence twice.
        GameObject.Find("Snap").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);

        // Snap drops to y -3.88 at speed 20, clearing the spot well before Docu arrives there
        // after its 1.4-second delay.
        iTween.MoveTo(GameObject.Find("Snap"), iTween.Hash("y", -3.88f
                                                             , "speed", 20f
                                                             , "delay", 0.1f
                                                             , "islocal", true
                                                             , "easetype", iTween.EaseType.linear
                                                             , "oncomplete", ""
                                                             , "oncompletetarget", gameObject));

        // Docu grows over 0.5 s starting at 0.8 s, then moves in at 1.4 s; DocComp unlocks it when
        // the move ends.
        iTween.ScaleTo(GameObject.Find("Docu"), iTween.Hash("x", 0.40f
                                                      , "y", 0.40f
                                                      , "time", 0.5f
                                                      , "delay", 0.8f
                                                      , "easetype", iTween.EaseType.easeOutElastic));
        iTween.MoveTo(GameObject.Find("Docu"), iTween.Hash("x", -0.979f
                                                             , "y", -1.88f
                                                             , "speed", 2f
                                                             , "delay", 1.4f
                                                             , "islocal", true
                                                             , "easetype", iTween.EaseType.linear
                                                             , "oncomplete", "DocComp"
                                                             , "oncompletetarget", gameObject));
    }
    void DocComp()
    {
        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(true);
        GameObject.Find("Docu").GetComponent<tk2dButton>().enabled = true;
    }
    void ClickDoc()
    {
        // Same hand-off as ClickSnap one step later: Docu leaves and IdCard, at scale 0.2, takes
        // the spot.
        GameObject.Find("Docu").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
        iTween.MoveTo(GameObject.Find("Docu"), iTween.Hash("y", -3.88f
                                                             , "speed", 20f
                                                             , "delay", 0.1f
                                                             , "islocal", true
                                                             , "easetype", iTween.EaseType.linear
                                                             , "oncomplete", ""
                                                             , "oncompletetarget", gameObject));

        iTween.ScaleTo(GameObject.Find("IdCard"), iTween.Hash("x", 0.20f
                                                      , "y", 0.20f
                                                      , "time", 0.5f
                                                      , "delay", 0.8f
                                                      , "easetype", iTween.EaseType.easeOutElastic));
        iTween.MoveTo(GameObject.Find("IdCard"), iTween.Hash("x", -0.979f
                                                             , "y", -1.88f
                                                             , "speed", 2f
                                                             , "delay", 1.4f
                                                             , "islocal", true
                                                             , "easetype", iTween.EaseType.linear
                                                             , "oncomplete", "IdComp"
                                                             , "oncompletetarget", gameObject));
    }

    void IdComp()
    {
        // Prompts and enables IdCard only after its move ends, matching SnapComp and DocComp.
        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(true);
        GameObject.Find("IdCard").GetComponent<tk2dButton>().enabled = true;
    }
    void IdClick()
    {
        GameObject.Find("IdCard").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
        // IdCard is not dropped away like the earlier items: it grows to full size and moves to
        // (1.361534, 1.300726) while ObjToWritten also grows to full size. No tween here names a
        // callback, so the chain continues only when SlipClick is triggered.
        iTween.ScaleTo(GameObject.Find("IdCard"), iTween.Hash("x", 1f
                                                      , "y", 1f
                                                      , "time", 0.5f
                                                      , "delay", 0.2f
                                                      , "easetype", iTween.EaseType.easeOutElastic));
        iTween.MoveTo(GameObject.Find("IdCard"), iTween.Hash("x", 1.361534f
                                                             , "y", 1.300726f
                                                             , "speed", 20f
                                                             , "delay", 0f
                                                             , "islocal", true
                                                             , "easetype", iTween.EaseType.linear
                                                             , "oncomplete", ""
                                                             , "oncompletetarget", gameObject));

        iTween.ScaleTo(GameObject.Find("ObjToWritten"), iTween.Hash("x", 1f
                                                      , "y", 1f
                                                      , "time", 0.5f
                                                      , "delay", 0.2f
                                                      , "easetype", iTween.EaseType.easeOutElastic));
    }
    void SlipClick()
    {
        // The slip uses indicator child 1, separate from the child 0 prompt of the earlier items.
        GameObject.Find("Indicators").transform.GetChild(1).gameObject.SetActive(false);
        GameObject.Find("slip").GetComponent<tk2dButton>().enabled = false;
        // The slip moves to (-0.93, 0.52) at speed 12 while shrinking to zero over 0.7 s;
        // completion runs when the move ends.
        iTween.MoveTo(GameObject.Find("slip"), iTween.Hash("x", -0.93f
                                                             , "y", 0.52f
                                                             , "speed", 12f
                                                             , "delay", 0.2f
                                                             , "islocal", true
                                                             , "easetype", iTween.EaseType.linear
                                                             , "oncomplete", "completion"
                                                             , "oncompletetarget", gameObject));
        iTween.ScaleTo(GameObject.Find("slip"), iTween.Hash("x", 0f
                                                      , "y", 0f
                                                      , "time", 0.7f
                                                      , "delay", 0.1f
                                                      , "easetype", iTween.EaseType.linear));
    }

    void completion()
    {
        // Sends the figure Start revealed to local x 10 at speed 20; with an unmatched name
        // nothing moves, but the effects and the timer below still run.
        if (GameManager.Instance.Customer_Name == "JOHN")
        {
            iTween.MoveTo(GameObject.Find("CustomersAcc").transform.GetChild(0).gameObject, iTween.Hash("x", 10f
                                                             , "speed", 20f
                                                             , "delay", 0.1f
                                                             , "islocal", true
                                                             , "easetype", iTween.EaseType.linear
                                                             , "oncomplete", ""
                                                             , "oncompletetarget", gameObject));
        }
        else if (GameManager.Instance.Customer_Name == "LEAH")
        {
            iTween.MoveTo(GameObject.Find("CustomersAcc").transform.GetChild(1).gameObject, iTween.Hash("x", 10f
                                                             , "speed", 20f
                                                             , "delay", 0f
                                                             , "islocal", true
                                                             , "easetype", iTween.EaseType.linear
                                                             , "oncomplete", ""
                                                             , "oncompletetarget", gameObject));
        }
        else if (GameManager.Instance.Customer_Name == "SARA")
        {
            iTween.MoveTo(GameObject.Find("CustomersAcc").transform.GetChild(2).gameObject, iTween.Hash("x", 10f
                                                             , "speed", 20f
                                                             , "delay", 0f
                                                             , "islocal", true
                                                             , "easetype", iTween.EaseType.linear
                                                             , "oncomplete", ""
                                                             , "oncompletetarget", gameObject));
        }
        else if (GameManager.Instance.Customer_Name == "ADAM")
        {
            iTween.MoveTo(GameObject.Find("CustomersAcc").transform.GetChild(3).gameObject, iTween.Hash("x", 10f
                                                             , "speed", 20f
                                                             , "delay", 0f
                                                             , "islocal", true
                                                             , "easetype", iTween.EaseType.linear
                                                             , "oncomplete", ""
                                                             , "oncompletetarget", gameObject));
        }
        // Random.Range with int bounds excludes the upper bound, so one of particle children 0, 1
        // or 2 plays.
        GameObject.Find("Particles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        // The two-second wait lets the exit and effects play before Update reacts to next.
        Invoke("trueFunc", 2.0f);
    }

    void trueFunc()
    {
        // Update picks this up on its next frame and performs the hand-off.
        next = true;
    }

    /// <summary>
    /// Each call advances c and gives the next Drag entry the drag and scale-effect components, so
    /// calls must not outnumber Drag's entries. For example the first call (c from -1 to 0) equips
    /// Drag[0] with particles and ParSound only. The second equips Drag[1] and also plays one of
    /// TaskSounds children 0 to 3.
    /// </summary>
    public void AddDrag()
    {
        c++;
        Drag[c].AddComponent<AccOpenDrag>();
        Drag[c].AddComponent<ScaleBtnEffect>();
        GameObject.Find("Particles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        if (c != 0)
        {
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }

    }

    void OnNextBtn()
    {
    }
}
