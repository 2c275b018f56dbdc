using System.Collections.Generic;

/// <summary>
/// 字典，Values 返回值的数组快照（遍历时可以增删）
/// </summary>
public class ArrayDictionaryT<TKey, TValue>
{
    private readonly Dictionary<TKey, TValue> _dict = new Dictionary<TKey, TValue>();
    private TValue[] _values;

    public int Count { get { return _dict.Count; } }

    public TValue[] Values
    {
        get
        {
            if (_values == null)
            {
                _values = new TValue[_dict.Count];
                _dict.Values.CopyTo(_values, 0);
            }
            return _values;
        }
    }

    public TValue this[TKey key]
    {
        get { return _dict[key]; }
        set { _dict[key] = value; _values = null; }
    }

    public void Add(TKey key, TValue value)
    {
        _dict.Add(key, value);
        _values = null;
    }

    public bool Remove(TKey key)
    {
        bool ret = _dict.Remove(key);
        if (ret)
            _values = null;
        return ret;
    }

    public void Clear()
    {
        _dict.Clear();
        _values = null;
    }

    public bool ContainsKey(TKey key)
    {
        return _dict.ContainsKey(key);
    }

    public bool TryGetValue(TKey key, out TValue value)
    {
        return _dict.TryGetValue(key, out value);
    }
}
