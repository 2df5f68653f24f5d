// Stand-in for 2D Toolkit (tk2d): the sprites, texts, animator and buttons the scripts use,
// with nothing drawn. The host presses a button with Press.
using System;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
}
public class tk2dSprite : tk2dBaseSprite { }
public class tk2dSlicedSprite : tk2dBaseSprite { }

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	// The clip playing.
	public string playing;
	public void Play(string name) => playing = name;
}

public class tk2dSpriteCollectionData : MonoBehaviour { }

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnClick;
	public event Action<tk2dUIItem> OnDownUIItem;

	// Does nothing while the item's object is hidden.
	public void Press()
	{
		if (!gameObject.activeSelf) return;
		OnDownUIItem?.Invoke(this);
		OnClick?.Invoke();
	}
}
