using System;
using System.Collections.Generic;

/// <summary>
/// 值为弱引用的字典: 值被回收后自动视为不存在 (资源缓存, 不阻止资源释放)
/// </summary>
public class WeakDictionary<K, V> where V : class
{
    Dictionary<K, WeakReference> _dict = new Dictionary<K, WeakReference>();

    public void Add(K key, V value)
    {
        _dict[key] = new WeakReference(value);
    }

    public V Get(K key)
    {
        WeakReference w;
        if (!_dict.TryGetValue(key, out w))
            return null;
        var v = w.Target as V;
        if (v == null)
            _dict.Remove(key);
        return v;
    }

    public bool Remove(K key)
    {
        return _dict.Remove(key);
    }

    public List<V> GetAllValues()
    {
        var list = new List<V>();
        var dead = new List<K>();
        foreach (var kv in _dict)
        {
            var v = kv.Value.Target as V;
            if (v != null) list.Add(v);
            else dead.Add(kv.Key);
        }
        foreach (var k in dead)
            _dict.Remove(k);
        return list;
    }

    public void Clear()
    {
        _dict.Clear();
    }
}
