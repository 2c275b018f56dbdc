/*
 * Keeps a client-side cache of fruit records keyed by fruit type, seeded with eight zeroed entries
 * and then overwritten by server messages. Handlers registered in OnAppInit replace whole records
 * by type, then raise an event so listeners can refresh. SendInject and SendUpLev only send
 * requests; the cache changes when the matching server reply arrives. GetSelFruits looks up the
 * tollgate model's selected types in this cache.
 */
using System;
using System.Collections.Generic;
using PackGuoShi;

public class DHHFruitModel : Model
{
    public DHHFruitControl control;

    //水果的等级分数
    public Dictionary<int, one_guoshi> dhh_fruit_dic = new Dictionary<int, one_guoshi>();

    //水果类型列表
    public List<int> dhh_fruit_types = new List<int>();

    public event Action DHHFruitUpdate;

    public event Action DHHFruitInjectOK;

    public event Action DHHFruitUpLevOK;

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_GUOSHI_INFO, new OpcodeMap.NetPackProbufCallback(this.RecvFruitsInfo), typeof(M2C_GUOSHI_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_GUOSHI_INJECT, new OpcodeMap.NetPackProbufCallback(this.RecvInjectOK), typeof(M2C_GUOSHI_INJECT));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_GUOSHI_UP_LEVEL, new OpcodeMap.NetPackProbufCallback(this.RecvUpLevOK), typeof(M2C_GUOSHI_UP_LEVEL));
        this.InitFruits();
    }

    //初始化水果数据
    private void InitFruits()
    {
        // Clearing first is required because Dictionary.Add throws on a duplicate key, so a second
        // InitFruits from OnRestart would fail without it.
        this.dhh_fruit_dic.Clear();
        this.dhh_fruit_types.Clear();
        int guoshi_type = 1;
        while (guoshi_type <= 8)
        {
            one_guoshi item = new one_guoshi();
            item.guoshi_type = guoshi_type;
            item.level = 0;
            item.score = 0;
            this.dhh_fruit_dic.Add(guoshi_type, item);
            this.dhh_fruit_types.Add(guoshi_type);
            guoshi_type++;
        }
    }

    public override void OnRestart()
    {
        this.InitFruits();
    }

    //收到水果数据
    private void RecvFruitsInfo(object obj)
    {
        M2C_GUOSHI_INFO m2c_guoshi_info = obj as M2C_GUOSHI_INFO;
        if (m2c_guoshi_info.guoshis != null)
        {
            using (List<one_guoshi>.Enumerator enumerator = m2c_guoshi_info.guoshis.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    one_guoshi current = enumerator.Current;
                    // Assigning through the indexer replaces an existing type, but also adds an
                    // unseen type without touching dhh_fruit_types.
                    this.dhh_fruit_dic[current.guoshi_type] = current;
                }
            }
        }
        // Raised even when guoshis is null, so listeners may refresh with unchanged data.
        if (this.DHHFruitUpdate != null)
        {
            this.DHHFruitUpdate();
        }
    }

    //发送水果注水
    public void SendInject(int guoshi_type, int blood_num)
    {
        C2M_GUOSHI_INJECT p = new C2M_GUOSHI_INJECT();
        p.guoshi_type = guoshi_type;
        p.blood_num = blood_num;
        // Nothing local changes here; dhh_fruit_dic is updated only when the reply reaches
        // RecvInjectOK.
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GUOSHI_INJECT, p);
    }

    private void RecvInjectOK(object obj)
    {
        M2C_GUOSHI_INJECT m2c_guoshi_inject = obj as M2C_GUOSHI_INJECT;
        // The server's record replaces the cached one whole, level and score included, rather than
        // being merged.
        this.dhh_fruit_dic[m2c_guoshi_inject.guoshi.guoshi_type] = m2c_guoshi_inject.guoshi;
        if (this.DHHFruitInjectOK != null)
        {
            this.DHHFruitInjectOK();
        }
    }

    //发送水果升级
    public void SendUpLev(int guoshi_type)
    {
        C2M_GUOSHI_UP_LEVEL p = new C2M_GUOSHI_UP_LEVEL();
        p.guoshi_type = guoshi_type;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GUOSHI_UP_LEVEL, p);
    }

    private void RecvUpLevOK(object obj)
    {
        M2C_GUOSHI_UP_LEVEL m2c_guoshi_up_level = obj as M2C_GUOSHI_UP_LEVEL;
        int guoshi_type = m2c_guoshi_up_level.guoshi.guoshi_type;
        this.dhh_fruit_dic[guoshi_type] = m2c_guoshi_up_level.guoshi;
        if (this.DHHFruitUpLevOK != null)
        {
            this.DHHFruitUpLevOK();
        }
    }

    //获取选中的水果列表
    public List<one_guoshi> GetSelFruits()
    {
        List<one_guoshi> list = new List<one_guoshi>();
        using (List<int>.Enumerator enumerator = PluginMM.dhh_tollgate.model.sel_fruit_types.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                int current = enumerator.Current;
                // The Dictionary indexer throws KeyNotFoundException for a selected type missing
                // from the cache; the result keeps selection order and repeats duplicates.
                list.Add(this.dhh_fruit_dic[current]);
            }
        }
        return list;
    }
}
