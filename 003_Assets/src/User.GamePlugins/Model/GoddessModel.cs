/*
 * Holds the client's goddess state: owned goddesses, make-up candidates, temples, believe entries
 * and party data. OnAppInit links each goddess server message to its handler by opcode. It also
 * subscribes refresh handlers to package, feature-unlock and xianji events, and those handlers
 * update the lists and raise the events the UI listens to. OnRestart empties the lists and clears
 * the init flag, so the state can be filled again for a new session.
 */
using System;
using System.Collections.Generic;
using entity;
using PackGoddess;
using PackGoddessHorse;

public partial class GoddessModel : Model
{
	public GoddessControl control;

	public List<ChTaoHaoInfo> makeupGoddessList = new List<ChTaoHaoInfo>();//神女列表
	public List<ChGoddessInfo> roleGodessList = new List<ChGoddessInfo>();
	public List<ChTempInfo> templeList = new List<ChTempInfo>();
    public List<Believe> BelieveList = new List<Believe>();
	public M2C_GODDESS_PARTY_GET partygoddess;
	public goddess_conf tempup_conf;
	public int max_godnum;
	public int max_tempnum;
	public event Action OnGoddessUpdate;
	public event Action OnGodMaxNumUpdate;
	public event Action OnTempHideOpen;
	public event Action OnGetPartyGoddess;
	public event Action<int, int> OnGetPartyJiesuo;
	public int follow_god_id;
	
	public event Action OnTempHeadChange;

	public event Action<int, int, int, int> OnMakeUpResp;

	public int[] SpeicalGodid;

