// Stand-in for 2D Toolkit (tk2d), the sprite plug-in, which can't be had here: plain parts that hold
// what the scripts set. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

// One collection for every sprite: each sprite name asked for gets the next id.
public class tk2dSpriteCollectionData
{
	public readonly List<string> spriteNames = new List<string> ();

	public int GetSpriteIdByName (string name)
	{
		if (!spriteNames.Contains (name))
			spriteNames.Add (name);
		return spriteNames.IndexOf (name);
	}
}

public class tk2dSprite : Behaviour
{
	static readonly tk2dSpriteCollectionData collection = new tk2dSpriteCollectionData ();
	public Color color = new Color (1f, 1f, 1f, 1f);
	// -1 while the scene's own sprite shows.
	public int spriteId = -1;

	public tk2dSpriteCollectionData Collection {
		get { return collection; }
	}

	public void SetSprite (int id)
	{
		spriteId = id;
	}
}

// The host sets the object and the message a tap sends.
public class tk2dButton : Behaviour
{
	public GameObject targetObject;
	public string messageName;

	// A tap reaches the message only while the button and its object's collider are enabled.
	public void Tap ()
	{
		if (enabled && GetComponent<Collider> ().enabled)
			targetObject.SendMessage (messageName);
	}
}

public class tk2dSpriteAnimator : Behaviour
{
	public bool Playing;

	public void Play ()
	{
		Playing = true;
	}

	public void Stop ()
	{
		Playing = false;
	}
}

public class tk2dTextMesh : Behaviour
{
	public string text = "";
}
