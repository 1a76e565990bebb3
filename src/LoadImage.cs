/*
 * At start this runs three separate coroutines, each skipped when the device reports no network.
 * One downloads an image into a texture, one fetches link text and one fetches status text, all
 * from paths under ServerAddress. Each stores its result on the GameManager singleton. The
 * requests finish in any order. A failure is only logged and leaves the matching GameManager field
 * unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;


public class LoadImage : MonoBehaviour {

    // The address the three requests share; a scene points it at its own server.
    public string ServerAddress = "http://203.0.113.10";
    private string WebUrl;
    private Texture2D tex;
    private WWW Link;

	void Start () {
         // The coroutines are started back to back rather than chained, so none waits for another.
         StartCoroutine( LoadImageInternet());
         StartCoroutine(GetTextLInk());
        StartCoroutine(GetTextBool());

    }
    
    IEnumerator LoadImageInternet()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            WebUrl = ServerAddress + "/unity-ads/api/getAdImg?id=7";
            // LoadImageIntoTexture replaces the texture's size and contents with the downloaded
            // image, so 4x4 is only a starting size.
            tex = new Texture2D(4, 4, TextureFormat.DXT1, false);
            Link = new WWW(WebUrl);
            yield return Link;
            if (!string.IsNullOrEmpty(Link.error))
            {
                Debug.Log(Link.error);
            }
            else
            {
                Link.LoadImageIntoTexture(tex);
                GameManager.Instance.texture = tex;
                Analytics.LogEvent("Image is Loaded", "Image is Loaded", 1f);
            }
            // Dispose runs on both the error and the success paths, after the pixels have been
            // copied into tex.
            Link.Dispose();
        }
    }

    IEnumerator GetTextLInk()
    {

        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            UnityWebRequest www = UnityWebRequest.Get(ServerAddress + "/unity-ads/api/getAdPs?id=7");
            yield return www.SendWebRequest();

            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                // Show results as text
                GameManager.Instance.link = www.downloadHandler.text;
                Debug.Log(www.downloadHandler.text);
                Analytics.LogEvent("The Game Link is ",GameManager.Instance.link ,1f);
            }
            www.Dispose();
        }

    }

    IEnumerator GetTextBool()
    {

        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            UnityWebRequest www = UnityWebRequest.Get(ServerAddress + "/unity-ads/api/getAdStatus?id=7");
            yield return www.SendWebRequest();

            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                Debug.Log(www.downloadHandler.text);
                // The raw response body is stored as is, with no parsing or trimming.
                GameManager.Instance.boolyesno = www.downloadHandler.text;
            }
            www.Dispose();
        }
    }

}
