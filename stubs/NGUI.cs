// Stand-in for NGUI, the screens' toolkit (outside code): a small working replacement with only the
// members the game calls. Widgets hold their text, sprite and colour; the tweens move a colour or
// a local position to the target frame by frame.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color (1, 1, 1, 1);
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UISlicedSprite : UISprite
{
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}

/// <summary>Lays its active children out in a column when repositionNow is set.</summary>
public class UIGrid : MonoBehaviour
{
	public float cellHeight = 100;
	public bool repositionNow;

	void Update ()
	{
		if (!repositionNow)
			return;
		repositionNow = false;
		int row = 0;
		foreach (Transform child in transform)
			if (child.gameObject.activeSelf)
				child.localPosition = new Vector3 (0, -cellHeight * row++, 0);
	}
}

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	protected float elapsed;

	protected static T Begin<T> (GameObject go, float duration) where T : UITweener, new()
	{
		T tween = go.GetComponent<T> () ?? go.AddComponent<T> ();
		tween.duration = duration;
		tween.elapsed = 0;
		tween.enabled = true;
		return tween;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float t = duration <= 0 ? 1 : Clamp01 (elapsed / duration);
		Sample (t);
		if (t >= 1)
			enabled = false;
	}

	static float Clamp01 (float t)
	{
		return t < 0 ? 0 : t > 1 ? 1 : t;
	}

	protected abstract void Sample (float t);
}

public class TweenColor : UITweener
{
	public Color from, to;

	public static TweenColor Begin (GameObject go, float duration, Color color)
	{
		TweenColor tween = Begin<TweenColor> (go, duration);
		tween.from = go.GetComponent<UIWidget> ().color;
		tween.to = color;
		return tween;
	}

	protected override void Sample (float t)
	{
		GetComponent<UIWidget> ().color = Color.Lerp (from, to, t);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	public static TweenPosition Begin (GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = Begin<TweenPosition> (go, duration);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		return tween;
	}

	protected override void Sample (float t)
	{
		transform.localPosition = Vector3.Lerp (from, to, t);
	}
}

public static class NGUIDebug
{
	public static void Log (string text)
	{
		Debug.Log (text);
	}
}
