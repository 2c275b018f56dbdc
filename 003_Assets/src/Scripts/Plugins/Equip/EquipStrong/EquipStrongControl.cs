/*
 * Drives the equipment strengthening UI and its red-dot hints. OnAppInit creates the panels and
 * subscribes to role level and silver changes, equip bar updates, package updates and chat link
 * clicks. Each event recomputes some of the strengthening, refining (jinglian) and PK red dots. It
 * does this by scanning the equip bar slots and checking function unlocks, silver, level caps and
 * material counts. Other methods open reach-effect, material selection and FuMo panels, and look
 * up avatar and HWZJ upgrade rows and material lists.
 */
using mygui2;
using System;
using System.Collections.Generic;
using entity;
using System.Linq;

internal class EquipStrongControl:MPanelSelTabCtrl
{
	public EquipStrongModel model;

	public EquipStrongMainPanel	_main_panel;
	private EquipStrongReachEffectPanel _strong_reach_effect_panel;
	private EquipStrongReachEffectPanel _jinglian_reach_effect_panel;
	
	/// <summary>
	/// Keys are the order_by values of slots whose refining red dot the player has dismissed. The
	/// value is always 1; only the key's presence is checked. Nothing in this class removes
	/// entries, so a dismissed slot stays suppressed while this instance lives.
	/// </summary>
	private Dictionary<int, int> _canceled_jinglian_flags = new Dictionary<int, int>();
	private EquipBarModel _equip_bar_model;

	public AvatarUpgradeCLSelPanel avatar_upgrade_clsel_panel;
	public EUpgradeCommCLSelPanel eupgrade_comm_clsel_panel;
    
	/// <summary>
	/// Must run before the other methods. They read _equip_bar_model and the panels created here,
	/// and are null until this runs.
	/// </summary>
	public override void OnAppInit()
    {
		_main_panel = new EquipStrongMainPanel();
		
		avatar_upgrade_clsel_panel = new AvatarUpgradeCLSelPanel();
		eupgrade_comm_clsel_panel = new EUpgradeCommCLSelPanel();
		
		_equip_bar_model = PluginMM.equipBarControl.model;
		PluginMM.role.model.RoleLevelUpEvent += RoleLevelUpEvent;
		PluginMM.role.model.RoleSilvarUpEvent += RoleSilvarUpEvent;
		_equip_bar_model.OnEquipBarItemUpdate += OnEquipBarItemUpdate;
		PluginMM.packageControl.model.OnPackageUpdate += OnPackageUpdate;
		_equip_bar_model.OnGetEquipBarInfo += OnGetEquipBarInfo;
		
		PluginMM.chat_sys.model.OnClickLinkEvent += OnClickChatLink;
    }
	
	public void ShowStrongReachEffectPanel()
	{
		// Unlike ShowJinglianReachEffectPanel, this returns silently if OnAppInit has not yet
		// created the main panel.
		if(_main_panel == null)
			return;
		
		// Created lazily on first use, then reused and refilled on each later call.
		if(_strong_reach_effect_panel == null)
			_strong_reach_effect_panel = new EquipStrongReachEffectPanel();
		
		ChItemStrongsInfo info = _equip_bar_model.ChItemStrongInfo;
		
		_strong_reach_effect_panel.next_lev_cnt = info.next_strong_lev_cnt;
		// The target count is fixed at 10, whatever the value in info.
		_strong_reach_effect_panel.full_condition_num = 10;
		
		// The current tier's effects and the next tier's effects both come from reach_strong_lev,
		// so the panel can show them side by side.
		EquipExtEffectBase effect_base = EquipUtils.GetStrongAddiEffects(info.reach_strong_lev);
		_strong_reach_effect_panel.effect_base = effect_base;
		
		EquipExtEffectBase next_effect_base = EquipUtils.GetNextStrongAddiEffects(info.reach_strong_lev);
		_strong_reach_effect_panel.next_effect_base = next_effect_base;
		
		ShowPanel(ref _strong_reach_effect_panel);
	}
	
