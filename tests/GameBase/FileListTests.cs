using resource;
using Xunit;

namespace Tests.GameBase
{
    // the game has its own global Assert class
    using Assert = Xunit.Assert;

    public class FileListTests
    {
        // A line of the file list: path with format suffix, version, size and the design version of the resource.
        [Fact]
        public void ParsesLineWithFormatsAndResVersion()
        {
            FileInfo info = FileListUtils.ParseInfo("character/zhouyu2/zhouyu2--q2.ab,v7,358,1.02");
            Assert.Equal("character/zhouyu2/zhouyu2--q2.ab", info.rel_pathname);
            Assert.Equal("zhouyu2", info.basename);
            Assert.Equal("--q2", info.fmts);
            Assert.Equal(".ab", info.ext);
            Assert.Equal("v7", info.version_str);
            Assert.Equal(358, info.size);
            Assert.Equal((1u << 24) | (2u << 16), info.res_ver);
            Assert.Equal("http://h/res/share/character/zhouyu2/zhouyu2--q2.ab?v=v7",
                new FileInfo { basepath = "http://h/res/share/", rel_pathname = info.rel_pathname, version_str = "v7" }.GetDownloadUrl());
        }

        // The list skips lines under the given prefix and rejects a bad line.
        [Fact]
        public void SkipsPrefixAndFailsOnBadLine()
        {
            var map = FileListUtils.ParseFilelist("base/", "data/a.txt,1,2\nshare_data/lang/base_lang.txt,3,4\n", "data/");
            Assert.Single(map);
            Assert.Equal("base/", map["share_data/lang/base_lang.txt"].basepath);
            Assert.Null(FileListUtils.ParseFilelist("base/", "no_version_here\n", null));
        }

        // A file without an extension, or under a folder with a dot in its name, is a good line too.
        [Fact]
        public void ParsesNamesWithoutExtensionAndDottedFolders()
        {
            var map = FileListUtils.ParseFilelist("base/", "data/readme,1,2\nui/v1.2/button.ab,3,4\nui/v1.2/license,5,6\n", null);
            Assert.Equal(3, map.Count);
            Assert.Equal("readme", map["data/readme"].basename);
            Assert.Equal("button", map["ui/v1.2/button.ab"].basename);
            Assert.Equal(".ab", map["ui/v1.2/button.ab"].ext);
            Assert.Equal("license", map["ui/v1.2/license"].basename);
        }
    }
}
