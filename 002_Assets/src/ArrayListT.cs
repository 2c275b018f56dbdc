using System.Collections.Generic;

/// <summary>
/// 列表, Array 给出当前元素的数组 (修改后重建), 遍历 Array 时可以增删元素
/// </summary>
public class ArrayListT<T>
{
    List<T> _list = new List<T>();
    T[] _array;

    public int Count { get { return _list.Count; } }

    public T[] Array
    {
        get
        {
            if (_array == null)
                _array = _list.ToArray();
            return _array;
        }
    }

    public T this[int index] { get { return _list[index]; } }

    public void Add(T item)
    {
        _list.Add(item);
        _array = null;
    }

    public bool Remove(T item)
    {
        bool ret = _list.Remove(item);
        if (ret) _array = null;
        return ret;
    }

    public bool Contains(T item)
    {
        return _list.Contains(item);
    }

    public T Find(System.Predicate<T> match)
    {
        return _list.Find(match);
    }

    public void Clear()
    {
        _list.Clear();
        _array = null;
    }
}
