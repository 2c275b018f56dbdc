/// <summary>
/// 最近 num 个值的统计: 平均, 最大, 最小
/// </summary>
public class DataStatistics
{
    float[] _values;
    int _count;
    int _next;

    public DataStatistics(int num)
    {
        _values = new float[num > 0 ? num : 1];
    }

    public int Count { get { return _count; } }

    // 最近加入的值
    public float LastValue { get { return _count == 0 ? 0 : _values[(_next + _values.Length - 1) % _values.Length]; } }

    public void AddValue(float v)
    {
        _values[_next] = v;
        _next = (_next + 1) % _values.Length;
        if (_count < _values.Length) _count++;
    }

    public float AvgValue
    {
        get
        {
            if (_count == 0) return 0;
            float sum = 0;
            for (int i = 0; i < _count; i++) sum += _values[i];
            return sum / _count;
        }
    }

    public float MaxValue
    {
        get
        {
            if (_count == 0) return 0;
            float m = _values[0];
            for (int i = 1; i < _count; i++) if (_values[i] > m) m = _values[i];
            return m;
        }
    }

    public float MinValue
    {
        get
        {
            if (_count == 0) return 0;
            float m = _values[0];
            for (int i = 1; i < _count; i++) if (_values[i] < m) m = _values[i];
            return m;
        }
    }
}
