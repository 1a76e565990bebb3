using UnityEngine;

/// <summary>
/// Holds what the levels hand on to each other. There is one for the whole run: it is made the
/// first time it is asked for and kept through level loads.
/// </summary>
public class GameManager : MonoBehaviour
{
	static GameManager instance;

	public static GameManager Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject holder = new GameObject("GameManager");
				DontDestroyOnLoad(holder);
				instance = holder.AddComponent<GameManager>();
			}
			return instance;
		}
	}

	// The name of the customer at the counter, which the service levels check the typing against.
	public string Customer_Name;
	// The index under Customers of the customer sent in last.
	public int CustNmbr;
	// What has been typed on the on-screen keyboard so far.
	public string concatName = string.Empty;
	public bool b_ExitDialogEnable;
	// The promotion LoadImage fetched: its image, its link and its status text.
	public Texture2D texture;
	public string link;
	public string boolyesno;
	// How often the rate prompt has come up, kept in PlayerPrefs "rateUsCheck".
	public int currentaddnumber;
}
