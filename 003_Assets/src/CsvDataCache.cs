using System;
using System.Collections.Generic;
using System.Reflection;

// 一张数据表: Parse 时只按第一列 (id) 记下各行, 取某条时才解出对象并缓存
public class CsvDataCache<K, V> : ICsvDataCache
{
    FieldInfoEx[] _fields;
    Dictionary<K, string> _lines = new Dictionary<K, string>();
    Dictionary<K, V> _datas = new Dictionary<K, V>();

    public V this[K key]
    {
        get
        {
            lock (this)
            {
                V value;
                if (_datas.TryGetValue(key, out value))
                    return value;

                string line;
                if (!_lines.TryGetValue(key, out line))
                    return default(V);

                value = (V)CSV.DeserializeLine(line, _fields, typeof(V), null);
                _datas[key] = value;
                return value;
            }
        }
    }

    public bool HasKey(K key)
    {
        lock (this)
        {
            return _datas.ContainsKey(key) || _lines.ContainsKey(key);
        }
    }

    public bool ContainsKey(K key)
    {
        return HasKey(key);
    }

    public K[] GetAllKeys()
    {
        lock (this)
        {
            var keys = new HashSet<K>(_lines.Keys);
            keys.UnionWith(_datas.Keys);
            var arr = new K[keys.Count];
            keys.CopyTo(arr);
            return arr;
        }
    }

    // 加入一条已有的对象 (不来自表)
    public void Add(K key, V value)
    {
        lock (this)
        {
            _datas[key] = value;
        }
    }

    public void Clear()
    {
        lock (this)
        {
            _fields = null;
            _lines.Clear();
            _datas.Clear();
        }
    }

    public void ClearData()
    {
        lock (this)
        {
            _datas.Clear();
        }
    }

    public void Parse(List<string> line_list)
    {
        if (line_list.Count == 0)
            return;

        lock (this)
        {
            _fields = CSV.GetColumnFields(line_list[0], typeof(V));
            for (int i = CSV.HEAD_LINES; i < line_list.Count; ++i)
            {
                string line = line_list[i];
                int end = line.IndexOf(',');
                string id = CSV.ParseLine(end < 0 ? line : line.Substring(0, end))[0].Trim();
                if (id.Length == 0)
                    continue;
                _lines[(K)ConvertUtils.ChangeType(id, typeof(K))] = line;
            }
        }
    }
}
