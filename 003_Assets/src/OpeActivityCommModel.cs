/*
 * Caches client-side operations-activity state in public collections and fields: menu lists,
 * activity and item configuration, the player's progress and join counts, server-wide join limits,
 * the voucher and consume leaderboards with their progress totals, and an activity language pack.
 * Each cache has a private timestamp field; only the base-data timestamps are exposed, through
 * read-only properties. Every collection is created at construction, so readers can iterate or
 * look up before any data has been stored. Declared events let listeners learn when a cache
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using PackOpeActivity;
using entity;

partial class OpeActivityCommModel : Model
{
    #region Data
    /// <summary>
    /// Ordered menu entries, kept as a list rather than a map so that entry order is preserved.
    /// </summary>
    public List<OpeActivityMenu> ope_act_menus = new List<OpeActivityMenu>();
    public Dictionary<int, entity.OpeActivityItem> ope_act_item_bases_dic = new Dictionary<int, entity.OpeActivityItem>();
    public Dictionary<int, entity.OpeActivity> ope_act_bases_dic = new Dictionary<int, entity.OpeActivity>();
    public Dictionary<int, PackOpeActivity.ChOpeActivityItem> ch_act_items_dic = new Dictionary<int, PackOpeActivity.ChOpeActivityItem>();
    public Dictionary<int, int> en_join_times_dic = new Dictionary<int, int>();
    public Dictionary<int, FullServActTimes> full_serv_joined_times_dic = new Dictionary<int, FullServActTimes>();
    /// <summary>
    /// The voucher leaderboard is held twice, as a map keyed by a long and as a list; they are
    /// separate collections, so any update must change both to keep them in step.
    /// </summary>
    public Dictionary<long, VoucherTopMember> voucher_toplist_dic = new Dictionary<long, VoucherTopMember>();
    public List<VoucherTopMember> voucher_toplist_list = new List<VoucherTopMember>();
    public int vtop_my_total_vgold;

    /// <summary>
    /// Same dual map-and-list layout as the voucher leaderboard, with the same need to update both
    /// together.
    /// </summary>
    public Dictionary<long, ConsumeTopMember> consume_toplist_dic = new Dictionary<long, ConsumeTopMember>();
    public List<ConsumeTopMember> consume_toplist_list = new List<ConsumeTopMember>();
    public int consume_toplist_max_rank;
    public int ctop_my_total_cgold;
    public int ctop_up_interval;

    public Dictionary<int, ChOpeActVoucherTotal> voucher_process_dic = new Dictionary<int, ChOpeActVoucherTotal>();
    public Dictionary<int, ChOpeActConsumeTotal> consume_process_dic = new Dictionary<int, ChOpeActConsumeTotal>();

    /// <summary>
    /// Read-only view of the private stamp; NoInlining makes the getter stay a real method call
    /// instead of being inlined by the JIT.
    /// </summary>
    public int ope_act_base_data_uptime                                     // 缓存时间戳
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return _ope_act_base_data_uptime;
        }
    }
    /// <summary>
    /// Stored as a long, unlike the int cache stamps, so it cannot be assigned to them without a
    /// cast.
    /// </summary>
    public long ope_act_base_data_reqtime                                     // 服务器超时时间戳
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return _ope_act_base_data_reqtime;
        }
    }

    public Dictionary<int, int> call_player_vips_dic = new Dictionary<int, int>();
    /// <summary>
    /// Each key maps to a list of reward groups, so one entry can hold several groups.
    /// </summary>
    public Dictionary<int, List<OpeActRandRewardGroup>> rand_reward_equips_dic = new Dictionary<int, List<OpeActRandRewardGroup>>();

    /// <summary>
    /// An untyped Hashtable, so values read from it must be cast, and a missing key returns null
    /// rather than throwing.
    /// </summary>
    public Hashtable _lang_pack = new Hashtable();
    public List<int> eday7_ope_act_ids = new List<int>();
    public List<int> maizeng_equip_ids = new List<int>();
    public Dictionary<int, entity.OpeActivityItem> xianshi_gift_actitems = new Dictionary<int, entity.OpeActivityItem>();

    public Dictionary<int, int> inact_reach_infos_dic = new Dictionary<int, int>();
    public Dictionary<int, int> inact_reach_uptimes_dic = new Dictionary<int, int>();                   // 活动里各个达成度服务器上次点亮时间
    /// <summary>
    /// Keyed by the TopMenuType2 enum, mapping a menu type to a single item id; the next map allows
    /// several activity ids per menu type.
    /// </summary>
    public Dictionary<TopMenuType2, int> menu_type2act_item_id_dic = new Dictionary<TopMenuType2, int>();
    public Dictionary<TopMenuType2, List<int>> limitgiftMenutyp2ActDic = new Dictionary<TopMenuType2, List<int>>();     // 限时礼包: 菜单类型对应活动id

    // 封榜期禁用请求接口、显示上次排名数据
    public int vtop_ope_act_id;                                         // 充值豪杰榜 - 所属活动id
    // 封榜期禁用请求接口、显示上次排名数据
    public int ctop_ope_act_id;                                         // 消费豪杰榜 - 所属活动id
    #endregion

    private int _ope_act_menus_uptime;                                   // 活动菜单列表缓存时间戳
    private int _ope_act_base_data_uptime;                                     // 活动配置缓存时间戳
    private long _ope_act_base_data_reqtime;                                     // 活动配置超时时间戳
    private int _ch_act_items_uptime;                                   // 玩家活动进度缓存时间戳
    private int _en_join_times_uptime;						            // 玩家累计参与次数缓存时间戳
    private int _full_serv_joined_times_uptime;						    // 全服参与活动上限缓存时间戳
    private int _voucher_toplist_uptime;                                // 充值豪杰榜缓存时间戳
    private int _consume_toplist_uptime;                                // 消费豪杰榜缓存时间戳
    private int _voucher_process_uptime;                                // 充值达标数据缓存时间戳
    private int _consume_process_uptime;                                // 消费达标数据缓存时间戳
    private int _lang_pack_uptime;                                      // 活动语言包缓存时间戳
    private int _ch_reach_ope_acts_uptime;                              // 开服活动达成度缓存时间戳
    public Dictionary<int, int> clicked_act_link_dic = new Dictionary<int, int>();                     // 点击过的活动页签链接
    /// <summary>
    /// Unlike most caches here, this holds protocol ChReachOpeActItem objects rather than entity
    /// types.
    /// </summary>
    public List<PackOpeActivity.ChReachOpeActItem> expire_actitem_rewards = new List<PackOpeActivity.ChReachOpeActItem>();               // 过期要领取的开服活动

    #region Events
    /// <summary>
    /// These events take no arguments, so subscribers must read the fields above after being
    /// notified.
    /// </summary>
    public event Action OpeActivityBaseGetEvent;
    public event Action OpeActPublishFinishEvent;
    public event Action ChOpeActivityUpEvent;
    public event Action FullServJoinTimesUpEvent;
    public event Action OpeActMenusUpEvent;
    public event Action VoucherToplistUpEvent;
    public event Action VTopMyTotalVGoldUpEvent;
    public event Action OpeActLangPackUpEvent;
    /// <summary>
    /// Unlike the parameterless events above, these pass the affected entity.OpeActivity to each
    /// handler.
    /// </summary>
    public event Action<entity.OpeActivity> HasNewUpdateNotceEvent;
    public event Action<entity.OpeActivity> HasNewVoucherBuyEvent;

    public event Action<entity.OpeActivity> HasNewVTopEvent;
    #endregion
}
