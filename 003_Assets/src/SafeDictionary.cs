using System.Collections;
using System.Collections.Generic;

// 取不到的键返回默认值, 重复 Add 覆盖旧值 (读表索引用, 不抛异常)
public class SafeDictionary<K, V> : Dictionary<K, V>, ISafeDictionary
{
    public new V this[K key]
    {
        get
        {
            V value;
            if (key == null || !base.TryGetValue(key, out value))
                return default(V);
            return value;
        }
        set { base[key] = value; }
    }

    public bool HasKey(K key)
    {
        return key != null && base.ContainsKey(key);
    }

    public new void Add(K key, V value)
    {
        base[key] = value;
    }

    void ISafeDictionary.Add(object key, object value)
    {
        base[(K)key] = (V)value;
    }
}
