/*
 * Easing functions take the elapsed time t, start value b, total change c and duration d. Here all
 * four variants give the same straight line: b at t=0 and b+c at t=d.
 */
namespace easing
{

    public class Linear {

        private const uint Power = 0;

        
        public static float easeNone(float t, float b, float c, float d) {
            return c * t / d + b;
        }
        
        public static float easeIn(float t, float b, float c, float d) {
            return c * t / d + b;
        }
        
        public static float easeOut(float t, float b, float c, float d) {
            return c * t / d + b;
        }
        
        public static float easeInOut(float t, float b, float c, float d) {
            return c * t / d + b;
        }
        
    }

}
