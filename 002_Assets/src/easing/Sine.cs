/*
 * Sinusoidal easing from b to b+c over duration d.
 */
using UnityEngine;

namespace easing
{

    public class Sine {
        
        /// <summary>
        /// This is π/2 as a float, so t/d in 0..1 covers a quarter wave.
        /// </summary>
        private const float _HALF_PI = 1.5707964f;

        public static float easeIn(float t, float b, float c, float d) {
            return -c * Mathf.Cos(t / d * _HALF_PI) + c + b;
        }

        public static float easeOut(float t,float b , float c, float d) {
            return c * Mathf.Sin(t/d*_HALF_PI) + b;
        }

        public static float easeInOut(float t,float b , float c, float d){
            // cos(π·t/d) runs from 1 to -1, so the result moves from b to b+c.
            return -c *0.5f * ((Mathf.Cos(Mathf.PI*t/d) - 1)) + b;
        }

    }

}
