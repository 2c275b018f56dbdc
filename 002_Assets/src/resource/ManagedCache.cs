using System.Collections.Generic;

namespace resource
{
    /// <summary>
    /// 限定数量的缓存: 超出 max 时丢掉最久没用过的 (Get 算作使用)
    /// </summary>
    public class ManagedCache<K, V>
    {
        int _max;
        Dictionary<K, LinkedListNode<KeyValuePair<K, V>>> _map = new Dictionary<K, LinkedListNode<KeyValuePair<K, V>>>();
        LinkedList<KeyValuePair<K, V>> _lru = new LinkedList<KeyValuePair<K, V>>();   // 最近用的在最后

        public ManagedCache(int max)
        {
            _max = max;
        }

        public int Count { get { return _map.Count; } }
        public int Max { get { return _max; } }

        public V Get(K key)
        {
            LinkedListNode<KeyValuePair<K, V>> node;
            if (!_map.TryGetValue(key, out node))
                return default(V);
            _lru.Remove(node);
            _lru.AddLast(node);
            return node.Value.Value;
        }

        public void Add(K key, V value)
        {
            Remove(key);
            _map[key] = _lru.AddLast(new KeyValuePair<K, V>(key, value));
            while (_map.Count > _max && _lru.First != null)
            {
                var first = _lru.First;
                _lru.RemoveFirst();
                _map.Remove(first.Value.Key);
            }
        }

        public bool Remove(K key)
        {
            LinkedListNode<KeyValuePair<K, V>> node;
            if (!_map.TryGetValue(key, out node))
                return false;
            _lru.Remove(node);
            _map.Remove(key);
            return true;
        }

        public List<V> GetAllValues()
        {
            var list = new List<V>(_map.Count);
            foreach (var kv in _lru)
                list.Add(kv.Value);
            return list;
        }

        public void Clear()
        {
            _map.Clear();
            _lru.Clear();
        }
    }
}
