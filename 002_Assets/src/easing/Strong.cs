/*
 * Fifth-power easing from b to b+c over duration d. It uses the same formulas as Quint, and each
 * variant reaches b+c at t=d.
 */
using UnityEngine;

namespace easing
{
	
	public class Strong {
		
		private const uint Power = 4;
		
		
		public static float easeIn(float t, float b, float c, float d) {
			return c*(t/=d)*t*t*t*t + b;
		}
		public static float easeOut(float t, float b, float c, float d) {
			return c*((t=t/d-1)*t*t*t*t + 1) + b;
		}
		public static float easeInOut(float t, float b, float c, float d) {
			if ((t/=d*0.5f) < 1) return c*0.5f*t*t*t*t*t + b;
			return c*0.5f*((t-=2)*t*t*t*t + 2) + b;
		}
		
	}
	
}
