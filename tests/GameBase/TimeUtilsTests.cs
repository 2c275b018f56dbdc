using Xunit;

namespace Tests.GameBase
{
    // the game has its own global Assert class
    using Assert = Xunit.Assert;

    public class TimeUtilsTests
    {
        // Countdown texts: hours only when there are any, negative times clamp to zero.
        [Fact]
        public void FormatsSecondsAsClock()
        {
            Assert.Equal("01:02:05", TimeUtils.Format_Time_By_Seconds(3725));
            Assert.Equal("02:05", TimeUtils.Format_Time_By_Seconds(125));
            Assert.Equal("00:00:09", TimeUtils.Format_Time_By_Seconds(9, true));
            Assert.Equal("00:00", TimeUtils.Format_Time_By_Seconds(-4, false));
            Assert.Equal("1'15\"", TimeUtils.Format_Time_Sec_XX(75));
            Assert.Equal("0\"", TimeUtils.Format_Time_Sec_XX(-1));
        }
    }
}
