using Xunit;

namespace Tests.GameBase
{
    // the game has its own global Assert class
    using Assert = Xunit.Assert;

    public class EasingTests
    {
        // Penner easing: start and end values are exact, the middle follows each curve.
        [Fact]
        public void CurvesMeetEndsAndShapeMiddle()
        {
            Assert.Equal(0.25f, easing.Quad.easeIn(0.5f, 0, 1, 1), 4);
            Assert.Equal(0.75f, easing.Quad.easeOut(0.5f, 0, 1, 1), 4);
            Assert.Equal(10f, easing.Quart.easeIn(2f, 0, 10, 2), 4);
            Assert.Equal(5f, easing.Linear.easeNone(1f, 0, 10, 2), 4);
            Assert.Equal(1f - (float)System.Math.Sqrt(0.75), easing.Circ.easeIn(0.5f, 0, 1, 1), 4);
            easing.EaseFunc f = easing.Sine.easeInOut;
            Assert.Equal(0.5f, f(0.5f, 0, 1, 1), 4);
        }
    }
}
