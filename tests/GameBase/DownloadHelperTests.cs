using System.Collections.Generic;
using resource;
using Xunit;

namespace Tests.GameBase
{
    // the game has its own global Assert class
    using Assert = Xunit.Assert;

    public class DownloadHelperTests
    {
        // A name missing from the file list gives an item that is done with an error; the helpers find it.
        [Fact]
        public void LostItemsAreDoneWithError()
        {
            var lost1 = new DownloadItem("lost_a.ab");
            var lost2 = new DownloadItem("lost_b.ab");
            var list = new List<DownloadItem> { lost1, lost2 };
            Assert.True(DownloadHelper.IsAllDone(list));
            Assert.True(DownloadHelper.HasError(list));
            Assert.Same(lost1, DownloadHelper.GetErrorItem(list));
            Assert.True(lost1.IsLost);
            Assert.Contains("lost_a.ab", lost1.Error);
            Assert.False(DownloadHelper.HasError(new List<DownloadItem>()));
        }
    }
}
