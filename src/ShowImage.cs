using UnityEngine;

/// <summary>
/// The promotion on "Canvas": shows the image LoadImage fetched when its status is "yes", and a
/// tap on it opens the promotion's link.
/// </summary>
public class ShowImage : MonoBehaviour
{
	// The image shown; null while nothing is.
	public Texture2D image;

	public void showimage()
	{
		if (GameManager.Instance.texture != null && GameManager.Instance.boolyesno == "yes")
		{
			image = GameManager.Instance.texture;
		}
	}

	void OnMouseDown()
	{
		if (image != null)
		{
			Application.OpenURL(GameManager.Instance.link);
		}
	}
}
