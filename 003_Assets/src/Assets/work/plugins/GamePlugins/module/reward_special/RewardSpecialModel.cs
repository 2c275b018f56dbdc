/*
 * Keeps the client-side copy of special reward state (reward entries grouped by sort id, per-sort
 * totals, magic pea data and month card info) and exchanges it with the server. OnAppInit ties
 * each server opcode to a Recv handler; the Send methods build request packets, and the replies
 * land in the handlers. The handlers rewrite the shared dictionaries and fields, then raise the
 * matching event so listeners can re-read them. The query methods isEnFetch, isEnBuy,
 * GetChRewardSpecial and isHasEnFetchReward read only that cached state and the
 * DB.RewardSpecialBaseMap config, so they reflect whatever the last packets delivered.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using entity;
using PackRewardSpecial;
using ChRewardSpecial = entity.ChRewardSpecial;

class  RewardSpecialModel:Model
{
    /// <summary>
    /// Outer key is the sort id, inner key is the reward id; callers get the live dictionaries, so
    /// they see later packet changes without re-fetching.
    /// </summary>
    public Dictionary<int, Dictionary<int, ChRewardSpecial>> RewardsDic{get{return _rewards_dic;}}
    private Dictionary<int, Dictionary<int, ChRewardSpecial>> _rewards_dic = new Dictionary<int, Dictionary<int, ChRewardSpecial>>();

    public Dictionary<int,int> sort2sum_gold_dic = new Dictionary<int,int>();//追踪排列对应的总返利金额

    /// <summary>
    /// Last server update stamp per sort id, echoed back in info requests; sorts with no stamp are
    /// sent as -1.
    /// </summary>
    private Dictionary<int,int> _rewards_last_uptime_dic = new Dictionary<int,int>();

    //魔豆 数据
    public MagicPeaData magic_pea_data;
    /// <summary>
    /// Becomes true only once a magic pea packet has arrived, and OnRestart resets it.
    /// </summary>
    public bool is_recv_magic_pea_data=false;

    public M2C_REWARD_SPECIAL_MONTH_CARD_INFO month_card_info;

    [MethodImpl(MethodImplOptions.NoInlining)]	
	public  override  void OnAppInit()
    {
        // The packet type passed with each opcode is the object type the handler later casts its
        // argument to.
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_REWARD_SPECIAL_INFO_GET, RecvGetRwardSpecialInfo,typeof(M2C_REWARD_SPECIAL_INFO_GET));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_REWARD_SPECIAL_INFO_UPDATE, RecvRwardSpecialUpdate,typeof(M2C_REWARD_SPECIAL_INFO_UPDATE));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_REWARD_SPECIAL_FETCH, RecvFetchReward,typeof(M2C_REWARD_SPECIAL_FETCH));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_REWARD_SPECIAL_BUY_FUND, RecvBuyFund,typeof(M2C_REWARD_SPECIAL_BUY_FUND));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_REWARD_SPECIAL_BUY_MONTH_CARD, RecvBuyMonthCard,typeof(M2C_REWARD_SPECIAL_BUY_MONTH_CARD));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_REWARD_SPECIAL_MAGIC_PEA,RecvMagicPeaInfo,typeof(M2C_REWARD_SPECIAL_MAGIC_PEA));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_REWARD_SPECIAL_MAGIC_PEA_FETCH,RecvMagicPeaFetched,typeof(M2C_REWARD_SPECIAL_MAGIC_PEA_FETCH));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_REWARD_SPECIAL_MONTH_CARD_INFO,RecvMonthCardInfo,typeof(M2C_REWARD_SPECIAL_MONTH_CARD_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_REWARD_SPECIAL_BUY_LIFELONG_CARD, RecvBuyLifelongCard, typeof(M2C_REWARD_SPECIAL_BUY_LIFELONG_CARD));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]	
	public  override  void  OnRestart(){
		_rewards_dic.Clear();
		_rewards_last_uptime_dic.Clear ();
        // A fresh instance rather than null, so readers after a restart see zeroed values instead
        // of the previous session's.
        magic_pea_data = new MagicPeaData();
        is_recv_magic_pea_data = false;
        month_card_info = null;
	}
	

	#region	====================  N E T W O R K  =======================
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendGetRewardSpecialInfo(int sort_id){
		// Wraps a single sort id so both overloads share one packet-building path.
		List<int> sort_ids = new List<int> ();
		sort_ids.Add (sort_id);
		SendGetRewardSpecialInfo (sort_ids);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendGetRewardSpecialInfo(List<int> sort_ids){
		C2M_REWARD_SPECIAL_INFO_GET packet = new C2M_REWARD_SPECIAL_INFO_GET();
		List<RewardSpecialParam> arr_param = new List<RewardSpecialParam> ();
		foreach (var sort_id in sort_ids) {
			RewardSpecialParam param = new RewardSpecialParam ();
			param.sort_id = sort_id;
			// A sort id seen before sends its stored stamp, e.g. 1234; one never received sends
			// -1.
			param.last_updated = _rewards_last_uptime_dic.ContainsKey (sort_id) ? _rewards_last_uptime_dic [sort_id] : -1;
			arr_param.Add (param);
		}
		packet.arr_param = arr_param;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_REWARD_SPECIAL_INFO_GET,packet);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]	
	private void RecvGetRwardSpecialInfo (object obj){
		M2C_REWARD_SPECIAL_INFO_GET packet = obj as M2C_REWARD_SPECIAL_INFO_GET;
		
		if(packet.arr_data!=null){
			foreach (RewardSpecialData info in packet.arr_data) {
				int sort_id = info.sort_id;
				List<PackRewardSpecial.ChRewardSpecial> ch_rewards = info.rewards;
				if (_rewards_dic.ContainsKey (sort_id))
					_rewards_dic [sort_id].Clear ();
				// A missing sum_gold is stored as 0.
				sort2sum_gold_dic[sort_id] = info.sum_gold??0;
				if (ch_rewards != null) {
					Dictionary<int, ChRewardSpecial> result = new Dictionary<int, ChRewardSpecial> ();
					foreach (PackRewardSpecial.ChRewardSpecial p in ch_rewards) {
						ChRewardSpecial ch_reward_special = new ChRewardSpecial ();
						ConvertUtils.CopyProbufFields (p, ch_reward_special);
						// Add rather than indexer, so two entries with the same id in one packet
						// would throw instead of overwriting.
						result.Add (ch_reward_special.id, ch_reward_special);
					}
					_rewards_dic [sort_id] = result;
				}
				// Stored even when no rewards came, so the next request for this sort carries the
				// new stamp.
				_rewards_last_uptime_dic [sort_id] = info.last_updated;
			}			
		}
		
		if (RewardUpdateEvent != null)
			RewardUpdateEvent ();
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]	
	private void RecvRwardSpecialUpdate (object obj){
		M2C_REWARD_SPECIAL_INFO_UPDATE packet = obj as M2C_REWARD_SPECIAL_INFO_UPDATE;
		
		int sort_id = packet.sort_id;
		List<PackRewardSpecial.ChRewardSpecial> rewards = packet.rewards;
		
		// A null reward list wipes the sort's entries entirely.
		if (packet.rewards == null) {
			_rewards_dic[sort_id]= new Dictionary<int, ChRewardSpecial>();
		} else {
			// Partial updates only merge into a sort already loaded by an info packet; for an
			// unknown sort id the entries are dropped, though the event still fires.
			if (_rewards_dic.ContainsKey (sort_id)) {
				Dictionary<int, ChRewardSpecial> dic = _rewards_dic [sort_id];
				foreach (var p in rewards) {
					ChRewardSpecial ch_rewards_special;
					if(!dic.ContainsKey(p.id))
						ch_rewards_special = new ChRewardSpecial();
					else
						ch_rewards_special = dic [p.id];
					ConvertUtils.CopyProbufFields(p,ch_rewards_special);
					dic [p.id] = ch_rewards_special;
				}
			}
		}
		
		if (RewardUpdateEvent != null)
			RewardUpdateEvent ();		
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendBuyFund () {
		C2M_REWARD_SPECIAL_BUY_FUND packet = new C2M_REWARD_SPECIAL_BUY_FUND();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_REWARD_SPECIAL_BUY_FUND,packet);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]	
	private void RecvBuyFund (object obj){
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendBuyMonthCard () {
		C2M_REWARD_SPECIAL_BUY_MONTH_CARD packet = new C2M_REWARD_SPECIAL_BUY_MONTH_CARD();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_REWARD_SPECIAL_BUY_MONTH_CARD,packet);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]	
	private void RecvBuyMonthCard (object obj){
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendBuyLifelongCard()
    {
        C2M_REWARD_SPECIAL_BUY_LIFELONG_CARD packet = new C2M_REWARD_SPECIAL_BUY_LIFELONG_CARD();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_REWARD_SPECIAL_BUY_LIFELONG_CARD, packet);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvBuyLifelongCard(object obj)
    {
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
	public void SendFetchReward (int reward_id) {
		C2M_REWARD_SPECIAL_FETCH packet = new C2M_REWARD_SPECIAL_FETCH();
		packet.reward_id = reward_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_REWARD_SPECIAL_FETCH,packet);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]	
	private void RecvFetchReward (object obj){
		M2C_REWARD_SPECIAL_FETCH packet = obj as M2C_REWARD_SPECIAL_FETCH;
		// Shows a tip and plays a UI sound for the fetch reply; the packet's contents are not
		// read.
		BaseMM.notice.ShowTip(Lang.GetString(""), false, false);
        SoundManager.PlayUISound(50024, false, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendFetchMagicPeaReward(int day)
    {
        C2M_REWARD_SPECIAL_MAGIC_PEA_FETCH packet = new C2M_REWARD_SPECIAL_MAGIC_PEA_FETCH();
        packet.day = day;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_REWARD_SPECIAL_MAGIC_PEA_FETCH, packet);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvMagicPeaFetched(object obj)
    {
        M2C_REWARD_SPECIAL_MAGIC_PEA_FETCH packet = obj as M2C_REWARD_SPECIAL_MAGIC_PEA_FETCH;
        // Only the fetched count and time change here; sum_gold and is_buy_mpea keep the values
        // from the last info packet.
        magic_pea_data.mpea_fetched_num = packet.mpea_fetched_num;
        magic_pea_data.mpea_fetched_time = packet.mpea_fetched_time;

        if(MagicPeaFetchedEvent!=null)
            MagicPeaFetchedEvent(packet.day,packet.get_gold);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvMagicPeaInfo(object obj)
    {
        M2C_REWARD_SPECIAL_MAGIC_PEA packet = obj as M2C_REWARD_SPECIAL_MAGIC_PEA;
        // A new instance replaces the old one, so code holding the previous MagicPeaData keeps
        // stale values.
        magic_pea_data = new MagicPeaData();
        magic_pea_data.sum_gold = packet.sum_gold ?? 0;
        magic_pea_data.mpea_fetched_num = packet.mpea_fetched_num ?? 0;
        magic_pea_data.mpea_fetched_time = packet.mpea_fetched_time ?? 0;
        // Only the value 1 counts as bought; any other value, null included, gives false.
        magic_pea_data.is_buy_mpea = packet.is_buyed_mpea == 1;

        is_recv_magic_pea_data = true;

        if (MagicPeaUpdateEvent != null)
            MagicPeaUpdateEvent();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvMonthCardInfo(object obj)
    {
        M2C_REWARD_SPECIAL_MONTH_CARD_INFO packet = obj as M2C_REWARD_SPECIAL_MONTH_CARD_INFO;
        // The packet object itself is kept; readers access its fields directly.
        month_card_info = packet;

        if (MonthCardUpdateEvent != null)
            MonthCardUpdateEvent();
    }
	#endregion
	
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool isEnFetch(int sort_id,int reward_id,ref ChRewardSpecial ch_reward_special){
		bool result = false;
		if(this.RewardsDic.ContainsKey(sort_id)){
			ch_reward_special = RewardsDic[sort_id].ContainsKey(reward_id) ? RewardsDic[sort_id][reward_id] : null;
			if(ch_reward_special != null){
				RewardSpecialBase rs_base = DB.RewardSpecialBaseMap[reward_id];
				// Reward ids below 100 are never fetchable here.
				if(reward_id >= 100){
					int parent_reward_id = rs_base.parent_reward_id;
					bool is_parent_ok = true;
					if(0 < parent_reward_id){
						Dictionary<int,ChRewardSpecial> dic = _rewards_dic[sort_id];
						// A reward with a parent is blocked until the parent entry exists in the
						// same sort with status 1.
						is_parent_ok = dic.ContainsKey(parent_reward_id) && dic[parent_reward_id].status == 1;
					}
					if(is_parent_ok && ch_reward_special.status != 0
					   && (rs_base.is_daily_reward != 0 || ch_reward_special.fetched_num < ch_reward_special.en_fetch_num)){
						// Any nonzero status other than 2 is fetchable at once; status 2 is
						// fetchable again only for a daily reward.
						if(ch_reward_special.status != 2){
							result = true;
						}else if(rs_base.is_daily_reward == 1
						         && ch_reward_special.period_expire * 1000L > TimeUtils.GetServerTimeMs()
						         && TimeUtils.isBeforeToday(ch_reward_special.fetched_time)){
							result = true;
						}
					}
				}
			}
		}
		return result;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool isEnFetch(int sort_id,int reward_id){
		ChRewardSpecial ch_reward_special = null;
		return isEnFetch (sort_id, reward_id, ref ch_reward_special);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool isEnBuy(int reward_id,ChRewardSpecial ch_reward_special=null){
		bool result = false;
		if(ch_reward_special==null)
			ch_reward_special = GetChRewardSpecial (reward_id);
		if(ch_reward_special.status == 0)
		{
			result = true;
		}else{
			RewardSpecialBase rs_base = DB.RewardSpecialBaseMap[reward_id];
			// A daily reward becomes buyable again once its period has expired, at or before the
			// current server time.
			if(rs_base.is_daily_reward==1 && ch_reward_special.period_expire * 1000L <= TimeUtils.GetServerTimeMs()){
				result = true;
			}
		}
		
		return result;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public ChRewardSpecial GetChRewardSpecial(int reward_id){
		// The sort id comes from config, so callers only need the reward id.
		RewardSpecialBase rs_base = DB.RewardSpecialBaseMap[reward_id];
		int sort_id = rs_base.sort_id;
		ChRewardSpecial ch_reward_special=null;
		if(RewardsDic.ContainsKey(sort_id)){
			ch_reward_special = RewardsDic[sort_id].ContainsKey(reward_id)?RewardsDic[sort_id][reward_id]:null;
		}else{
			ch_reward_special = null;
		}
		if(ch_reward_special == null){
			// The placeholder is not stored in RewardsDic, so changes to it do not reach the
			// cache.
			ch_reward_special = new ChRewardSpecial();
			ch_reward_special.id = reward_id;
            ch_reward_special.status = 0;
        }
		return ch_reward_special;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool isHasEnFetchReward(int sort_id){		
		if(!RewardsDic.ContainsKey(sort_id))
			return false;
		Dictionary<int,ChRewardSpecial> dic = RewardsDic[sort_id];
		ChRewardSpecial ch_rs = null;
        // Stops at the first fetchable entry; the ref slot is reset each pass so a previous entry
        // does not carry over.
        foreach (var reward_id in dic.Keys){
            ch_rs = null;
            if(isEnFetch(sort_id, reward_id, ref ch_rs))
                return true;
        }
		return false;		
	}

    public event System.Action RewardUpdateEvent;
    public event System.Action MagicPeaUpdateEvent;

    /// <summary>
    /// Arguments are the day and the gold amount from the fetch reply.
    /// </summary>
    public event System.Action<int,int> MagicPeaFetchedEvent;

    public event System.Action MonthCardUpdateEvent;

    /// <summary>
    /// Flattened copy of the magic pea packet with nullable fields defaulted to 0.
    /// </summary>
    public class MagicPeaData
    {
        public int sum_gold;
        public int mpea_fetched_num;
        public int mpea_fetched_time;
        public bool is_buy_mpea;
    }

}
