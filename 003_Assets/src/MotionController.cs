using UnityEngine;

/// <summary>
/// 物件的运动：沿路点 (x0,y0,x1,y1...) 按速度（单位/毫秒）随时间移动。
/// 服务器移动（StartMoveByServer/StopMoveByServer）和本地移动（StartMoveByClient/NaviLocalTarget/Chongci）共用
/// </summary>
public class MotionController
{
    private static long s_net_delay;

    private int _aoi_id;
    private bool _is_client;
    private float _x;
    private float _y;
    private float _dir;

    private int _move_type;         // 0: 停止 1: 跑 2: 跳 5: 冲刺
    private float[] _path;
    private int _seg;               // 计时起点所在线段（路点序号）
    private int _cur_seg;           // 当前位置所在线段
    private long _seg_start_time;
    private float _seg_start_x;
    private float _seg_start_y;

    private float _speed;           // 基础速度
    private float _change_speed;    // 变速后的速度，0 表示没有变速
    private long _change_speed_expire;

    public float SpeedRate = 1f;

    /// <summary>
    /// 每帧由物件管理设置当前时间和网络延时
    /// </summary>
    public static void SetTime(long now, long net_delay)
    {
        s_net_delay = net_delay;
    }

    public void Init(int aoi_id, bool is_client, float x, float y, float dir)
    {
        _aoi_id = aoi_id;
        _is_client = is_client;
        _x = x;
        _y = y;
        _dir = dir;
        _move_type = ObjData.MOVE_TYPE_NULL;
        _path = null;
    }

    public int MoveType { get { return _move_type; } }

    public bool IsMoving { get { return _move_type != ObjData.MOVE_TYPE_NULL; } }

    public float NowSpeed
    {
        get
        {
            if (_move_type == ObjData.MOVE_TYPE_NULL)
                return 0f;
            return CurSpeed();
        }
    }

    private float CurSpeed()
    {
        float speed = _speed;
        if (_change_speed > 0 && TimeUtils.GetGameTimeMs() < _change_speed_expire)
            speed = _change_speed;
        return speed * SpeedRate;
    }

    public bool IsChangeSpeed()
    {
        return _change_speed > 0 && TimeUtils.GetGameTimeMs() < _change_speed_expire;
    }

    public void ChangeSpeed(ObjSpeedData data, bool is_client)
    {
        Update();
        if (data.speed > 0)
            _speed = data.speed;
        _change_speed = data.su_speed;
        _change_speed_expire = data.su_expire;
        RestartSegment();
    }

    public void ResetSpeed()
    {
        Update();
        _change_speed = 0;
        _change_speed_expire = 0;
        SpeedRate = 1f;
        RestartSegment();
    }

    public void SetPosition(float x, float y)
    {
        _x = x;
        _y = y;
        RestartSegment();
    }

    public void SetDir(float dir)
    {
        _dir = dir;
    }

    public Vector3 GetPos()
    {
        return new Vector3(_x, 0f, _y);
    }

    public void GetPosition(out float x, out float y, out float dir)
    {
        x = _x;
        y = _y;
        dir = _dir;
    }

    /// <summary>
    /// 按当前路线推算 time_offset 毫秒后的位置
    /// </summary>
    public void GetFuturePosition(long time_offset, out float x, out float y)
    {
        float dir;
        int cur_seg;
        Walk(_seg, _seg_start_x, _seg_start_y, TimeUtils.GetGameTimeMs() - _seg_start_time + time_offset, out x, out y, out dir, out cur_seg);
    }

    public void ResumeMove(ObjWaysData ways)
    {
        if (ways == null || ways.pos_arr == null || ways.pos_arr.Length < 4)
            return;
        StartPath(ways.move_type == ObjData.MOVE_TYPE_NULL ? MOVETYPE.MOVETYPE_RUN : ways.move_type, ways.pos_arr, _speed, 0);
    }

    public void StartMoveByServer(ObjMoveData data)
    {
        if (data.pos_arr == null || data.pos_arr.Length < 4)
        {
            Terminate();
            return;
        }
        StartPath(data.move_type, data.pos_arr, _speed, s_net_delay);
    }

    public void StopMoveByServer(float x, float y)
    {
        Terminate();
        _x = x;
        _y = y;
    }

    public void StartMoveByClient(int move_type, float[] path, float speed)
    {
        _speed = speed;
        StartPath(move_type, path, speed, 0);
    }

    public void StopMoveByClient()
    {
        Update();
        Terminate();
    }

    /// <summary>
    /// 冲刺：沿 path 快速移动
    /// </summary>
    public void Chongci(int move_type, float[] path)
    {
        StartPath(move_type, path, _speed, 0);
    }

    /// <summary>
    /// 本地直接走向目标点
    /// </summary>
    public void NaviLocalTarget(float x, float y)
    {
        StartPath(MOVETYPE.MOVETYPE_RUN, new float[] { _x, _y, x, y }, _speed, 0);
    }

    public void Terminate()
    {
        _move_type = ObjData.MOVE_TYPE_NULL;
        _path = null;
    }

    public void Update()
    {
        if (_move_type == ObjData.MOVE_TYPE_NULL || _path == null)
            return;
        float x, y, dir;
        bool end = Walk(_seg, _seg_start_x, _seg_start_y, TimeUtils.GetGameTimeMs() - _seg_start_time, out x, out y, out dir, out _cur_seg);
        _x = x;
        _y = y;
        _dir = dir;
        if (end)
            Terminate();
    }

    private void StartPath(int move_type, float[] path, float speed, long delay)
    {
        if (path == null || path.Length < 4)
            return;
        if (speed > 0)
            _speed = speed;
        _path = path;
        _move_type = move_type == ObjData.MOVE_TYPE_NULL ? MOVETYPE.MOVETYPE_RUN : move_type;
        _seg = 0;
        _cur_seg = 0;
        _seg_start_x = path[0];
        _seg_start_y = path[1];
        _seg_start_time = TimeUtils.GetGameTimeMs() - delay;
        Update();
    }

    // 变速或改位置后，从当前位置重新计时
    private void RestartSegment()
    {
        _seg = _cur_seg;
        _seg_start_x = _x;
        _seg_start_y = _y;
        _seg_start_time = TimeUtils.GetGameTimeMs();
    }

    // 从第 seg 个路点的线段、起点 (sx, sy) 出发走 elapsed 毫秒，返回是否走完
    private bool Walk(int seg, float sx, float sy, long elapsed, out float x, out float y, out float dir, out int cur_seg)
    {
        x = _x;
        y = _y;
        dir = _dir;
        cur_seg = seg;
        if (_path == null)
            return true;
        float dist = CurSpeed() * elapsed;
        long boost_ms = _change_speed_expire - _seg_start_time;
        if (_change_speed > 0 && boost_ms > 0 && boost_ms < elapsed)
            dist = (_change_speed * boost_ms + _speed * (elapsed - boost_ms)) * SpeedRate;
        int point_count = _path.Length / 2;
        for (int i = seg + 1; i < point_count; i++)
        {
            float tx = _path[i * 2];
            float ty = _path[i * 2 + 1];
            float dx = tx - sx;
            float dy = ty - sy;
            float len = Mathf.Sqrt(dx * dx + dy * dy);
            if (len > 0.0001f)
                dir = Mathf.Atan2(dx, dy) * Mathf.Rad2Deg;
            cur_seg = i - 1;
            if (dist < len)
            {
                x = sx + dx * dist / len;
                y = sy + dy * dist / len;
                return false;
            }
            dist -= len;
            sx = tx;
            sy = ty;
        }
        x = sx;
        y = sy;
        return true;
    }
}
