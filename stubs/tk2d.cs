// Stand-in for 2D Toolkit, EasyFont and DOTween, which can't be had here: only what the scripts
// call, with no rendering.
using UnityEngine;

namespace DG.Tweening {
}

public class tk2dSprite : MonoBehaviour {
	public string spriteName { get; private set; }

	public void SetSprite(string name){
		spriteName = name;
	}
}

public class tk2dCamera : MonoBehaviour {
	public static tk2dCamera Instance;

	// The screen in world units, one per pixel, centred on the camera.
	public Rect ScreenExtents{
		get{
			return new Rect(transform.position.x - Screen.width / 2f, transform.position.y - Screen.height / 2f, Screen.width, Screen.height);
		}
	}

	void Awake(){
		Instance = this;
	}
}

public class EasyFontTextMesh : MonoBehaviour {
	public string text;
}
