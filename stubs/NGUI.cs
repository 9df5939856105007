// Stand-in for NGUI, the UI widgets: only what the scripts call.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour { public string text; }

public class UIPanel : MonoBehaviour { }

public class UISlider : MonoBehaviour { public float value; }

public class TweenPosition : MonoBehaviour {
	public Vector3 to;
	public void PlayForward () {
		transform.position=to;
		Console.WriteLine("show "+gameObject.name);
	}
}
