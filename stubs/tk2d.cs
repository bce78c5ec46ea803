// Stand-in for 2D Toolkit's text mesh and sprite animator: they keep the text and the clip that plays, and draw nothing.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour {
	public string text;
}

public class tk2dSpriteAnimator : MonoBehaviour {
	public string playing;

	public void Play(string clip) {
		playing = clip;
	}

	public void Stop() {
		playing = null;
	}
}
