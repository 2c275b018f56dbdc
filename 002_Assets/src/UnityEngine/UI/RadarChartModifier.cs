/*
 * Draws a radar chart on an Image by replacing its mesh. SetValues turns each value into a
 * normalized point on a spoke, and ModifyVertices emits one quad per adjacent spoke pair, colored
 * between inner and outer by value.
 */
using UnityEngine;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(Image))]
	public class RadarChartModifier : BaseVertexEffect
	{
		float[] _values;
		Vector2[] _rates;
		Color _color_inner, _color_outer;

		public RadarChartModifier() : base()
		{
			_color_inner = Color.white;
			_color_outer = Color.white;
		}

		public void SetValues(float[] arr, float start_angle)
		{
			_values = arr;
			int num = arr.Length;
			float rot = Mathf.PI * 2.0f / num;
			_rates = new Vector2[num];
			for (int i = 0; i < num; ++i)
			{
				float a = rot * i + start_angle;
				// Values scale half the rect: with four values and start_angle 0, value 1 at index
				// 0 gives (0.5, 1), the top middle.
				float v = arr[i] * 0.5f;
				float x = Mathf.Clamp01(0.5f + Mathf.Sin(a) * v);
				float y = Mathf.Clamp01(0.5f + Mathf.Cos(a) * v);
				_rates[i].Set(x, y);
			}
			graphic.SetVerticesDirty();
		}

		public void SetColors(Color color_inner, Color color_outer)
		{
			_color_inner = color_inner;
			_color_outer = color_outer;
			graphic.SetVerticesDirty();
		}

		public override int order
		{
			get { return 0; }
		}

		public override void ModifyVertices(VertexBuff vbo)
		{
			if (!enabled)
				return;

			// Every later early return therefore leaves an empty mesh.
			vbo.Clear();

			Image image = this.graphic as Image;
			if (image == null)
				return;

			Sprite sprite = image.overrideSprite;
			if (sprite == null || _rates == null)
				return;

			RectTransform rt = this.transform as RectTransform;
			Rect rect = rt.rect;
			Vector2 center = rect.center;

			Vector4 outer_uv = Sprites.DataUtility.GetOuterUV(sprite);
			Rect uv = Rect.MinMaxRect(outer_uv.x, outer_uv.y, outer_uv.z, outer_uv.w);
			Vector2 center_uv = uv.center;

			UIVertex v = UIVertex.simpleVert;
			int num = _rates.Length;
			for (int i = 0; i < num; ++i)
			{
				// Wraps to 0 so the last spoke joins the first.
				int ii = (i + 1) % num;
				Vector2 rate1 = _rates[i];
				Vector2 rate2 = _rates[ii];

				float val1 = _values[i];
				float val2 = _values[ii];

				v.position = Lerp(rect, rate1);
				v.uv0 = Lerp(uv, rate1);
				v.color = Color.Lerp(_color_inner, _color_outer, val1);
				vbo.Add(ref v);

				v.position = Lerp(rect, rate2);
				v.uv0 = Lerp(uv, rate2);
				v.color = Color.Lerp(_color_inner, _color_outer, val2);
				vbo.Add(ref v);

				v.color = _color_inner;
				v.position = center;
				v.uv0 = center_uv;
				// The center is added twice so each four-vertex quad collapses into a triangle.
				vbo.Add(ref v);
				vbo.Add(ref v);
			}
		}

		/// <summary>
		/// Maps a 0..1 rate into rc, for both positions and UVs.
		/// </summary>
		static Vector2 Lerp(Rect rc, Vector2 rate)
		{
			float x = rc.xMin + rc.width * rate.x;
			float y = rc.yMin + rc.height * rate.y;
			return new Vector2(x, y);
		}
	}
}