	public void ShowJinglianReachEffectPanel()
	{
		if(_jinglian_reach_effect_panel == null)
			_jinglian_reach_effect_panel = new EquipStrongReachEffectPanel();
		
		ChItemStrongsInfo info = _equip_bar_model.ChItemStrongInfo;

		_jinglian_reach_effect_panel.next_lev_cnt = info.next_jl_lev_cnt;
		_jinglian_reach_effect_panel.full_condition_num = 10;
		
		// Same filling pattern as the strengthening panel, but driven by the refining fields
		// reach_jl_lev and next_jl_lev_cnt.
		EquipExtEffectBase effect_base = EquipUtils.GetJinglianAddiEffects(info.reach_jl_lev);
		_jinglian_reach_effect_panel.effect_base = effect_base;
		
		EquipExtEffectBase next_effect_base = EquipUtils.GetNextJinglianAddiEffects(info.reach_jl_lev);
		_jinglian_reach_effect_panel.next_effect_base = next_effect_base;
		
		ShowPanel(ref _jinglian_reach_effect_panel);
	}
	
	public void ShowAvatarUpgradeSelPanel()
	{
		ShowPanel(ref avatar_upgrade_clsel_panel);
	}
	
	public void ShowEUpgradeCommSelPanel(int itembar_order_by)
	{
		// Set before ShowPanel so the panel knows which equip bar slot it is selecting materials
		// for.
		eupgrade_comm_clsel_panel.itembar_order_by = itembar_order_by;
		ShowPanel(ref eupgrade_comm_clsel_panel);
	}
	
	/// <summary>
	/// Each handler refreshes only the flags whose inputs may have changed. Only the strengthening
	/// check reads silver, so a silver change refreshes just that flag. A level-up touches all
	/// three.
	/// </summary>
	private void OnGetEquipBarInfo()
	{
		AddPKRedFlag();
		AddDelStrongRedFlag();
	}
	
	private void OnEquipBarItemUpdate(ChItemBar item)
	{
		AddPKRedFlag();
		AddDelJinglianRedFlag();
	}
	
	private void OnPackageUpdate()
	{
		AddPKRedFlag();
		AddDelJinglianRedFlag();
	}
	
	private void RoleSilvarUpEvent()
	{
		AddDelStrongRedFlag();
	}
	
	private void RoleLevelUpEvent()
	{
		AddDelStrongRedFlag();
		AddPKRedFlag();
		AddDelJinglianRedFlag();
	}

	private void OnClickChatLink(string id)
	{
		// Only link ids starting with "03" open the jewel panel; every other id is ignored.
		if(id.StartsWith("03") == false)
			return;

		PluginMM.equip_jewel_ctrl.ShowMainPanel("1","");
	}

	/// <summary>
	/// The slot is recorded first, then the flag is recomputed, so the red dot disappears at once
	/// if no other slot still qualifies. Repeated calls for the same slot keep a single entry.
	/// </summary>
	public void CancelJinglianRedFlag(int order_by)
	{
		if(_canceled_jinglian_flags.ContainsKey(order_by) == false)
			_canceled_jinglian_flags.Add(order_by, 1);
		
		AddDelJinglianRedFlag();
	}
	
	private void AddDelJinglianRedFlag()
	{
		// The global refining red dot is added or removed under one key, so repeated calls just
		// toggle it to match the current state.
		bool is_hasEn = IsHasEnJinglianRedFlag();
		if(is_hasEn){
			UILogic.AddFlag("EquipStrongFunc_Jinglian", mygui2.FlagType.RedDot, null, false, -14, -19);
		}else{
			UILogic.RemoveFlag("EquipStrongFunc_Jinglian");
		}	
	}
	
