using System.Collections.Generic;

// 最多保留 max_size 个元素的列表, 超出时丢弃最早的 (用于日志/记录)
public class MaxSizeList<T>
{
    List<T> _list = new List<T>();
    int _max_size;

    public MaxSizeList(int max_size)
    {
        _max_size = max_size;
    }

    public List<T> List { get { return _list; } }
    public int Count { get { return _list.Count; } }

    public void Add(T item)
    {
        _list.Add(item);
        if (_list.Count > _max_size)
            _list.RemoveRange(0, _list.Count - _max_size);
    }

    public void Enqueue(T item) { Add(item); }

    public T Dequeue()
    {
        T item = _list[0];
        _list.RemoveAt(0);
        return item;
    }

    public void Clear() { _list.Clear(); }
}
