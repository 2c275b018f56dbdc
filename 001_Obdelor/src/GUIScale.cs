using UnityEngine;

/// <summary>
/// OnGUI 的尺寸按屏幕高度缩放 (设计高度 720)
/// </summary>
public static class GUIScale
{
	const float DESIGN_HEIGHT = 720f;

	public static float Factor
	{
		get
		{
			int h = Screen.height;
			return h > 0 ? h / DESIGN_HEIGHT : 1f;
		}
	}

	public static int Scale(int v)
	{
		return Mathf.RoundToInt(v * Factor);
	}

	public static float Scale(float v)
	{
		return v * Factor;
	}

	public static Vector2 Scale(float x, float y)
	{
		float f = Factor;
		return new Vector2(x * f, y * f);
	}

	public static Rect Scale(Rect r)
	{
		float f = Factor;
		return new Rect(r.x * f, r.y * f, r.width * f, r.height * f);
	}
}
