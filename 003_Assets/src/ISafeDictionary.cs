using System.Collections;

// DB 的 xxxMap 索引 (按 id 建): 由 DB.ParseAndInitCsvData 反射填入
public interface ISafeDictionary
{
    void Clear();
    void Add(object key, object value);
}
