/*
 * Handles the client side of jewel operations on equipment slots. Public Send methods build
 * request messages and pass them to the network, and the Recv handlers registered in OnAppInit
 * turn server replies into tips and events. Requests name a slot by order_by and a socket by
 * embed_pos, and both are narrowed to bytes. The bless configuration is the one shared state: it
 * gets defaults on init and restart, the server reply replaces it whole, and its uptime is sent
 * back when asking for a fresh copy. isEmbedByJewelEid reads slot data held by the equipment bar
 * model, not by this class.
 */
using System;

internal class EquipJewelModel : Model
{
    public EquipJewelControl control;//专业设备模块control
    /// <summary>
    /// Current bless configuration. OnAppInit fills it through InitJewelBlessConf, and each config
    /// reply from the server later swaps in a new object.
    /// </summary>
    public PackChItemBar.M2C_CHITEM_BAR_JEWEL_BLESS_CONF jewel_bless_conf;

    /// <summary>
    /// Open-hole listeners get the typed reply, clear and mixture listeners get the raw message
    /// object, and embed, bless and config listeners get no argument.
    /// </summary>
    public event Action<PackChItemBar.M2C_CHITEM_BAR_JEWEL_OPENHOLE> OnJewelOpenHole;
    public event System.Action OnJewelEmbed;
    public event Action<object> OnJewelClear;
    public event Action<object> OnJewelMixture;
    public event System.Action OnJewelBless;

    public event System.Action OnJewelBlessConfUp;

    public override void OnAppInit()
    {
        // Defaults are set before any handler is registered, so SendGetJewelBlessConf can read
        // uptime even before a config reply has arrived.
        InitJewelBlessConf();

        // Each registration pairs a server opcode with its handler and the message type of that
        // reply.
        OpcodeMap.AddCallback(
         OpCodes_S2C.M2C_CHITEM_BAR_JEWEL_OPENHOLE,
         RecvJewelOpenHole,
         typeof(PackChItemBar.M2C_CHITEM_BAR_JEWEL_OPENHOLE)
        );
        OpcodeMap.AddCallback(
         OpCodes_S2C.M2C_CHITEM_BAR_JEWEL_EMBED,
         RecvJewelEmbed,
         typeof(PackChItemBar.M2C_CHITEM_BAR_JEWEL_EMBED)
        );
        OpcodeMap.AddCallback(
         OpCodes_S2C.M2C_CHITEM_BAR_JEWEL_CLEAR,
         RecvJewelClear,
         typeof(PackChItemBar.M2C_CHITEM_BAR_JEWEL_CLEAR)
        );
        OpcodeMap.AddCallback(
         OpCodes_S2C.M2C_CHITEM_BAR_JEWEL_MIXTURE,
         RecvJewelMixture,
         typeof(PackChItemBar.M2C_CHITEM_BAR_JEWEL_MIXTURE)
        );
        OpcodeMap.AddCallback(
         OpCodes_S2C.M2C_CHITEM_BAR_JEWEL_BLESS,
         RecvJewelBless,
         typeof(PackChItemBar.M2C_CHITEM_BAR_JEWEL_BLESS)
        );
        OpcodeMap.AddCallback(
         OpCodes_S2C.M2C_CHITEM_BAR_JEWEL_BLESS_CONF,
         RecvGetJewelBlessConf,
         typeof(PackChItemBar.M2C_CHITEM_BAR_JEWEL_BLESS_CONF)
        );
        OpcodeMap.AddCallback(
         OpCodes_S2C.M2C_CHITEM_BAR_JEWEL_SPLIT,
         RecvGetJewelSplit,
         typeof(PackChItemBar.M2C_CHITEM_BAR_JEWEL_SPLIT)
        );
        // The transform reply uses the split handler, so both replies show the same tip and raise
        // no event.
        OpcodeMap.AddCallback(
         OpCodes_S2C.M2C_CHITEM_BAR_PACKAGEJEWEL_TRANSFORM,
         RecvGetJewelSplit,
         typeof(PackChItemBar.M2C_CHITEM_BAR_PACKAGEJEWEL_TRANSFORM)
        );
    }
    /// <summary>
    /// Builds a local config with uptime 0, max level 12, needed jewel level 6, and the level gap
    /// taken from entity.ChItemDefs.
    /// </summary>
    void InitJewelBlessConf()
    {
        jewel_bless_conf = new PackChItemBar.M2C_CHITEM_BAR_JEWEL_BLESS_CONF();
        jewel_bless_conf.uptime             = 0;
        jewel_bless_conf.max_level          = 12;
        jewel_bless_conf.need_jewel_lev     = 6;
        jewel_bless_conf.jewel_lev2max_less_lev = entity.ChItemDefs.jewel_lev2max_less_lev;
    }
    /// <summary>
    /// Runs on restart, so a config received in the previous session is dropped and the next
    /// request sends uptime 0 again.
    /// </summary>
    public override void OnRestart ()
    {
        InitJewelBlessConf ();
    }


