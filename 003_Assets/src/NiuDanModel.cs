/*
 * Caches the client's gashapon state and passes server replies on to listeners. OnAppInit
 * registers three packet handlers, and they must be in place before any reply arrives.
 * GetNiuDanInfo and NiuDan send requests; the replies come back through the callbacks, which store
 * the base info (raising EventUpdate) or the usage counts, or forward a draw result to
 * EventNiudanSucess. GetLeftRewardNumber combines the two cached packets into a remaining-reward
 * count.
 */
using Net;

using System;

// 扭蛋
internal class NiuDanModel : Model
{
    public NiuDanControl control;

    public event Action EventUpdate;

    private PackGashapon.B2C_GASHAPON_GET _base_info;
    private PackGashapon.B2C_GASHAPON_CNTS _count_info;

    public event Action<PackGashapon.M2C_GASHAPON_GASHAPON> EventNiudanSucess;

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(PackGashapon.B2C_GASHAPON_GET), ON_B2C_GASHAPON_GET);
        OpcodeMap.AddCallback(typeof(PackGashapon.B2C_GASHAPON_CNTS), ON_B2C_GASHAPON_CNTS);
        OpcodeMap.AddCallback(typeof(PackGashapon.M2C_GASHAPON_GASHAPON), ON_M2C_GASHAPON_GASHAPON);
    }

    /// <summary>
    /// 基础数据
    /// </summary>
    public PackGashapon.B2C_GASHAPON_GET BaseInfo 
    {
        get
        {
            return this._base_info;
        }
    }

    /// <summary>
    /// 使用次数数据
    /// </summary>
    public PackGashapon.B2C_GASHAPON_CNTS CountInfo 
    {
        get
        {
            return this._count_info;
        }
    }

    public void GetNiuDanInfo()
    {
        PackGashapon.C2B_GASHAPON_GET pack = new PackGashapon.C2B_GASHAPON_GET();
        // The request carries the update_time of the last base info received, or 0 before any has
        // arrived.
        pack.update_time = null == _base_info ? 0 : _base_info.update_time;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GASHAPON_GET, pack);
    }

    private void ON_B2C_GASHAPON_GET(object obj)
    {
        PackGashapon.B2C_GASHAPON_GET rec_pack = (PackGashapon.B2C_GASHAPON_GET)obj;
        this._base_info = rec_pack;
        // Only a base-info reply raises EventUpdate; a count reply updates the cache silently.
        if (null != EventUpdate)
            EventUpdate();
    }

    public void NiuDan(int times)
    {
        PackGashapon.C2M_GASHAPON_GASHAPON pack = new PackGashapon.C2M_GASHAPON_GASHAPON();
        pack.times = times;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GASHAPON_GASHAPON, pack);
    }

    /// <summary>
    /// 扭蛋
    /// </summary>
    /// <param name="obj"></param>
    private void ON_M2C_GASHAPON_GASHAPON(object obj)
    {
        PackGashapon.M2C_GASHAPON_GASHAPON rec_pack = (PackGashapon.M2C_GASHAPON_GASHAPON)obj;
        // With no subscriber the draw result is dropped, because it is not cached anywhere.
        var checknull = EventNiudanSucess == null;
        if (checknull)
            return;
        EventNiudanSucess(rec_pack);
    }

    /// <summary>
    /// 统计次数信息
    /// </summary>
    /// <param name="obj"></param>
    private void ON_B2C_GASHAPON_CNTS(object obj)
    {
        PackGashapon.B2C_GASHAPON_CNTS rec_pack = (PackGashapon.B2C_GASHAPON_CNTS)obj;
        _count_info = rec_pack;
    }

    /// <summary>
    /// Sums totel_times over the base equips, then subtracts each use_times. Example: totals 5 and
    /// 3 with uses 2 and 7 give 8 - 9 = -1, which clamps to 0. With no count info the raw total is
    /// returned unclamped, and with neither packet the result is 0.
    /// </summary>
    public int GetLeftRewardNumber()
    {
        int leftcnt = 0;
        if (null != BaseInfo)
        {
            foreach (PackGashapon.gashapon_equip g in BaseInfo.gashapons.equips)
            {
                leftcnt += g.totel_times;
            }
        }

        if(null != _count_info && _count_info.cnts != null)
        {
            foreach(var x in _count_info.cnts)
            {
                leftcnt -= x.use_times;
            }

            leftcnt = Math.Max(0, leftcnt);
        }

        return leftcnt;
    }
}