	//判断是否能够精炼
	private bool IsHasEnJinglianRedFlag()
	{
		// Stops at the first slot that qualifies. Empty slots, where equip_id or ch_equip_id is 0
		// or less, are skipped.
		Dictionary<int, ChItemBar> chItemBarDic = _equip_bar_model.chItemBarDic;
		foreach(int item_key in chItemBarDic.Keys)
		{
			ChItemBar item = chItemBarDic[item_key];
			if(item.equip_id <= 0)
				continue;

			if(item.ch_equip_id <= 0)
				continue;
			
			if(IsEnJinglianRedFlag(item))
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// The checks run in this order: dismissed slot, missing base config, refining not unlocked,
	/// slot number above 10, already at the max level for the item's quality, then material count.
	/// The first check that fails returns false.
	/// </summary>
	public bool IsEnJinglianRedFlag(ChItemBar item)
	{
		// 查看是否取消精炼
		if(_canceled_jinglian_flags.ContainsKey(item.order_by) == true)
			return false;

		EquipBase equip_base = DB.EquipBaseMap[item.equip_id];
		if(equip_base == null)
			return false;
		
		bool is_open_jl = IsOpenJinglian();
		if(is_open_jl == false)
			return false;
		
		ChItemStrong chItemStrong = _equip_bar_model.chItemStrongDic[item.order_by];

		if(item.order_by > 10)
			return false;

		int max_jl_lev = EquipUtils.GetJinglianMaxLev(equip_base.quality);
		if(chItemStrong.jl_lev >= max_jl_lev)
			return false;
		
		EquipJinglianBase jlBase = null;
		// The material id is looked up for the next level, jl_lev + 1. The consume count is
		// indexed by the current jl_lev. For example, at jl_lev 2 the material is for level 3 and
		// need_num is jianglian_lev2consume_num[2].
		int need_equip_id			= EquipUtils.GetJinglianNeedEquipId(equip_base.equip_sort_id, equip_base.prof, (chItemStrong.jl_lev + 1), out jlBase);
		int need_num 				= EquipConfig.jianglian_lev2consume_num[chItemStrong.jl_lev];
		
		
		int has_num					= PluginMM.packageControl.model.GetEquipNumberByID(need_equip_id);
		
		// Alternative material ids add to the same total. For example, 3 of the main material plus
		// 2 of one alternative gives has_num 5, which is then compared with need_num.
		if(jlBase != null && jlBase.need_other_equip_ids!=null && jlBase.need_other_equip_ids.Length > 0)
		{
			int i = 0;
			int[] ss = jlBase.need_other_equip_ids;
			while(i<ss.Length)
			{
				int id = ss[i];
				has_num += PluginMM.packageControl.model.GetEquipNumberByID(id);
				i++;
			}
		}
		
		if(has_num < need_num)
			return false;

		return true;
	}

	public void AddPKRedFlag()
	{
		// The PK red dot depends only on pkequip.pkHaveredFlag; this method just mirrors that
		// result onto the flag key.
		bool is_has = PluginMM.pkequip.pkHaveredFlag();
		if(is_has){
			UILogic.AddFlag("PK_RED_FLAG_KEY", mygui2.FlagType.RedDot, null, false, -14, -19);
		}else{
			UILogic.RemoveFlag("PK_RED_FLAG_KEY");
		}
	}

	public void AddDelStrongRedFlag()
	{
		bool is_hasEn = IsHasEnStrongRedFlag();
		if(is_hasEn){
			UILogic.AddFlag("STRONG_RED_FLAG_KEY", mygui2.FlagType.RedDot, null, false, -14, -19);
		}else{
			UILogic.RemoveFlag("STRONG_RED_FLAG_KEY");
		}
	}

	private bool IsHasEnStrongRedFlag()
	{
		Dictionary<int, ChItemBar> chItemBarDic = _equip_bar_model.chItemBarDic;
		foreach(int item_key in chItemBarDic.Keys)
		{
			ChItemBar item = chItemBarDic[item_key];
			if(item.equip_id <= 0)
				continue;

			if(item.ch_equip_id <= 0)
				continue;
			
			if(IsEnStrongRedFlag(item))
				return true;
		}
		return false;
	}

	/// <summary>
	/// True only if strengthening is unlocked, the slot number is 10 or less, the slot holds an
	/// equip, the role has enough silver for the next strengthening, and the strength level is
	/// below twice the role level. For example, at role level 30 the cap is 60, so a slot at level
	/// 60 shows no dot.
	/// </summary>
	public bool IsEnStrongRedFlag(ChItemBar item)
	{
		bool is_open = PluginMM.func_open.IsFuncOpen((int)FuncOpen.EQUIP_PLUGIN_STRONG);
		if(is_open == false)
			return false;
		
		if(item.order_by > 10)
			return false;
		
		if(item.equip_id <= 0)
			return false;
		
		ChItemStrong chItemStrong = _equip_bar_model.chItemStrongDic[item.order_by];
		int need_silver = EquipUtils.GetZhBeiStrongNeedSilver(item.equip_id, chItemStrong.level);
		Character role = PluginMM.role.model.role;
		if(need_silver > role.silver)
			return false;
		
		if(chItemStrong.level >= role.level * 2)
			return false;
		return true;
	}
	
	public bool IsOpenJinglian()
	{
		// Wearing purple-quality equipment unlocks refining even before the function-open check
		// would allow it.
		bool is_zb = PluginMM.equipBarControl.IsOwnZhBeiByQuality((int)EquipDefs.EQUIP_QUALITY_PURPLE);
		if(is_zb)
			return true;
		
		bool b = PluginMM.func_open.IsFuncOpen((int)FuncOpen.EQUIP_PLUGIN_JINGLIAN);
		return b;
	}
	/// <summary>
	/// 是否穿戴过时装
	/// </summary>
	public bool IsDressedEverAvatar(int order_by = (int)(ItemBarNum.AVG_ATTACK))
	{
		ChItemBar itemBar = PluginMM.equipBarControl.model.GetItemBar(order_by);
		if(itemBar == null || itemBar.ch_equip_id <= 0)  return false;
		ChEquip equip = PluginMM.equipControl.model.GetEquipInfo(itemBar.ch_equip_id, itemBar.equip_id);
		if(equip == null || equip.use_expire != 0) return false;
		
		EquipBase equipbase = DB.EquipBaseMap[itemBar.equip_id];
		if(equipbase == null || equipbase.useful_time != 0) return false;
		return true;
	}
	
	public bool IsOpenAvatarUpgrade()
	{
		// The AVATAR_QICHANG unlock is required first. After that, owning one in the package is
		// enough; otherwise a dressed one also counts.
		bool b = PluginMM.func_open.IsFuncOpen(FuncOpen.AVATAR_QICHANG);
		if(b == false)
			return b;
		b = PluginMM.packageControl.model.IsOwnEverAvatar();
		if(b == false)
			b = IsDressedEverAvatar();
		return b;
	}
	
	/// <summary>
	/// Scans the package for entries that have an instance and a positive stack. It keeps WAFER
	/// items and avatar materials whose function type is STRONG. Returns an empty list, never null,
	/// when nothing matches.
	/// </summary>
	public List<ChEquip> GetAvatarStrongCailiaos()
	{
		List<ChEquip> chEquipLst = new List<ChEquip>();
		SafeDictionary<int, EquipBase>  equip_bse_map = DB.EquipBaseMap;
		Dictionary<int, ChItemPackage>  packageDic = PluginMM.packageControl.model.packageDic;
		
		if(packageDic != null)
		{
			foreach(int key in packageDic.Keys)
			{
				ChItemPackage package = packageDic[key];
				if(package.ch_equip_id <= 0 || package.stack_num <=0)
					continue;
				
				ChEquip equip = PluginMM.equipControl.model.GetEquipInfo(package.ch_equip_id, package.equip_id);
				if(equip == null)
					continue;
				
				EquipBase equipBase	= equip_bse_map[package.equip_id];
				if(equipBase.equip_sort_id == (int)EquipConfig.EQUIP_SORT_ID.WAFER)
				{
					chEquipLst.Add(equip);
				}
				else if(equipBase.equip_sort_id == (int)EquipConfig.EQUIP_SORT_ID.AVATAR_CAILIAO 
				        && equipBase.function_type == (int)EquipConfig.AVATAR_CAILIAO_TYPE.STRONG)
				{
					chEquipLst.Add(equip);
				}
			}
		}
		return chEquipLst;
	}
	
	public AvatarUpgradeBase GetAvatarUpgradeBase(int level)
	{
		// Returns the first row with this level, or null if no row has it.
		List<AvatarUpgradeBase> avatarUpgradeBases = DB.AvatarUpgradeBaseList.Where(x=>x.level == level).ToList();
		if(avatarUpgradeBases != null && avatarUpgradeBases.Count > 0)
			return avatarUpgradeBases[0];
		return null;
	}

	public HwzjUpgradeBase GetHWZJUpgradeBase(int equip_sort_id, int level)
	{
		List<HwzjUpgradeBase> hwzjUpgradeBases = DB.HwzjUpgradeBaseList.Where(x=>x.equip_sort_id == equip_sort_id && x.level == level).ToList();
		if(hwzjUpgradeBases != null && hwzjUpgradeBases.Count > 0)
			return hwzjUpgradeBases[0];
		return null;
	}

	public bool IsOpenHuanwuUpgrade()
	{
		bool b = PluginMM.func_open.IsFuncOpen(FuncOpen.HUANWU_UPGRADE);
		if(b == false)
			return b;
		
		// Slot 15 must hold an equip instance in addition to the function being unlocked.
		// IsOpenZongjiUpgrade does the same with slot 16.
		ChItemBar itemBar = PluginMM.equipBarControl.model.GetItemBar(15);
		if(itemBar == null || itemBar.ch_equip_id <= 0)
			return false;
		return true;
	}

	public bool IsOpenZongjiUpgrade()
	{
		bool b = PluginMM.func_open.IsFuncOpen(FuncOpen.ZONGJI_UPGRADE);
		if(b == false)
			return b;
		
		ChItemBar itemBar = PluginMM.equipBarControl.model.GetItemBar(16);
		if(itemBar == null || itemBar.ch_equip_id <= 0)
			return false;
		return true;
	}

	/// <summary>
	/// Works like GetAvatarStrongCailiaos, but the accepted sort id and material function type come
	/// from the parameters.
	/// </summary>
	public List<ChEquip> GetHWZJStrongCailiaos(int equip_sort_id, int cl_function_type)
	{
		List<ChEquip> chEquipLst = new List<ChEquip>();
		SafeDictionary<int, EquipBase>  equip_bse_map = DB.EquipBaseMap;
		Dictionary<int, ChItemPackage>  packageDic = PluginMM.packageControl.model.packageDic;
		
		if(packageDic != null)
		{
			foreach(int key in packageDic.Keys)
			{
				ChItemPackage package = packageDic[key];
				if(package.ch_equip_id <= 0 || package.stack_num <=0)
					continue;
				
				ChEquip equip = PluginMM.equipControl.model.GetEquipInfo(package.ch_equip_id, package.equip_id);
				if(equip == null)
					continue;
				
				EquipBase equipBase	= equip_bse_map[package.equip_id];
				if(equipBase.equip_sort_id == equip_sort_id)
				{
					chEquipLst.Add(equip);
				}
				else if(equipBase.equip_sort_id == (int)EquipConfig.EQUIP_SORT_ID.AVATAR_CAILIAO 
				        && equipBase.function_type == cl_function_type)
				{
					chEquipLst.Add(equip);
				}
			}
		}
		return chEquipLst;
	}

    public EquipFuMoSelectPanel m_selectFuMoPanel;
    /// <summary>
    /// The panel is reused across calls; callback and barinfo are overwritten each time before it
    /// is shown.
    /// </summary>
    public void showFuMoSelectPanel(Action<int> callback,ChItemBar barinfo )
    {
        if (m_selectFuMoPanel == null) m_selectFuMoPanel = new EquipFuMoSelectPanel();
        m_selectFuMoPanel.callback = callback;
        m_selectFuMoPanel.barinfo = barinfo;
        ShowPanel(ref m_selectFuMoPanel);
    }
  
    public EquipFuMoUpPanel m_fumoUpPanel;
    public void showFuMoUpPanel(List<EquipItem> selectList,ChItemBar barinfo, int fumo_equipid, Action<List<EquipItem>> callback)
    {
        if (m_fumoUpPanel == null) m_fumoUpPanel = new EquipFuMoUpPanel();
        m_fumoUpPanel.selectItems = new List<EquipItem>();
		m_fumoUpPanel.oldSelectItems = new List<EquipItem>();
		// Each selected item is copied into a new EquipItem, so the panel's lists are separate
		// from the caller's list. Both panel lists hold the same copies, so a field change on an
		// item shows in both; only which items each list holds can differ.
		for(int i = 0;i<selectList.Count;i++)
		{
			EquipItem item = new EquipItem();
			item.equip_id = selectList[i].equip_id;
			item.ch_equip_id = selectList[i].ch_equip_id;
			item.stack_num =selectList[i].stack_num;
            m_fumoUpPanel.selectItems.Add(item);
			m_fumoUpPanel.oldSelectItems.Add(item);
		}
		m_fumoUpPanel.barinfo = barinfo;
        m_fumoUpPanel.cur_equipid = fumo_equipid;
        m_fumoUpPanel.callback = callback;
        ShowPanel(ref m_fumoUpPanel);
    }
}
