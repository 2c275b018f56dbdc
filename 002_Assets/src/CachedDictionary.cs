using System;
using System.Collections.Generic;

/// <summary>
/// 限定数量的字典: 超出 max 时移除最久没用过的, 并发出 OnRemoveEvent (Get/Use 算作使用)
/// </summary>
public class CachedDictionary<K, V>
{
    int _max;
    Dictionary<K, V> _dict = new Dictionary<K, V>();
    List<K> _order = new List<K>();     // 最近用的在最后

    public event Action<V> OnRemoveEvent;

    public CachedDictionary(int max)
    {
        _max = max;
    }

    public int Count { get { return _dict.Count; } }

    public void SetMax(int max)
    {
        _max = max;
        Shrink();
    }

    public V Get(K key)
    {
        V v;
        if (_dict.TryGetValue(key, out v))
            Use(key);
        return v;
    }

    public bool TryGetValue(K key, out V value)
    {
        if (!_dict.TryGetValue(key, out value))
            return false;
        Use(key);
        return true;
    }

    public bool ContainsKey(K key)
    {
        return _dict.ContainsKey(key);
    }

    public void Use(K key)
    {
        if (_order.Remove(key))
            _order.Add(key);
    }

    public void Add(K key, V value)
    {
        if (_dict.ContainsKey(key))
            Remove(key);
        _dict[key] = value;
        _order.Add(key);
        Shrink();
    }

    public bool Remove(K key)
    {
        V v;
        if (!_dict.TryGetValue(key, out v))
            return false;
        _dict.Remove(key);
        _order.Remove(key);
        if (OnRemoveEvent != null)
            OnRemoveEvent(v);
        return true;
    }

    public K[] GetAllKeys()
    {
        return _order.ToArray();
    }

    public V[] GetAllValues()
    {
        var arr = new V[_order.Count];
        for (int i = 0; i < arr.Length; i++)
            arr[i] = _dict[_order[i]];
        return arr;
    }

    public void Clear()
    {
        foreach (var key in GetAllKeys())
            Remove(key);
    }

    void Shrink()
    {
        while (_order.Count > _max && _order.Count > 0)
            Remove(_order[0]);
    }
}
