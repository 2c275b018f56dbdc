using System.Collections.Generic;

/// <summary>
/// 按名字存放的一组数据块 (dll 和它的调试符号)
/// </summary>
public class DataFile
{
	Dictionary<string, byte[]> _datas = new Dictionary<string, byte[]>();

	public void AddData(string name, byte[] data)
	{
		_datas[name] = data;
	}

	public bool HasData(string name)
	{
		return _datas.ContainsKey(name);
	}

	/// <summary>没有时返回 null</summary>
	public byte[] GetData2(string name)
	{
		byte[] data;
		return _datas.TryGetValue(name, out data) ? data : null;
	}
}