	public override void OnAppInit()
	{
		

		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GODDESS_UPGRADE, RecvUpdateGoddess, typeof(M2C_GODDESS_UPGRADE));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GODDESS_ADD_GODDESS, RecvGetNewGoddess, typeof(M2C_GODDESS_ADD_GODDESS));
      // updateUpdateNotify is subscribed here and again to OpenChangeEvent below, so it runs on
      // both item changes and feature unlocks.
      PluginMM.packageControl.model.OnPackageItemUpdate += updateUpdateNotify;

		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GODDESS_TEMPLE_UPGRAD, RecvTempUpdate, typeof(M2C_GODDESS_TEMPLE_UPGRAD));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GODDESS_TEMPLE_ADD, RecvTemple, typeof(M2C_GODDESS_TEMPLE_ADD));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GODDESS_PACKAGE_EXTEND, RecvExtendGod, typeof(M2C_GODDESS_PACKAGE_EXTEND));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GODDESS_SPLIT, RecvSplitGoddess, typeof(M2C_GODDESS_SPLIT));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GODDESS_TEMPLE_OPEN_HIDE, RecvOpenHide, typeof(M2C_GODDESS_TEMPLE_OPEN_HIDE));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GODDESS_TEMPLE_PH, RecvTempleProtect, typeof(M2C_GODDESS_TEMPLE_PH));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GODDESS_TEMPLE_UNPH, RecvTempleUnProtect, typeof(M2C_GODDESS_TEMPLE_UNPH));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_GODDESS_BELIEVE, RecvTempleBelive, typeof(M2C_GODDESS_BELIEVE));

        OpcodeMap.AddCallback(OpCodes_S2C.M2C_GODDESS_GET_GODDESS_INFO, RecvGetNewGoddessInfo, typeof(M2C_GODDESS_GET_GODDESS_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GODDESS_MAKE_UP, RecvMakeup, typeof(M2C_GODDESS_MAKE_UP));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GODDESS_GET_MAKE_UP_INFO, RecvGetMackUpGodInfo, typeof(M2C_GODDESS_GET_MAKE_UP_INFO));

		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GODDESS_SKILL_UPDATE, RecvSkillUpdate, typeof(M2C_GODDESS_SKILL_UPDATE));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GODDESS_SKILL_CHOOSE, RecvChooseOk, typeof(M2C_GODDESS_SKILL_CHOOSE));
		// OnPackageItemUpdate gets three separate handlers in OnAppInit; each runs on every
		// package change.
		PluginMM.packageControl.model.OnPackageItemUpdate += updateTaoHaoNotify;
		PluginMM.func_open.model.OpenChangeEvent += updateTaoHaoNotify;
		PluginMM.goddess_xianji.model.RecvGoddessXianjiEvent += goddessDel;

		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GODDESS_FOLLOW, RecvFollowGod, typeof(M2C_GODDESS_FOLLOW));


		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GODDESS_PARTY_GET, RecvM2C_GODDESS_PARTY_GET, typeof(M2C_GODDESS_PARTY_GET));
      OpcodeMap.AddCallback(OpCodes_S2C.M2C_GODDESS_PARTY_YIFU_JIESUO, RecvM2C_GODDESS_PARTY_YIFU_JIESUO, typeof(M2C_GODDESS_PARTY_YIFU_JIESUO));
      OpcodeMap.AddCallback(OpCodes_S2C.M2C_GODDESS_GET_HORSE_LVUP, RecvHoseUpdate, typeof(M2C_GODDESS_GET_HORSE_LVUP));
      PluginMM.packageControl.model.OnPackageItemUpdate += updateHorseredFlag;
      PluginMM.func_open.model.OpenChangeEvent += updateUpdateNotify;
   }

   /// <summary>
   /// The static cache is shared by all instances and is not reset by OnRestart, so it is built at
   /// most once per process.
   /// </summary>
   public static Dictionary<int,List<GoddessHorseUpgrade>> HorseUpDic;
   /// <summary>
   /// Groups DB.GoddessHorseUpgradeList by goddess_base_id and keeps the rows in table order; rows
   /// with base ids 3, 3, 7 give {3: [first, second], 7: [third]}. Later calls return the cached
   /// dictionary.
   /// </summary>
   public Dictionary<int,List<GoddessHorseUpgrade>> GetHorseUpdateDic()
   {
       if (HorseUpDic!=null)return HorseUpDic;
       HorseUpDic = new Dictionary<int, List<GoddessHorseUpgrade>>();
       foreach (var item in DB.GoddessHorseUpgradeList)
       {
           if (HorseUpDic.ContainsKey(item.goddess_base_id)==false)
               HorseUpDic[item.goddess_base_id] = new List<GoddessHorseUpgrade>();
           HorseUpDic[item.goddess_base_id].Add(item);
       }
       return HorseUpDic;
   }

   /// <summary>
   /// Only the four lists and m_haveinit are reset; fields such as max_godnum, partygoddess and
   /// follow_god_id keep their old values.
   /// </summary>
   public override void OnRestart()
   {
		roleGodessList.Clear();
		makeupGoddessList.Clear();
		templeList.Clear();
		BelieveList.Clear();
		m_haveinit = false;
   }

   

	/// <summary>
	/// Special ids always pass. Any other goddess passes unless its quality is 5, so a non-special
	/// quality-5 goddess gives false and a quality-4 one gives true.
	/// </summary>
	public bool CanTaoHao(GoddessBase info)//知否可以搞好
	{
        // 5 == 紫色
        bool isspecialgod = ArrayUtils.Contains(SpeicalGodid, info.id);
        if(isspecialgod == false)
        {
            return (info.quality != 5);
        }
        else
        {
            return true;
        }
	}

	private bool canlevelup;
	int itemnum;
	string itemname;
	/// <summary>
	/// Every id is removed first and the list is sorted only once afterwards. The notify refresh
	/// and OnGoddessUpdate then see the final order.
	/// </summary>
	private void goddessDel(List<int> delgodelist)
	{
		for (int i = 0; i < delgodelist.Count; i++)
		{
			delGod(delgodelist[i]);
		}
		roleGodessList.Sort(sortGod);
		updateUpdateNotify();
		// The null check skips raising the event when nothing has subscribed.
		if (OnGoddessUpdate != null)
			OnGoddessUpdate();
	}

	/// <summary>
	/// OnRestart sets this back to false.
	/// </summary>
	private bool m_haveinit = false;
	private ChGoddessInfo godinfo_opear;
	bool m_changeFlag = false;

	private Action<bool> boolCallback;
	private int belive_oldlevel;
	private Action voidCallback;
	private Action<int> intCallback;
	private Action<ChGoddessInfo> godInfoCallback;
	private int lastlevel;

	public PackGoddess.goddess_skill skilllist;
	private Action otherCallback;

   /// <summary>
   /// For the player's own gcid, the temple comes from this model by place. For any other role, it
   /// comes from the list other_role holds for that gcid. A missing list, or no entry with a
   /// matching placeid, returns null.
   /// </summary>
   public ChTempInfo GetRoleTempInfo(int placeid, ulong gcid)
   {
	   if (gcid == PluginMM.role.model.mr_gcid)
	   {
		   ChTempInfo temp = GetTempleInfoByPlace(placeid);
		   return temp;
	   }
	   else
	   {
		   List<ChTempInfo> list = PluginMM.other_role.model.GetRoleTempList(gcid);

		   if (list == null) return null;

		   ChTempInfo temp = list.Find(x => x.placeid == placeid);
		   return temp;
	   }
   }
}
