using System.Collections.Generic;

// DB 的 xxxMap 表缓存: Parse 收下 CSV 的行, 用到时才解出对象
public interface ICsvDataCache
{
    // 清空表
    void Clear();

    // 只清掉已解出的对象 (行还在, 再用时重新解)
    void ClearData();

    // line_list: CSV.ParseFile 的结果 (第0行字段名, 第1行说明, 第2行起数据)
    void Parse(List<string> line_list);
}
