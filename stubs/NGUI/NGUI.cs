// Stand-in for the UI library (NGUI): widgets, activation helpers and the alpha tween.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { Left, Right, Center }

	public int width, height;
	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;
	public float alpha { get => color.a; set => color.a = value; }
}

public class UISprite : UIWidget { }

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIDragObject : MonoBehaviour { }

public static class NGUITools
{
	/// <summary>Activating also activates the whole subtree; deactivating only the object.</summary>
	public static void SetActive(GameObject go, bool state)
	{
		if (state)
			for (int i = 0; i < go.transform.childCount; i++) SetActive(go.transform.GetChild(i).gameObject, true);
		go.SetActive(state);
	}

	public static void SetActiveChildren(GameObject go, bool state)
	{
		for (int i = 0; i < go.transform.childCount; i++) go.transform.GetChild(i).gameObject.SetActive(state);
	}
}

/// <summary>Moves the alpha of the widgets on its object between from and to over duration seconds.</summary>
public class TweenAlpha : MonoBehaviour
{
	public float from = 1f, to = 1f, duration = 1f;
	float factor;
	int direction;

	/// <summary>Back to the start: alpha = from.</summary>
	public void ResetToBeginning() { factor = 0f; direction = 0; Apply(); }
	/// <summary>From the current point toward to.</summary>
	public void PlayForward() { direction = 1; enabled = true; }
	/// <summary>From the current point back toward from.</summary>
	public void PlayReverse() { direction = -1; enabled = true; }

	void Update()
	{
		if (direction == 0) return;
		factor = duration > 0f ? Mathf.Clamp(factor + direction * Time.deltaTime / duration, 0f, 1f) : (direction > 0 ? 1f : 0f);
		if (factor == 0f || factor == 1f) direction = 0;
		Apply();
	}

	void Apply()
	{
		foreach (var w in gameObject.comps)
			if (w is UIWidget widget) widget.alpha = from + (to - from) * factor;
	}
}
