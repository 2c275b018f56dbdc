/*
 * Quadratic easing over time t of duration d, from b to b+c.
 */
using UnityEngine;

namespace easing
{

    public class Quad {

        private const uint Power = 1;

        public static float easeIn(float t,float b , float c, float d) {
            return c*(t/=d)*t + b;
        }

        public static float easeOut(float t,float b , float c, float d) {
            return -c *(t/=d)*(t-2) + b;
        }

        public static float easeInOut(float t,float b , float c, float d) {
            // Halving d maps t into 0..2. The first half is a quadratic rise, and the second half
            // mirrors it, giving b+c at t=d.
            if ((t/=d*0.5f) < 1) return c * 0.5f* t * t + b;
            return -c * 0.5f * ((--t)*(t-2) - 1) + b;
        }

    }

}
