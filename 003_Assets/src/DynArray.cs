/// <summary>
/// 可增长的数组缓冲区 (解压用)
/// </summary>
public class DynArray<T>
{
    T[] _array = new T[0];

    public T[] Array { get { return _array; } }
    public int MaxLength { get { return _array.Length; } }

    // 保证容量不小于 size
    public void Grow(int size)
    {
        if (_array.Length < size)
            _array = new T[size];
    }
}