    #region   ----------------------------------------------RECV

    //打孔
    void RecvJewelOpenHole(object obj)
    {
        var M2C_CHITEM_BAR_JEWEL_OPENHOLE = obj as PackChItemBar.M2C_CHITEM_BAR_JEWEL_OPENHOLE;

        // Only socket positions above 3, such as 4, show the tip; positions 0 to 3 just raise the
        // event.
        if (M2C_CHITEM_BAR_JEWEL_OPENHOLE.embed_pos > 3)
        {
            BaseMM.notice.ShowTip(Lang.GetString("EquipJewelModel.cs_58_46line"));
        }
        // The null check skips the call when nothing is subscribed; every handler below follows
        // the same pattern.
        if (OnJewelOpenHole != null)
        {
            OnJewelOpenHole(M2C_CHITEM_BAR_JEWEL_OPENHOLE);
        }
    }
    //镶嵌
    void RecvJewelEmbed(object obj)
    {
        if (OnJewelEmbed != null)
        {
            OnJewelEmbed();
        }
    }
    //卸下
    void RecvJewelClear(object obj)
    {
        if (OnJewelClear != null)
        {
            OnJewelClear(obj);
        }
    }
    //合成
    void RecvJewelMixture(object obj)
    {
        // The tip is shown before listeners run, whether or not any are subscribed.
        BaseMM.notice.ShowTip(Lang.GetString("EquipJewelModel.cs_79_38line"));
        if (OnJewelMixture != null)
        {
            OnJewelMixture(obj);
        }
    }
    //祝福
    void RecvJewelBless(object obj)
    {
        BaseMM.notice.ShowTip(Lang.GetString("EquipJewelModel.cs_84_37line"));
        if (OnJewelBless != null)
        {
            OnJewelBless();
        }
    }
    //祝福配置读取
    void RecvGetJewelBlessConf(object obj)
    {
        // The reply replaces the whole object instead of merging fields, so every default set in
        // InitJewelBlessConf is overwritten.
        jewel_bless_conf = obj as PackChItemBar.M2C_CHITEM_BAR_JEWEL_BLESS_CONF;
        if (OnJewelBlessConfUp != null)
        {
            OnJewelBlessConfUp();
        }
    }
    //升阶
    void RecvJewelUpShengShi(object obj)
    {
    }
    //拆分宝石
    void RecvGetJewelSplit(object obj)
    {
       BaseMM.notice.ShowTip(Lang.GetString("EquipJewelModel.cs_122_46line"));
    }

    #endregion

    #region   ----------------------------------------------SEND

