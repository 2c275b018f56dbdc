/// <summary>
/// Tracks a fixed-size set of boolean slots and finds free runs in them. Set marks the range start
/// to start+count-1. Find returns the first index where count consecutive slots are all false, or
/// -1. When a true slot is met inside a candidate window, the scan resumes just after it, so no
/// start position is checked twice.
/// </summary>
public class FlagArray
{
    bool[] _arr;

    public FlagArray(int count)
    {
        _arr = new bool[count];
    }

    public bool[] GetBuff()
    {
        return _arr;
    }

    public void Set(int start, int count, bool value)
    {
        for (int i = start, end = start + count; i < end; i++)
        {
            _arr[i] = value;
        }
    }

    public int Find(int count)
    {
        for (int i = 0, end = _arr.Length - count; i <= end; i++)
        {
            if (!_arr[i])
            {
                bool _has_set = false;
                for (int j = i, end2 = i + count; j < end2; j++)
                {
                    if (_arr[j])
                    {
                        _has_set = true;
                        i = j;
                        break;
                    }
                }
                if (!_has_set)
                    return i;
            }
        }
        return -1;
    }

}
