// Stand-in for 2D Toolkit (tk2d): buttons (a tap sends messageName to targetObject, see
// Player.Tap), sprites with a colour and the name of the sprite shown, text meshes, the camera's
// zoom, clipped sprites and sprite animators. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = "";
}

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);
	public tk2dSpriteCollectionData Collection = new tk2dSpriteCollectionData();
	public string spriteName = "";

	public void SetSprite(int spriteId) { spriteName = Collection.names[spriteId]; }
}

public class tk2dSpriteCollectionData
{
	internal readonly List<string> names = new List<string>();

	// Each name asked for gets an id of its own.
	public int GetSpriteIdByName(string name)
	{
		if (!names.Contains(name)) names.Add(name);
		return names.IndexOf(name);
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}

public class tk2dCamera : MonoBehaviour
{
	public float ZoomFactor = 1f;
}

public class tk2dClippedSprite : MonoBehaviour
{
	public Rect ClipRect;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public bool Playing { get; private set; }

	public void Play() { Playing = true; }

	public void Stop() { Playing = false; }
}
