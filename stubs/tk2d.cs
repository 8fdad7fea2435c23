// Stand-in for 2D Toolkit, a renderer: nothing is drawn; a text mesh writes its text when committed.
using System;
using UnityEngine;

public class tk2dClippedSprite : MonoBehaviour
{
	public Rect ClipRect = new Rect(0, 0, 1, 1);
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
	public Vector3 scale = new Vector3(1, 1, 1);
	public void Commit() { Console.WriteLine(gameObject.name + ": " + text); }
}

public class tk2dSpriteAnimationClip { }

// its clip has played by its first frame
public class tk2dSpriteAnimator : MonoBehaviour
{
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	bool played;

	void Update()
	{
		if (played) return;
		played = true;
		if (AnimationCompleted != null) AnimationCompleted(this, null);
	}
}
