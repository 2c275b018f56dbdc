/*
 * Sends client requests for equipment-bar upgrades: strengthen, refine, avatar and HWZJ upgrades,
 * FuMo and PK strengthen/breakthrough. It also turns the matching server replies into C# events.
 * OnAppInit must run first, because it registers each reply opcode with OpcodeMap together with
 * the handler and the message type to build. Most handlers cast the reply, return early when
 * nobody is subscribed, and pass one field or the whole message to their event. Two kinds of state
 * are shared between sending and receiving. SendEquipBarStrong snapshots the slot's level in
 * orderby2old_level, and the avatar and HWZJ send calls store a flag that the reply handlers later
 * read to pick which tip to show.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using entity;
using PackChItemBar;

/// <summary>
/// Derives from Model, so OnAppInit and OnRestart are its lifecycle hooks; callers subscribe to the
/// public events below to learn of server replies.
/// </summary>
class EquipStrongModel : Model
{
    public EquipStrongControl control;

    /// <summary>
    /// 单个条强化
    /// </summary>
    public event Action<int> OnEquipBarStrong;

    /// <summary>
    /// 批量强化操作
    /// </summary>
    public event Action<PackChItemBar.M2C_CHITEM_BAR_STRONG_BATCH> OnEquipBarStrongBatch;

    /// <summary>
    /// 精炼
    /// </summary>
    public event Action<int> OnEquipBarJinglian;

    /// <summary>
    /// Arguments are the reply's order_by2fc table, the error id (0 when the server left it out)
    /// and the fight capacity.
    /// </summary>
    public event Action<Hashtable, int, int> OnGetEquipBarStrongAll;
    /// <summary>
    /// Raised with no arguments, after the avatar upgrade tip has been shown.
    /// </summary>
    public event Action RecvAvatarUpgradeEvent;

    /// <summary>
    /// Carries the equip_sort_id echoed in the HWZJ upgrade reply.
    /// </summary>
    public event Action<int> RecvHWZJUpgradeEvent;


    /// <summary>
    /// Maps a bar slot (order_by) to the strengthen level it had when the latest strengthen request
    /// for that slot was sent. Each request overwrites the slot's entry, and only OnRestart empties
    /// the map.
    /// </summary>
    public Dictionary<int, int> orderby2old_level = new Dictionary<int, int>();

    /// <summary>
    /// Receives the reply's is_suc flag.
    /// </summary>
    public event Action<bool> OnEquipFuMoUpdate;
    public event Action OnEquipFuMoSure;
    public event Action OnEquipPkUpdate;
    public event Action OnEquipPkTupo;

    /// <summary>
    /// Each registration pairs a server opcode with its handler and the message class OpcodeMap
    /// should produce for it; replies for opcodes not listed here never reach this model.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHITEM_BAR_STRONG,
            RecvEquipBarStrong, typeof(M2C_CHITEM_BAR_STRONG));

        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHITEM_BAR_JINGLIAN,
            RecvEquipBarJinglian, typeof(M2C_CHITEM_BAR_JINGLIAN));

        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHITEM_BAR_STRONG_ALL,
            RecvItemStrongAll, typeof(M2C_CHITEM_BAR_STRONG_ALL));

        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHITEM_BAR_AVATAR_UPGRADE,
            RecvAvatarUpgrade, typeof(M2C_CHITEM_BAR_AVATAR_UPGRADE));

        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHITEM_BAR_AVATAR_ADD_PROBA,
            RecvAvatarUpgradeAddProba, typeof(M2C_CHITEM_BAR_AVATAR_ADD_PROBA));

        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHITEM_BAR_HWZJ_UPGRADE,
            RecvHWZJUpgrade, typeof(M2C_CHITEM_BAR_HWZJ_UPGRADE));

        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHITEM_BAR_HWZJ_ADD_PROBA,
            RecvHWZJUpgradeAddProba, typeof(M2C_CHITEM_BAR_HWZJ_ADD_PROBA));

        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHITEM_BAR_FUMO,
            RecvFuMo, typeof(M2C_CHITEM_BAR_FUMO));

        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHITEM_BAR_FUMO_CONFIRM,
            RecvFuMoSure, typeof(M2C_CHITEM_BAR_FUMO_CONFIRM));

        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHITEM_BAR_PK_EQUIP_STRONG,
            RecvPKStrong, typeof(M2C_CHITEM_BAR_PK_EQUIP_STRONG));

        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHITEM_BAR_PK_EQUIP_TUPO,
            RecvPkTupo, typeof(M2C_CHITEM_BAR_PK_EQUIP_TUPO));

        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHITEM_BAR_STRONG_BATCH, RecvEquipBarStrongBatch,
            typeof(M2C_CHITEM_BAR_STRONG_BATCH));
    }

    /// <summary>
    /// Drops the level snapshots so values from before a restart are not compared against new data.
    /// </summary>
    public override void OnRestart()
    {
        orderby2old_level.Clear();
    }

    /// <summary>
    /// Passes the reply's baoji_multi value, cast to int, to subscribers.
    /// </summary>
    void RecvEquipBarStrong(object obj)
    {
        M2C_CHITEM_BAR_STRONG msg = obj as M2C_CHITEM_BAR_STRONG;
        // The null check is needed because invoking an event that has no subscribers throws
        // NullReferenceException.
        if (OnEquipBarStrong == null) return;
        OnEquipBarStrong((int)msg.baoji_multi);
    }

    /// <summary>
    /// Forwards the whole batch reply unchanged, so subscribers read its fields themselves.
    /// </summary>
    void RecvEquipBarStrongBatch(object obj)
    {
        M2C_CHITEM_BAR_STRONG_BATCH msg = obj as M2C_CHITEM_BAR_STRONG_BATCH;
        if (OnEquipBarStrongBatch == null) return;
        OnEquipBarStrongBatch(msg);
    }

    /// <summary>
    /// Reports which slot was refined by passing the reply's order_by.
    /// </summary>
    void RecvEquipBarJinglian(object obj)
    {
        M2C_CHITEM_BAR_JINGLIAN msg = obj as M2C_CHITEM_BAR_JINGLIAN;
        if (OnEquipBarJinglian == null) return;
        OnEquipBarJinglian((int)msg.order_by);
    }

    void RecvItemStrongAll(object obj)
    {
        M2C_CHITEM_BAR_STRONG_ALL msg = obj as M2C_CHITEM_BAR_STRONG_ALL;
        Hashtable order_by2fc = msg.order_by2fc;
        if (OnGetEquipBarStrongAll == null) return;
        // err_id is nullable, so a reply without it is reported as error 0; a reply with err_id 7
        // passes 7.
        OnGetEquipBarStrongAll(order_by2fc, (int)(msg.err_id ?? 0), (int)msg.fight_capacity);
    }

    /// <summary>
    /// Picks one of three tips. A failed upgrade shows the probability tip filled with add_proba. A
    /// success shows the carving-success tip when shizhuang_rongheflag is false, or the third text
    /// when it is true. The flag holds whatever the latest SendAvatarUpgrade call stored.
    /// </summary>
    void RecvAvatarUpgrade(object obj)
    {
        M2C_CHITEM_BAR_AVATAR_UPGRADE msg = obj as M2C_CHITEM_BAR_AVATAR_UPGRADE;

        if (!msg.is_success)
            BaseMM.notice.ShowTip(Lang.GetString("LINGER_SUCCESSFUL_RECOVERY_PROBABILITY_PERCENT", msg.add_proba),
                false, false);
        else if (!shizhuang_rongheflag)
            BaseMM.notice.ShowTip(Lang.GetString("ANCESTRAL_HALL_CARVING_SUCCESS"), false, false);
        else
            BaseMM.notice.ShowTip(Lang.GetString("HUSHEN_ASWELL_UPGRADE_FAIL"), false, false);

        if (RecvAvatarUpgradeEvent == null) return;
        RecvAvatarUpgradeEvent();
    }

    void RecvAvatarUpgradeAddProba(object obj)
    {
    }

    /// <summary>
    /// Uses the same three-way tip choice as RecvAvatarUpgrade, but reads hwzj_rongheflag, which
    /// SendHWZJUpgrade sets.
    /// </summary>
    void RecvHWZJUpgrade(object obj)
    {
        M2C_CHITEM_BAR_HWZJ_UPGRADE msg = obj as M2C_CHITEM_BAR_HWZJ_UPGRADE;

        if (!msg.is_success)
            BaseMM.notice.ShowTip(Lang.GetString("LINGER_SUCCESSFUL_RECOVERY_PROBABILITY_PERCENT", msg.add_proba),
                false, false);
        else if (!hwzj_rongheflag)
            BaseMM.notice.ShowTip(Lang.GetString("ANCESTRAL_HALL_CARVING_SUCCESS"), false, false);
        else
            BaseMM.notice.ShowTip(Lang.GetString("HUSHEN_ASWELL_UPGRADE_FAIL"), false, false);

        if (RecvHWZJUpgradeEvent == null) return;
        RecvHWZJUpgradeEvent((int)msg.equip_sort_id);
    }

    void RecvHWZJUpgradeAddProba(object obj)
    {

    }
    //------------------------------------------------------------------------------------
    // 发送强化
    //------------------------------------------------------------------------------------
    public void SendEquipBarStrong(int order_by, bool is_batch, bool is_strong_all = false)
    {
        // Records the slot's current level before the request goes out; chItemStrongDic must
        // contain order_by, or the indexer throws KeyNotFoundException and nothing is sent.
        if(!orderby2old_level.ContainsKey(order_by))
            orderby2old_level.Add(order_by, PluginMM.equipBarControl.model.chItemStrongDic[order_by].level);
        else
            orderby2old_level[order_by] = PluginMM.equipBarControl.model.chItemStrongDic[order_by].level;

        C2M_CHITEM_BAR_STRONG msg = new C2M_CHITEM_BAR_STRONG();
        // The cast keeps only the low 8 bits in an unchecked context, so order_by 256 would be
        // sent as 0.
        msg.order_by = (byte)order_by;
        msg.item_type = 1;// 装备类型
        msg.is_batch = is_batch;
        msg.is_all_strong = is_strong_all;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_BAR_STRONG, msg);
    }
    //------------------------------------------------------------------
    // 获取强化需要的最大游戏币
    //-------------------------------------------------------------------
    public int GetNeedSilverMax(out int order_by)
    {
        Dictionary<int, entity.ChItemBar> chItemBarDic = PluginMM.equipBarControl.model.chItemBarDic;

        Dictionary<int, entity.ChItemStrong> chItemStrongDic = PluginMM.equipBarControl.model.chItemStrongDic;

        int needMax = 0;

        order_by = 0;

        foreach (int orderby in chItemBarDic.Keys)
        {
            int needSilver = 0;

            entity.ChItemBar chItemBar = chItemBarDic[orderby];

            if (chItemBar.equip_id <= 0 || chItemBar.ch_equip_id <= 0)
            {
                continue;
            }

            // Every equipped slot must also have an entry in chItemStrongDic, or the lookup
            // throws.
            entity.ChItemStrong chItemStrong = chItemStrongDic[orderby];

            needSilver = EquipUtils.GetZhBeiStrongNeedSilver(chItemBar.equip_id, chItemStrong.level);

            // The strict comparison means a tie keeps the slot found first, and a cost of 0 never
            // replaces the initial 0.
            if (needSilver <= needMax)
            {
                continue;
            }

            needMax = needSilver;

            order_by = orderby;
        }

        return needMax;
    }

    //------------------------------------------------------------------------------------
    // 装备条装备 没条件自动吸收并强化
    //------------------------------------------------------------------------------------
    public void SendDragonEquipBarStrong(int order_by, int bartype, List<int> eatitems)
    {
        // Sends the list of items to absorb as given; order_by and bartype are both cast to byte.
        C2M_CHITEM_BAR_STRONG_DRAGON msg = new C2M_CHITEM_BAR_STRONG_DRAGON();
        msg.ch_equip_ids = eatitems;
        msg.order_by = (byte) order_by;
        msg.item_type = (byte) bartype; // 装备类型
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_BAR_STRONG_DRAGON, msg);
    }

    //------------------------------------------------------------------------------------
    // 装备条精练
    //------------------------------------------------------------------------------------
    public void SendJinglian(int order_by, List<int> cailiao_chedis = null)
    {
        C2M_CHITEM_BAR_JINGLIAN msg = new C2M_CHITEM_BAR_JINGLIAN();
        msg.order_by = (byte) order_by;
        msg.cailiao_ch_equip_ids = cailiao_chedis;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_BAR_JINGLIAN, msg);
    }

    //------------------------------------------------------------------------------------
    //装备上制作
    //------------------------------------------------------------------------------------

    private bool shizhuang_rongheflag = false;
    /// <summary>
    /// Sends the material's character-equip id and equip id; rongheflag is not part of the message
    /// and only affects the tip shown on reply.
    /// </summary>
    public void SendAvatarUpgrade(int cl_ch_equip_id, int cl_equip_id, bool rongheflag = false)
    {
        C2M_CHITEM_BAR_AVATAR_UPGRADE msg = new C2M_CHITEM_BAR_AVATAR_UPGRADE();
        msg.cailiao_ch_equip_id = cl_ch_equip_id;
        msg.cailiao_equip_id = cl_equip_id;
        shizhuang_rongheflag = rongheflag;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_BAR_AVATAR_UPGRADE, msg);     
    }

    /// <summary>
    /// Sends the luck item id and how many of it to use.
    /// </summary>
    public void SendAvatarUpgradeAddProba(int luck_equip_id, int luck_equip_num)
    {
        C2M_CHITEM_BAR_AVATAR_ADD_PROBA msg = new C2M_CHITEM_BAR_AVATAR_ADD_PROBA();
        msg.luck_equip_id = luck_equip_id;
        msg.luck_equip_num = luck_equip_num;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_BAR_AVATAR_ADD_PROBA, msg);
    }

    //------------------------------------------------------------------------------------
    //装备刻印
    //------------------------------------------------------------------------------------

    private bool hwzj_rongheflag = false;
    /// <summary>
    /// Like SendAvatarUpgrade, but also names the target by equip_sort_id, which the reply echoes
    /// back to RecvHWZJUpgradeEvent.
    /// </summary>
    public void SendHWZJUpgrade(int equip_sort_id, int cl_ch_equip_id, int cl_equip_id, bool rongheflag = false)
    {
        C2M_CHITEM_BAR_HWZJ_UPGRADE msg = new C2M_CHITEM_BAR_HWZJ_UPGRADE();
        msg.equip_sort_id = equip_sort_id;
        msg.cailiao_ch_equip_id = cl_ch_equip_id;
        msg.cailiao_equip_id = cl_equip_id;
        hwzj_rongheflag = rongheflag;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_BAR_HWZJ_UPGRADE, msg);
    }

    /// <summary>
    /// Adds a luck item count to the HWZJ upgrade of the given equip_sort_id.
    /// </summary>
    public void SendHWZJUpgradeAddProba(int equip_sort_id, int luck_equip_id, int luck_equip_num)
    {
        C2M_CHITEM_BAR_HWZJ_ADD_PROBA msg = new C2M_CHITEM_BAR_HWZJ_ADD_PROBA();
        msg.equip_sort_id = equip_sort_id;
        msg.luck_equip_id = luck_equip_id;
        msg.luck_equip_num = luck_equip_num;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_BAR_HWZJ_ADD_PROBA, msg);
    }
    //------------------------------------------------------------------------------------
    //符魔
    //------------------------------------------------------------------------------------
    public void SendFuMo(int order_by, int fumo_pos, Hashtable upEquips, int fumo_equip)
    {
        C2M_CHITEM_BAR_FUMO msg = new C2M_CHITEM_BAR_FUMO();
        msg.order_by = order_by;
        msg.fumo_pos = fumo_pos;
        msg.zhufu_equips = upEquips;
        msg.equip_id = fumo_equip;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_BAR_FUMO, msg);
    }

    /// <summary>
    /// Passes only the reply's is_suc flag to subscribers.
    /// </summary>
    void RecvFuMo(object obj)
    {
        M2C_CHITEM_BAR_FUMO msg = obj as M2C_CHITEM_BAR_FUMO;

        if (OnEquipFuMoUpdate == null) return;
        OnEquipFuMoUpdate(msg.is_suc);
    }
    //------------------------------------------------------------------------------------
    //符魔确认
    //------------------------------------------------------------------------------------
    public void SendFuMoSure(int order_by, int fumo_pos, bool confirm)
    {
        C2M_CHITEM_BAR_FUMO_CONFIRM msg = new C2M_CHITEM_BAR_FUMO_CONFIRM();
        msg.order_by = order_by;
        msg.fumo_pos = fumo_pos;
        msg.is_confirm = confirm;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_BAR_FUMO_CONFIRM, msg);
    }

    /// <summary>
    /// Raises OnEquipFuMoSure with no arguments, so subscribers receive none of the reply's data.
    /// </summary>
    void RecvFuMoSure(object obj)
    {
        M2C_CHITEM_BAR_FUMO_CONFIRM msg = obj as M2C_CHITEM_BAR_FUMO_CONFIRM;
        if (OnEquipFuMoSure == null) return;
        OnEquipFuMoSure();
    }

    //------------------------------------------------------------------------------------
    // pk强化
    //------------------------------------------------------------------------------------
    public void SendPKStrong(int order_by, int bartype, List<int> eatitems)
    {
        C2M_CHITEM_BAR_PK_EQUIP_STRONG msg = new C2M_CHITEM_BAR_PK_EQUIP_STRONG();
        msg.ch_equip_ids = eatitems;
        msg.order_by = (byte) order_by;
        msg.item_type = (byte) bartype; // 装备类型
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_BAR_PK_EQUIP_STRONG, msg);
    }

    void RecvPKStrong(object obj)
    {
        M2C_CHITEM_BAR_PK_EQUIP_STRONG msg = obj as M2C_CHITEM_BAR_PK_EQUIP_STRONG;
    }

    //------------------------------------------------------------------------------------
    // pk突破
    //------------------------------------------------------------------------------------
    public void SendPKtupo(int order_by, int bartype)
    {
        C2M_CHITEM_BAR_PK_EQUIP_TUPO msg = new C2M_CHITEM_BAR_PK_EQUIP_TUPO();
        msg.order_by = (byte) order_by;
        msg.item_type = (byte) bartype;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_BAR_PK_EQUIP_TUPO, msg);
    }

    /// <summary>
    /// Raises OnEquipPkTupo with no arguments once the breakthrough reply arrives.
    /// </summary>
    void RecvPkTupo(object obj)
    {
        M2C_CHITEM_BAR_PK_EQUIP_TUPO msg = obj as M2C_CHITEM_BAR_PK_EQUIP_TUPO;

        if (OnEquipPkTupo == null) return;
        OnEquipPkTupo();
    }
}
