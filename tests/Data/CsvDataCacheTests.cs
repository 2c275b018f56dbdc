/*
 * Checks how CsvDataCache turns CSV.ParseFile's rows into entities keyed by id, and how
 * SafeDictionary answers lookups. The table has a line of field names, a line of labels, a quoted
 * title holding a comma and doubled quotes, a blank line and a column no field matches. Both ids
 * read back, one id gives the same object until ClearData, and an id that is not in the table
 * gives null.
 */
using Xunit;

namespace Tests.Data
{
    using Assert = Xunit.Assert;

    // The game's data tables: DB holds them as CsvDataCache<id, entity.X>, filled from the CSV text of a table.
    public class CsvDataCacheTests
    {
        const string SCENE_TABLE =
            "id,scene_sort_id,title,res_name,no_such_column\n" +
            "编号,类型,名字,资源,说明\n" +
            "101,1,\"新手村, \"\"东\"\"\",101_xinshoucun,x\n" +
            "\n" +
            "102,4,主城,102_zhucheng,y\n";

        [Fact]
        public void TableRowsAreReadByIdFromTheThirdLine()
        {
            var cache = new CsvDataCache<int, entity.SceneBase>();
            cache.Parse(CSV.ParseFile(SCENE_TABLE));

            Assert.True(cache.HasKey(101));
            Assert.True(cache.HasKey(102));
            Assert.False(cache.HasKey(0));
            Assert.Equal(2, cache.GetAllKeys().Length);

            entity.SceneBase scene = cache[101];
            Assert.Equal(101, scene.id);
            Assert.Equal(1, scene.scene_sort_id);
            Assert.Equal("新手村, \"东\"", scene.title);
            Assert.Equal("101_xinshoucun", scene.res_name);
            Assert.Same(scene, cache[101]);
            Assert.Null(cache[103]);

            cache.ClearData();
            Assert.NotSame(scene, cache[101]);
            Assert.Equal("主城", cache[102].title);
        }

        [Fact]
        public void SafeDictionaryAnswersDefaultForAMissingKey()
        {
            var map = new SafeDictionary<int, entity.SceneBase>();
            Assert.Null(map[7]);
            var a = new entity.SceneBase();
            map.Add(7, a);
            // Adding the same key a second time passes without an exception, and the key still
            // maps to the same object.
            map.Add(7, a);
            Assert.Same(a, map[7]);
        }
    }
}
