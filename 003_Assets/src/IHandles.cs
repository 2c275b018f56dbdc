using UnityEngine;

/// <summary>
/// 场景视图里画调试图形 (编辑器的 Handles)
/// </summary>
public interface IHandles
{
	Color color { get; set; }
	void DrawLine(Vector3 from, Vector3 to);
	void Label(Vector3 pos, string text, GUIStyle style);
}
