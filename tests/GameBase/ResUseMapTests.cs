/*
 * Builds a resource-use map, looks up one user's node twice, then gives that node the same texture
 * twice and a null to check what the node and map keep.
 */
using resource;
using UnityEngine;
using Xunit;

namespace Tests.GameBase
{
    using Assert = Xunit.Assert;

    // The resource-use report: one node per user name, each resource counted once.
    [Collection("UnityPlayerLoop")]
    public class ResUseMapTests
    {
        [Fact]
        public void NodesAreSharedAndObjectsCountedOnce()
        {
            var map = new ResUseMap();
            ResUseInfo info = map.GetOrCreate("MyPanel(LoginPanel3)");
            Assert.Same(info, map.GetOrCreate("MyPanel(LoginPanel3)"));
            var tex = new Texture2D(4, 4);
            info.AddObj(tex);
            info.AddObj(tex);
            // A null adds nothing, so after the repeated texture the node still holds one object.
            info.AddObj(null);
            Assert.Single(info.GetObjs());
            // Both lookups used the same name, so the map holds one node.
            Assert.Single(map.GetDict());
        }
    }
}
