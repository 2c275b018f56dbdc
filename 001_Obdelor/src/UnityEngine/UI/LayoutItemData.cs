/*
 * Per-item targets that layout modifiers read and overwrite during a layout pass.
 */
namespace UnityEngine.UI
{
	public class LayoutItemData
	{
		public Vector2 target_pos;
		public Vector3 target_scale;
		public Quaternion? target_rotate;
	}
}
