// Stand-in for 2D Toolkit's sprite and sprite animator. Nothing is drawn: they keep the sprite's
// name, scale and colour and the clip last played, so that they can be read.
using UnityEngine;

public class tk2dSprite : Renderer {
	public Vector3 scale = Vector3.one;
	public Color color = Color.white;
	public string spriteName;
	public void SetSprite(string name) { spriteName = name; }
}

public class tk2dSpriteAnimator : Component {
	public string defaultClip;
	public string clip;
	public void Play() { Play(defaultClip); }
	public void Play(string name) { clip = name; }
	public bool IsPlaying(string name) { return clip == name; }
}
