/*
 * Defines the M2C_CHARACTERS_VIEW_OTHER message class, which implements PBBase.IPBData and bundles
 * thirty-six fields, mostly nested messages or lists of them from the imported Pack namespaces.
 * GetPBMsgInfo lazily builds one CPBMessageInfo descriptor that lists each field's number, name,
 * flags, nested descriptor and CLR type, and caches it in a static field for every later call. The
 * properties below are plain get/set wrappers over private backing fields with no checks, so the
 * descriptor is the only place where the field layout is written out. Building the descriptor
 * calls the GetPBMsgInfo of every nested message type it names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PBBase;
using PackYalong;
using PackChPet;
using PackShenqi;
using PackSpirit;
using PackWing;
using PackChPetEquip;
using PackPetEvo;
using PackChEquip;
using PackGoddess;
using PackRing;
using PackShenbing;
using PackLoverRing;
using PackDragon;
using PackRune;
using PackAchieveStamp;
using PackBianshen;
using PackYueqi;
    

namespace PackViewCharacter
{
    public class M2C_CHARACTERS_VIEW_OTHER : PBBase.IPBData
    {
        /// <summary>
        /// Shared cache for the descriptor; it stays null until the first GetPBMsgInfo call fills
        /// it, and it is never reset afterwards.
        /// </summary>
        static private CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Returns the same descriptor instance on every call; only the first call pays the cost of
        /// building it and of building each nested type's descriptor.
        /// </summary>
        static public CPBMessageInfo GetPBMsgInfo()
        {
            // The null check is the only guard, so the construction block runs only while the
            // cache is empty.
            if (null == gs_PBMsgInfo)
			{
				// The descriptor is assigned to the static field before any field is added, so the
				// cache already points at it while the nested GetPBMsgInfo calls below run.
				gs_PBMsgInfo = new CPBMessageInfo();
				// One local is reused for each field: it is reassigned to a new CPBFieldInfo and
				// then handed to AddFldInfo, in field-number order 1 through 36.
				CPBFieldInfo stFldInfo;
						
				// Arguments are field number, wire name, two flags, nested descriptor, CLR type
				// and a trailing code; the name string matches the spelling of the property that
				// holds the value.
				stFldInfo = new CPBFieldInfo(1, "character_simple", false, false, ChSimple.GetPBMsgInfo(), typeof(ChSimple), 21);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				// Fields 1 and 3 are the only ones whose second flag is false; every other field
				// passes true here.
				stFldInfo = new CPBFieldInfo(2, "horse_simple", false, true, ChHorseSimple.GetPBMsgInfo(), typeof(ChHorseSimple), 21);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(3, "item_simple", false, false, ChItemSimple.GetPBMsgInfo(), typeof(ChItemSimple), 21);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(4, "fight_chPet", false, true, PackChPet.ChPet.GetPBMsgInfo(), typeof(PackChPet.ChPet), 21);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				// Across the list, the first flag is true exactly for the fields typed as List<T>;
				// for these the nested descriptor is that of the element type, not of the list.
				stFldInfo = new CPBFieldInfo(5, "arr_heti_chPet", true, true, PackChPet.ChPet.GetPBMsgInfo(), typeof(List<PackChPet.ChPet>), 21);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(6, "pet_equipbar", true, true, PackChPetEquip.PetBaowuItemBar.GetPBMsgInfo(), typeof(List<PackChPetEquip.PetBaowuItemBar>), 21);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(7, "ch_equips", true, true, PackChEquip.ChEquipSimple.GetPBMsgInfo(), typeof(List<PackChEquip.ChEquipSimple>), 21);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(8, "troop_ch_pets", true, true, PackChPet.ChPetSimple.GetPBMsgInfo(), typeof(List<PackChPet.ChPetSimple>), 21);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				// The Hashtable field is the only one given an extra trailing true argument, and
				// it passes no nested descriptor, so its keys and values are untyped objects on
				// the C# side.
				stFldInfo = new CPBFieldInfo(9, "troop_cpids", false, true, null, typeof(Hashtable), 12, true);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(10, "wing_base", false, true, PackWing.ch_wing_view_info.GetPBMsgInfo(), typeof(PackWing.ch_wing_view_info), 21);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				// Scalar and string fields pass null instead of a nested descriptor, since no
				// message type is involved.
				stFldInfo = new CPBFieldInfo(11, "gang_title", false, true, null, typeof(string), 20);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(12, "star_id", false, true, null, typeof(int), 12);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(13, "qihun_wuqi", false, true, null, typeof(UInt32), 16);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(14, "qihun_yifu", false, true, null, typeof(UInt32), 16);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(15, "goddess", false, true, PackGoddess.viewGoddess.GetPBMsgInfo(), typeof(PackGoddess.viewGoddess), 21);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(16, "lover_nick", false, true, null, typeof(string), 20);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(17, "ring", false, true, PackRing.ch_ring_view_info.GetPBMsgInfo(), typeof(PackRing.ch_ring_view_info), 21);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(18, "shenbing", true, true, PackShenbing.shenbing_info.GetPBMsgInfo(), typeof(List<PackShenbing.shenbing_info>), 21);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(19, "shenbing_eid", false, true, null, typeof(int), 12);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(20, "spirit", false, true, PackSpirit.Spirit.GetPBMsgInfo(), typeof(PackSpirit.Spirit), 21);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(21, "appear", false, true, AppearSimple.GetPBMsgInfo(), typeof(AppearSimple), 21);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(22, "opened_assist_troop_id", false, true, null, typeof(int), 12);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(23, "lover_ring", false, true, PackLoverRing.lover_ring_view_info.GetPBMsgInfo(), typeof(PackLoverRing.lover_ring_view_info), 21);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(24, "sb_skill_level", false, true, null, typeof(int), 12);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(25, "sb_xilians", true, true, PackShenbing.xilian_info.GetPBMsgInfo(), typeof(List<PackShenbing.xilian_info>), 21);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(26, "ch_dragons", true, true, PackDragon.ChDragon.GetPBMsgInfo(), typeof(List<PackDragon.ChDragon>), 21);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(27, "rune_itembars", true, true, PackRune.RuneItemBar.GetPBMsgInfo(), typeof(List<PackRune.RuneItemBar>), 21);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(28, "shenqi", true, true, PackShenqi.believe_shenqi.GetPBMsgInfo(), typeof(List<PackShenqi.believe_shenqi>), 21);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(29, "achieve", false, true, PackAchieveStamp.one_achieve_view.GetPBMsgInfo(), typeof(PackAchieveStamp.one_achieve_view), 21);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(30, "title_id", false, true, null, typeof(int), 12);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				// A list of plain ints also passes null for the nested descriptor, unlike the
				// message-typed lists around it.
				stFldInfo = new CPBFieldInfo(31, "dragon_stamp", true, true, null, typeof(List<int>), 12);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(32, "bianshen", true, true, PackBianshen.bianshen_suit.GetPBMsgInfo(), typeof(List<PackBianshen.bianshen_suit>), 21);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(33, "bs_now_suit_id", false, true, null, typeof(int), 12);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(34, "yueqi", false, true, PackYueqi.M2C_YUEQI_GET_CH_INFO.GetPBMsgInfo(), typeof(PackYueqi.M2C_YUEQI_GET_CH_INFO), 21);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(35, "yalong", false, true, PackYalong.M2C_YALONG_GET_INFO.GetPBMsgInfo(), typeof(PackYalong.M2C_YALONG_GET_INFO), 21);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				stFldInfo = new CPBFieldInfo(36, "pet_evo", true, true, PackPetEvo.EvoItemBar.GetPBMsgInfo(), typeof(List<PackPetEvo.EvoItemBar>), 21);
				gs_PBMsgInfo.AddFldInfo(stFldInfo);
				// Called once, after all thirty-six AddFldInfo calls, which closes the field
				// registration for this descriptor.
				gs_PBMsgInfo.AddFldInfoFinished();

                // Records this class's own Type on the descriptor, so the descriptor and the class
                // are tied together.
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHARACTERS_VIEW_OTHER);

                // The name and package strings repeat the class name and its namespace exactly.
                gs_PBMsgInfo.strMsgName = "M2C_CHARACTERS_VIEW_OTHER";
                gs_PBMsgInfo.strPkgName = "PackViewCharacter";
			}
			
			// After the first call this returns the cached instance without rebuilding anything.
			return gs_PBMsgInfo;
		}

		/// <summary>
		/// Each message-typed property is a reference that stays null until assigned; the setter
		/// stores the given object itself, so the caller and this message share it.
		/// </summary>
		private ChSimple _character_simple;
		public ChSimple character_simple
		{
			get { return _character_simple; }
			set { _character_simple = value; }
		}

		private ChHorseSimple _horse_simple;
		public ChHorseSimple horse_simple
		{
			get { return _horse_simple; }
			set { _horse_simple = value; }
		}

		private ChItemSimple _item_simple;
		public ChItemSimple item_simple
		{
			get { return _item_simple; }
			set { _item_simple = value; }
		}

		private PackChPet.ChPet _fight_chPet;
		public PackChPet.ChPet fight_chPet
		{
			get { return _fight_chPet; }
			set { _fight_chPet = value; }
		}

		/// <summary>
		/// List properties start out null rather than empty, so readers have to handle both null
		/// and an empty list.
		/// </summary>
		private List<PackChPet.ChPet> _arr_heti_chPet;
		public List<PackChPet.ChPet> arr_heti_chPet
		{
			get { return _arr_heti_chPet; }
			set { _arr_heti_chPet = value; }
		}

		private List<PackChPetEquip.PetBaowuItemBar> _pet_equipbar;
		public List<PackChPetEquip.PetBaowuItemBar> pet_equipbar
		{
			get { return _pet_equipbar; }
			set { _pet_equipbar = value; }
		}

		private List<PackChEquip.ChEquipSimple> _ch_equips;
		public List<PackChEquip.ChEquipSimple> ch_equips
		{
			get { return _ch_equips; }
			set { _ch_equips = value; }
		}

		private List<PackChPet.ChPetSimple> _troop_ch_pets;
		public List<PackChPet.ChPetSimple> troop_ch_pets
		{
			get { return _troop_ch_pets; }
			set { _troop_ch_pets = value; }
		}

		/// <summary>
		/// Holds the map-typed field 9; entries are stored as objects, so readers cast both keys
		/// and values.
		/// </summary>
		private Hashtable _troop_cpids;
		public Hashtable troop_cpids
		{
			get { return _troop_cpids; }
			set { _troop_cpids = value; }
		}

		private PackWing.ch_wing_view_info _wing_base;
		public PackWing.ch_wing_view_info wing_base
		{
			get { return _wing_base; }
			set { _wing_base = value; }
		}

		/// <summary>
		/// String fields default to null, which is distinct from an empty string.
		/// </summary>
		private string _gang_title;
		public string gang_title
		{
			get { return _gang_title; }
			set { _gang_title = value; }
		}

		/// <summary>
		/// Nullable value types let an unset field read as null, which keeps it apart from an
		/// explicit zero.
		/// </summary>
		private int? _star_id;
		public int? star_id
		{
			get { return _star_id; }
			set { _star_id = value; }
		}

		/// <summary>
		/// UInt32? matches the typeof(UInt32) given for field 13; the nullable wrapper is what
		/// allows the null state.
		/// </summary>
		private UInt32? _qihun_wuqi;
		public UInt32? qihun_wuqi
		{
			get { return _qihun_wuqi; }
			set { _qihun_wuqi = value; }
		}

		private UInt32? _qihun_yifu;
		public UInt32? qihun_yifu
		{
			get { return _qihun_yifu; }
			set { _qihun_yifu = value; }
		}

		private PackGoddess.viewGoddess _goddess;
		public PackGoddess.viewGoddess goddess
		{
			get { return _goddess; }
			set { _goddess = value; }
		}

		private string _lover_nick;
		public string lover_nick
		{
			get { return _lover_nick; }
			set { _lover_nick = value; }
		}

		private PackRing.ch_ring_view_info _ring;
		public PackRing.ch_ring_view_info ring
		{
			get { return _ring; }
			set { _ring = value; }
		}

		private List<PackShenbing.shenbing_info> _shenbing;
		public List<PackShenbing.shenbing_info> shenbing
		{
			get { return _shenbing; }
			set { _shenbing = value; }
		}

		private int? _shenbing_eid;
		public int? shenbing_eid
		{
			get { return _shenbing_eid; }
			set { _shenbing_eid = value; }
		}

		private PackSpirit.Spirit _spirit;
		public PackSpirit.Spirit spirit
		{
			get { return _spirit; }
			set { _spirit = value; }
		}

		private AppearSimple _appear;
		public AppearSimple appear
		{
			get { return _appear; }
			set { _appear = value; }
		}

		private int? _opened_assist_troop_id;
		public int? opened_assist_troop_id
		{
			get { return _opened_assist_troop_id; }
			set { _opened_assist_troop_id = value; }
		}

		private PackLoverRing.lover_ring_view_info _lover_ring;
		public PackLoverRing.lover_ring_view_info lover_ring
		{
			get { return _lover_ring; }
			set { _lover_ring = value; }
		}

		private int? _sb_skill_level;
		public int? sb_skill_level
		{
			get { return _sb_skill_level; }
			set { _sb_skill_level = value; }
		}

		private List<PackShenbing.xilian_info> _sb_xilians;
		public List<PackShenbing.xilian_info> sb_xilians
		{
			get { return _sb_xilians; }
			set { _sb_xilians = value; }
		}

		private List<PackDragon.ChDragon> _ch_dragons;
		public List<PackDragon.ChDragon> ch_dragons
		{
			get { return _ch_dragons; }
			set { _ch_dragons = value; }
		}

		private List<PackRune.RuneItemBar> _rune_itembars;
		public List<PackRune.RuneItemBar> rune_itembars
		{
			get { return _rune_itembars; }
			set { _rune_itembars = value; }
		}

		private List<PackShenqi.believe_shenqi> _shenqi;
		public List<PackShenqi.believe_shenqi> shenqi
		{
			get { return _shenqi; }
			set { _shenqi = value; }
		}

		private PackAchieveStamp.one_achieve_view _achieve;
		public PackAchieveStamp.one_achieve_view achieve
		{
			get { return _achieve; }
			set { _achieve = value; }
		}

		private int? _title_id;
		public int? title_id
		{
			get { return _title_id; }
			set { _title_id = value; }
		}

		/// <summary>
		/// Field 31 is a List&lt;int&gt;, so its elements are plain values rather than nested
		/// messages.
		/// </summary>
		private List<int> _dragon_stamp;
		public List<int> dragon_stamp
		{
			get { return _dragon_stamp; }
			set { _dragon_stamp = value; }
		}

		private List<PackBianshen.bianshen_suit> _bianshen;
		public List<PackBianshen.bianshen_suit> bianshen
		{
			get { return _bianshen; }
			set { _bianshen = value; }
		}

		private int? _bs_now_suit_id;
		public int? bs_now_suit_id
		{
			get { return _bs_now_suit_id; }
			set { _bs_now_suit_id = value; }
		}

		private PackYueqi.M2C_YUEQI_GET_CH_INFO _yueqi;
		public PackYueqi.M2C_YUEQI_GET_CH_INFO yueqi
		{
			get { return _yueqi; }
			set { _yueqi = value; }
		}

		private PackYalong.M2C_YALONG_GET_INFO _yalong;
		public PackYalong.M2C_YALONG_GET_INFO yalong
		{
			get { return _yalong; }
			set { _yalong = value; }
		}

		/// <summary>
		/// Field 36, the last one registered, is a list of messages like the other list fields;
		/// each property's type must match the typeof given for its field number in GetPBMsgInfo.
		/// </summary>
		private List<PackPetEvo.EvoItemBar> _pet_evo;
		public List<PackPetEvo.EvoItemBar> pet_evo
		{
			get { return _pet_evo; }
			set { _pet_evo = value; }
		}

    }
}
