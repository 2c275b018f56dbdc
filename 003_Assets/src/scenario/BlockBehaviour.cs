using System.Collections.Generic;
using UnityEngine;

namespace scenario
{
	/// <summary>
	/// 场景里的阻挡区域: 物体的位置和缩放(xz)给出地图上被挡住的格子
	/// </summary>
	public class BlockBehaviour : MonoBehaviour
	{
		// 按物体的旋转逐格计算 (GetPosList), 否则用轴对齐的矩形 (GetBlockRect)
		public bool is_precise;

		public Rect GetBlockRect()
		{
			Vector3 pos = transform.position;
			Vector3 size = transform.lossyScale;
			return new Rect(pos.x - size.x * 0.5f, pos.z - size.z * 0.5f, size.x, size.z);
		}

		// 被挡住的格子, 依次为 x, y
		public List<int> GetPosList()
		{
			var res = new List<int>();
			Rect rc = GetBlockRect();
			Vector3 size = transform.lossyScale;
			float r = Mathf.Sqrt(size.x * size.x + size.z * size.z) * 0.5f;
			int x0 = Mathf.FloorToInt(rc.center.x - r), x1 = Mathf.CeilToInt(rc.center.x + r);
			int y0 = Mathf.FloorToInt(rc.center.y - r), y1 = Mathf.CeilToInt(rc.center.y + r);
			for (int y = y0; y < y1; y++)
			{
				for (int x = x0; x < x1; x++)
				{
					Vector3 local = transform.InverseTransformPoint(new Vector3(x + 0.5f, transform.position.y, y + 0.5f));
					if (Mathf.Abs(local.x) <= 0.5f && Mathf.Abs(local.z) <= 0.5f)
					{
						res.Add(x);
						res.Add(y);
					}
				}
			}
			return res;
		}
	}
}