    //打孔
    public void SendOpenHole(int order_by, int open_hole_pos)
    {
        var C2M_CHITEM_BAR_JEWEL_OPENHOLE = new PackChItemBar.C2M_CHITEM_BAR_JEWEL_OPENHOLE();
        // item_type is fixed at 1 here, in embed, in clear and in SendJewelUpgrade, but it is left
        // unset in SendJewelMixture and the later requests.
        C2M_CHITEM_BAR_JEWEL_OPENHOLE.item_type = 1;
        // Slot index and socket position are cast to byte; in an unchecked context 300 would
        // arrive as 44, so callers must keep them within 0 to 255.
        C2M_CHITEM_BAR_JEWEL_OPENHOLE.order_by = (byte)order_by;
        C2M_CHITEM_BAR_JEWEL_OPENHOLE.open_hole_pos = (byte)open_hole_pos;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_BAR_JEWEL_OPENHOLE, C2M_CHITEM_BAR_JEWEL_OPENHOLE);
    }
    //镶嵌
    public void SendJewelEmbed(int order_by, int embed_pos, int equip_id)
    {
        var C2M_CHITEM_BAR_JEWEL_EMBED = new PackChItemBar.C2M_CHITEM_BAR_JEWEL_EMBED();
        C2M_CHITEM_BAR_JEWEL_EMBED.item_type = 1;
        C2M_CHITEM_BAR_JEWEL_EMBED.order_by = (byte)order_by;
        C2M_CHITEM_BAR_JEWEL_EMBED.embed_pos = (byte)embed_pos;
        C2M_CHITEM_BAR_JEWEL_EMBED.equip_id = equip_id;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_BAR_JEWEL_EMBED, C2M_CHITEM_BAR_JEWEL_EMBED);
    }
    //卸下
    public void SendJewelClear(int order_by, int embed_pos)
    {
        var C2M_CHITEM_BAR_JEWEL_CLEAR = new PackChItemBar.C2M_CHITEM_BAR_JEWEL_CLEAR();
        C2M_CHITEM_BAR_JEWEL_CLEAR.item_type = 1;
        C2M_CHITEM_BAR_JEWEL_CLEAR.order_by = (byte)order_by;
        C2M_CHITEM_BAR_JEWEL_CLEAR.embed_pos = (byte)embed_pos;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_BAR_JEWEL_CLEAR, C2M_CHITEM_BAR_JEWEL_CLEAR);
    }
    //合成
    public void SendJewelMixture(int jewel_eid, int mixtrue_num, int upgraded_lev)
    {
        var C2M_CHITEM_BAR_JEWEL_MIXTURE = new PackChItemBar.C2M_CHITEM_BAR_JEWEL_MIXTURE();
        C2M_CHITEM_BAR_JEWEL_MIXTURE.jewel_eid = jewel_eid;
        // The count is sent as ushort and the target level as byte, so a count above 65535 or a
        // level above 255 loses its high bits.
        C2M_CHITEM_BAR_JEWEL_MIXTURE.mixtrue_num = (ushort)mixtrue_num;
        C2M_CHITEM_BAR_JEWEL_MIXTURE.upgraded_lev = (byte)upgraded_lev;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_BAR_JEWEL_MIXTURE, C2M_CHITEM_BAR_JEWEL_MIXTURE);
    }
    /// <summary>
    /// Reuses the mixture opcode for a jewel that sits in a socket. The count is fixed at 1 and the
    /// target level comes from the jewel's table entry, so a level 5 jewel asks for level 6.
    /// </summary>
    public void SendJewelUpgrade(int jewel_eid, int order_by, int embed_pos)
    {
        var equip = DB.EquipBaseMap[jewel_eid];
        // When the table gives null, only an error is logged with the three arguments and no
        // request is sent.
        if (equip == null)
        {
            Log.LogError(
                Lang.GetString("EquipJewelModel.cs_186_44line"), jewel_eid, order_by, embed_pos
            );
        }
        else
        {
            var C2M_CHITEM_BAR_JEWEL_MIXTURE = new PackChItemBar.C2M_CHITEM_BAR_JEWEL_MIXTURE();

            C2M_CHITEM_BAR_JEWEL_MIXTURE.jewel_eid = jewel_eid;
            C2M_CHITEM_BAR_JEWEL_MIXTURE.item_type = 1;
            C2M_CHITEM_BAR_JEWEL_MIXTURE.mixtrue_num = 1;
            C2M_CHITEM_BAR_JEWEL_MIXTURE.order_by = (byte)order_by;
            C2M_CHITEM_BAR_JEWEL_MIXTURE.embed_pos = (byte)embed_pos;
            C2M_CHITEM_BAR_JEWEL_MIXTURE.upgraded_lev = (byte)(equip.jewel_level + 1);

            PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_BAR_JEWEL_MIXTURE, C2M_CHITEM_BAR_JEWEL_MIXTURE);
        }
    }
    //宝石升阶
    public void SendJewelUpShengShi(int jewel_eid, int order_by, int embed_pos)
    {
        var C2M_CHITEM_BAR_JEWEL_UP_SHENGSHI = new PackChItemBar.C2M_CHITEM_BAR_JEWEL_UP_SHENGSHI();
        C2M_CHITEM_BAR_JEWEL_UP_SHENGSHI.jewel_eid = jewel_eid;
        C2M_CHITEM_BAR_JEWEL_UP_SHENGSHI.order_by = (byte)order_by;
        C2M_CHITEM_BAR_JEWEL_UP_SHENGSHI.embed_pos = (byte)embed_pos;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_BAR_JEWEL_UP_SHENGSHI, C2M_CHITEM_BAR_JEWEL_UP_SHENGSHI);
    }
    //是否已镶嵌
    public bool isEmbedByJewelEid(int jewel_eid)
    {
        // Scans every slot in the equipment bar's dictionary and returns true at the first
        // embedded id equal to jewel_eid. Slots whose id list is null are skipped, and an empty
        // dictionary or no match returns false.
        var chItemStrongDic = PluginMM.equipBarControl.model.chItemStrongDic;
        foreach (var order_by in chItemStrongDic.Keys)
        {
            var chItemStrong = chItemStrongDic[order_by];
            if(chItemStrong.embed_jewel_ids != null)
            {
                var embed_jewel_ids = chItemStrong.embed_jewel_ids;
                foreach (var embed_jewel_id in embed_jewel_ids)
                {
                    if (embed_jewel_id == jewel_eid)
                    {
                        return true;
                    }
                }

            }
        }
        return false;
    }
    public void SendJewelBless(int order_by, int embed_pos)
    {
        var C2M_CHITEM_BAR_JEWEL_BLESS = new PackChItemBar.C2M_CHITEM_BAR_JEWEL_BLESS();
        C2M_CHITEM_BAR_JEWEL_BLESS.order_by = (byte)order_by;
        C2M_CHITEM_BAR_JEWEL_BLESS.embed_pos = (byte)embed_pos;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_BAR_JEWEL_BLESS, C2M_CHITEM_BAR_JEWEL_BLESS);
    }

    /// <summary>
    /// Sends the uptime of the config held now, which stays 0 until a server reply replaces the
    /// defaults; the answer arrives in RecvGetJewelBlessConf.
    /// </summary>
    public void SendGetJewelBlessConf()
    {
        var C2M_CHITEM_BAR_JEWEL_BLESS_CONF = new PackChItemBar.C2M_CHITEM_BAR_JEWEL_BLESS_CONF();
        C2M_CHITEM_BAR_JEWEL_BLESS_CONF.uptime = jewel_bless_conf.uptime;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_BAR_JEWEL_BLESS_CONF, C2M_CHITEM_BAR_JEWEL_BLESS_CONF);
    }

    //拆分
    public void SendJewelSplit(int equip_id, int split_num)
    {
        var C2M_CHITEM_BAR_JEWEL_SPLIT = new PackChItemBar.C2M_CHITEM_BAR_JEWEL_SPLIT();
        C2M_CHITEM_BAR_JEWEL_SPLIT.equip_id     = equip_id;
        // split_num and the transform fields are sent as int with no narrowing, unlike the byte
        // fields of the socket requests.
        C2M_CHITEM_BAR_JEWEL_SPLIT.split_num = split_num;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_BAR_JEWEL_SPLIT, C2M_CHITEM_BAR_JEWEL_SPLIT);
    }
    //宝石的等级互换
    public void SendJewelExchange(int equip_id, int transform_num, int transform_type)
    {
        var C2M_CHITEM_BAR_PACKAGEJEWEL_TRANSFORM = new PackChItemBar.C2M_CHITEM_BAR_PACKAGEJEWEL_TRANSFORM();
        C2M_CHITEM_BAR_PACKAGEJEWEL_TRANSFORM.equip_id       = equip_id;
        C2M_CHITEM_BAR_PACKAGEJEWEL_TRANSFORM.transform_num  = transform_num;
        C2M_CHITEM_BAR_PACKAGEJEWEL_TRANSFORM.transform_type = transform_type;


        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_BAR_PACKAGEJEWEL_TRANSFORM, C2M_CHITEM_BAR_PACKAGEJEWEL_TRANSFORM);
    }
    #endregion

}
