// 解析一个下载的数据文件 (在解析线程中调用)
public delegate void ParseDataHandler(string rel_pathname, byte[] data);
