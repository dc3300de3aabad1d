// Stand-in for NGUI (the UI package; its drawing is not rebuilt): the widget values that the scripts
// set and read. The start sends OnClick only to an object with an enabled collider, as NGUI does.
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go)
			go.SetActive(state);
	}
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1);
	public string spriteName = "";
}

public class UIProgressBar : MonoBehaviour
{
	public float value;
}

public class UISlider : UIProgressBar { }

public class UIPlaySound : MonoBehaviour { }

public class TweenRotation : MonoBehaviour { }
