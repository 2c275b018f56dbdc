/*
 * Defines one message, B2C_CHARACTERS_VIEW_OTHER, as a plain data holder with 36 settable values
 * and a schema that gives each value a field number, name, flags, CLR type and kind code.
 * GetPBMsgInfo builds that schema on its first call. It registers fields 1 through 36 in order and
 * pulls in the schemas of nested message types by calling each type's own GetPBMsgInfo. It then
 * caches the schema in a static field for all later calls. The properties are pass-throughs to
 * private backing fields, and each schema name matches one property name.
 */
namespace PackViewCharacter {
    using PBBase;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Implements IPBData and holds state only. The List, Hashtable, string and nullable fields
    /// start as null until something assigns them, and no constructor fills them.
    /// </summary>
    public class B2C_CHARACTERS_VIEW_OTHER : IPBData {
        /// <summary>
        /// Shared by every instance and built once by GetPBMsgInfo. It stays null until the first
        /// call.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// The backing fields follow the schema's numbering: this one is field 1, _horse_simple is
        /// field 2, and so on down to _pet_evo, which is field 36.
        /// </summary>
        private ChSimple _character_simple;
        private ChHorseSimple _horse_simple;
        private ChItemSimple _item_simple;
        private PackChPet.ChPet _fight_chPet;
        /// <summary>
        /// The List fields start as null, not empty, so code reading arr_heti_chPet or any other
        /// list here has to handle null as well as a list with zero items.
        /// </summary>
        private List<PackChPet.ChPet> _arr_heti_chPet;
        private List<PackChPetEquip.PetBaowuItemBar> _pet_equipbar;
        private List<PackChEquip.ChEquipSimple> _ch_equips;
        private List<PackChPet.ChPetSimple> _troop_ch_pets;
        /// <summary>
        /// This is the only collection without element types. Its schema entry passes no nested
        /// schema and takes an extra trailing true argument that no other entry uses.
        /// </summary>
        private Hashtable _troop_cpids;
        private PackWing.ch_wing_view_info _wing_base;
        private string _gang_title;
        /// <summary>
        /// Nullable, so a value that was never set stays null instead of reading as 0. The same
        /// holds for every int? and uint? field below.
        /// </summary>
        private int? _star_id;
        /// <summary>
        /// _qihun_wuqi and _qihun_yifu are the only unsigned fields, and they share a kind code
        /// that differs from the int fields.
        /// </summary>
        private uint? _qihun_wuqi;
        private uint? _qihun_yifu;
        private PackGoddess.viewGoddess _goddess;
        private string _lover_nick;
        private PackRing.ch_ring_view_info _ring;
        private List<PackShenbing.shenbing_info> _shenbing;
        private int? _shenbing_eid;
        private PackSpirit.Spirit _spirit;
        private AppearSimple _appear;
        private int? _opened_assist_troop_id;
        private PackLoverRing.lover_ring_view_info _lover_ring;
        private int? _sb_skill_level;
        private List<PackShenbing.xilian_info> _sb_xilians;
        private List<PackDragon.ChDragon> _ch_dragons;
        private List<PackRune.RuneItemBar> _rune_itembars;
        private List<PackShenqi.believe_shenqi> _shenqi;
        private PackAchieveStamp.one_achieve_view _achieve;
        private int? _title_id;
        /// <summary>
        /// A list of plain ints, so unlike the other List fields its schema entry has no nested
        /// schema to point to.
        /// </summary>
        private List<int> _dragon_stamp;
        private List<PackBianshen.bianshen_suit> _bianshen;
        private int? _bs_now_suit_id;
        private PackYueqi.M2C_YUEQI_GET_CH_INFO _yueqi;
        private PackYalong.M2C_YALONG_GET_INFO _yalong;
        private List<PackPetEvo.EvoItemBar> _pet_evo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Lazy initialisation: the body runs only while no schema is cached, and every later
            // call skips straight to the return.
            if (gs_PBMsgInfo == null)
            {
                // The new instance is stored in the static field before any field is added. A call
                // that re-enters this method while construction is still running gets this partly
                // filled schema back instead of starting a second build.
                gs_PBMsgInfo = new CPBMessageInfo();
                // The message and package names registered here are the class and namespace names
                // of this type.
                gs_PBMsgInfo.strMsgName = "B2C_CHARACTERS_VIEW_OTHER";
                gs_PBMsgInfo.strPkgName = "PackViewCharacter";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_CHARACTERS_VIEW_OTHER);
                // One variable is reused for every entry, because AddFldInfo is handed each entry
                // before the variable is overwritten.
                CPBFieldInfo stFldInfo;
                // Each entry passes, in order: field number, field name, two flags, the nested
                // schema (null for ints, uints, strings and the Hashtable), the CLR type and a
                // kind code. Fields 1 and 3 are the only entries whose second flag is false.
                stFldInfo = new CPBFieldInfo(1, "character_simple", false, false, ChSimple.GetPBMsgInfo(), typeof(ChSimple), 21);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                // Calling ChHorseSimple.GetPBMsgInfo() here means that building this schema also
                // builds each nested type's schema first, in field order.
                stFldInfo = new CPBFieldInfo(2, "horse_simple", false, true, ChHorseSimple.GetPBMsgInfo(), typeof(ChHorseSimple), 21);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new CPBFieldInfo(3, "item_simple", false, false, ChItemSimple.GetPBMsgInfo(), typeof(ChItemSimple), 21);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new CPBFieldInfo(4, "fight_chPet", false, true, PackChPet.ChPet.GetPBMsgInfo(), typeof(PackChPet.ChPet), 21);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                // The first flag is true on exactly the List-typed fields: 5 to 8, 18, 25 to 28,
                // 31, 32 and 36. For these entries the nested schema is the element type's, while
                // the CLR type is the List itself.
                stFldInfo = new CPBFieldInfo(5, "arr_heti_chPet", true, true, PackChPet.ChPet.GetPBMsgInfo(), typeof(List<PackChPet.ChPet>), 21);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new CPBFieldInfo(6, "pet_equipbar", true, true, PackChPetEquip.PetBaowuItemBar.GetPBMsgInfo(), typeof(List<PackChPetEquip.PetBaowuItemBar>), 21);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new CPBFieldInfo(7, "ch_equips", true, true, PackChEquip.ChEquipSimple.GetPBMsgInfo(), typeof(List<PackChEquip.ChEquipSimple>), 21);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new CPBFieldInfo(8, "troop_ch_pets", true, true, PackChPet.ChPetSimple.GetPBMsgInfo(), typeof(List<PackChPet.ChPetSimple>), 21);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                // The Hashtable entry differs from the List fields: its first flag is false, it
                // has no nested schema, it uses the same kind code as the int fields, and it is
                // the only entry with the extra trailing true argument.
                stFldInfo = new CPBFieldInfo(9, "troop_cpids", false, true, null, typeof(Hashtable), 12, true);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new CPBFieldInfo(10, "wing_base", false, true, PackWing.ch_wing_view_info.GetPBMsgInfo(), typeof(PackWing.ch_wing_view_info), 21);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                // The two string fields, gang_title and lover_nick, are the only entries that use
                // kind code 20.
                stFldInfo = new CPBFieldInfo(11, "gang_title", false, true, null, typeof(string), 20);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                // Every int? field uses kind code 12 and is registered with typeof(int), not the
                // nullable type.
                stFldInfo = new CPBFieldInfo(12, "star_id", false, true, null, typeof(int), 12);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                // The uint fields use kind code 16, which is separate from the int fields' code.
                stFldInfo = new CPBFieldInfo(13, "qihun_wuqi", false, true, null, typeof(uint), 16);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new CPBFieldInfo(14, "qihun_yifu", false, true, null, typeof(uint), 16);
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
                // dragon_stamp is a list, but its elements are ints, so it pairs the list flag
                // with a null nested schema and the int kind code.
                stFldInfo = new CPBFieldInfo(31, "dragon_stamp", true, true, null, typeof(List<int>), 12);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new CPBFieldInfo(32, "bianshen", true, true, PackBianshen.bianshen_suit.GetPBMsgInfo(), typeof(List<PackBianshen.bianshen_suit>), 21);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new CPBFieldInfo(33, "bs_now_suit_id", false, true, null, typeof(int), 12);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                // The yueqi and yalong fields reuse entire message types from other packages as
                // nested values here.
                stFldInfo = new CPBFieldInfo(34, "yueqi", false, true, PackYueqi.M2C_YUEQI_GET_CH_INFO.GetPBMsgInfo(), typeof(PackYueqi.M2C_YUEQI_GET_CH_INFO), 21);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new CPBFieldInfo(35, "yalong", false, true, PackYalong.M2C_YALONG_GET_INFO.GetPBMsgInfo(), typeof(PackYalong.M2C_YALONG_GET_INFO), 21);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                // The final entry, pet_evo, is number 36. A new field would follow it as 37,
                // together with a backing field and a property of the same name.
                stFldInfo = new CPBFieldInfo(36, "pet_evo", true, true, PackPetEvo.EvoItemBar.GetPBMsgInfo(), typeof(List<PackPetEvo.EvoItemBar>), 21);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                // Called once, after the last AddFldInfo, so that the schema is marked complete
                // only when all 36 entries are in it.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            // Every call returns the same cached instance, so changes made to it through one
            // caller are seen by all.
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Each property below is a plain pass-through. There is no validation, copying or change
        /// tracking, so the getter returns exactly the value that was last set, including null.
        /// </summary>
        public ChSimple character_simple
        {
            // Every accessor in this class carries NoInlining, so each get or set stays a separate
            // method call instead of being folded into its caller.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._character_simple;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._character_simple = value;
        }

        /// <summary>
        /// horse_simple is field 2, the first entry registered with the second flag true.
        /// </summary>
        public ChHorseSimple horse_simple
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._horse_simple;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._horse_simple = value;
        }

        public ChItemSimple item_simple
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._item_simple;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._item_simple = value;
        }

        public PackChPet.ChPet fight_chPet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._fight_chPet;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._fight_chPet = value;
        }

        /// <summary>
        /// The setter stores the caller's list reference. Later changes the caller makes to that
        /// list show up through this property, and changes made through it show up for the caller.
        /// </summary>
        public List<PackChPet.ChPet> arr_heti_chPet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._arr_heti_chPet;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._arr_heti_chPet = value;
        }

        /// <summary>
        /// The elements are the PetBaowuItemBar type from another package. Its schema is the one
        /// passed as the nested schema for field 6.
        /// </summary>
        public List<PackChPetEquip.PetBaowuItemBar> pet_equipbar
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._pet_equipbar;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._pet_equipbar = value;
        }

        public List<PackChEquip.ChEquipSimple> ch_equips
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._ch_equips;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._ch_equips = value;
        }

        public List<PackChPet.ChPetSimple> troop_ch_pets
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._troop_ch_pets;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._troop_ch_pets = value;
        }

        /// <summary>
        /// Keys and values come back as object, so readers have to cast them. A lookup on a missing
        /// key returns null and does not throw.
        /// </summary>
        public Hashtable troop_cpids
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._troop_cpids;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._troop_cpids = value;
        }

        public PackWing.ch_wing_view_info wing_base
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._wing_base;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._wing_base = value;
        }

        /// <summary>
        /// May be null. Nothing here turns null into an empty string.
        /// </summary>
        public string gang_title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._gang_title;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._gang_title = value;
        }

        /// <summary>
        /// Assigning null clears the value. Reading .Value while it is null throws
        /// InvalidOperationException, so callers should check HasValue or use a fallback.
        /// </summary>
        public int? star_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._star_id;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._star_id = value;
        }

        /// <summary>
        /// Being a uint?, this cannot hold a negative value. Passing a negative int in needs an
        /// explicit cast, which wraps the value in an unchecked context.
        /// </summary>
        public uint? qihun_wuqi
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._qihun_wuqi;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._qihun_wuqi = value;
        }

        public uint? qihun_yifu
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._qihun_yifu;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._qihun_yifu = value;
        }

        public PackGoddess.viewGoddess goddess
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._goddess;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._goddess = value;
        }

        /// <summary>
        /// A second string field, handled the same way as gang_title.
        /// </summary>
        public string lover_nick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._lover_nick;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._lover_nick = value;
        }

        public PackRing.ch_ring_view_info ring
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._ring;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._ring = value;
        }

        /// <summary>
        /// shenbing (field 18), shenbing_eid (19), sb_skill_level (24) and sb_xilians (25) use the
        /// same name prefix but are stored and registered as independent fields.
        /// </summary>
        public List<PackShenbing.shenbing_info> shenbing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._shenbing;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._shenbing = value;
        }

        /// <summary>
        /// An int? that sits next to the shenbing list. No code here ties the two together, so
        /// either one can be set without the other.
        /// </summary>
        public int? shenbing_eid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._shenbing_eid;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._shenbing_eid = value;
        }

        public PackSpirit.Spirit spirit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._spirit;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._spirit = value;
        }

        public AppearSimple appear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._appear;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._appear = value;
        }

        /// <summary>
        /// Nullable like the other ids, so "never set" stays distinct from an id of 0.
        /// </summary>
        public int? opened_assist_troop_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._opened_assist_troop_id;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._opened_assist_troop_id = value;
        }

        public PackLoverRing.lover_ring_view_info lover_ring
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._lover_ring;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._lover_ring = value;
        }

        public int? sb_skill_level
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._sb_skill_level;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._sb_skill_level = value;
        }

        /// <summary>
        /// A list of PackShenbing.xilian_info elements. It shares a package with the shenbing list
        /// but is a separate field.
        /// </summary>
        public List<PackShenbing.xilian_info> sb_xilians
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._sb_xilians;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._sb_xilians = value;
        }

        public List<PackDragon.ChDragon> ch_dragons
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._ch_dragons;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._ch_dragons = value;
        }

        public List<PackRune.RuneItemBar> rune_itembars
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._rune_itembars;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._rune_itembars = value;
        }

        public List<PackShenqi.believe_shenqi> shenqi
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._shenqi;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._shenqi = value;
        }

        public PackAchieveStamp.one_achieve_view achieve
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._achieve;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._achieve = value;
        }

        /// <summary>
        /// title_id is field 30. Like star_id, it stays null until assigned.
        /// </summary>
        public int? title_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._title_id;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._title_id = value;
        }

        /// <summary>
        /// A List&lt;int&gt;, so it can be filled directly with values and needs no nested message
        /// objects.
        /// </summary>
        public List<int> dragon_stamp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._dragon_stamp;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._dragon_stamp = value;
        }

        public List<PackBianshen.bianshen_suit> bianshen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._bianshen;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._bianshen = value;
        }

        /// <summary>
        /// Another int? id, field 33, which sits next to the bianshen list in the schema.
        /// </summary>
        public int? bs_now_suit_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._bs_now_suit_id;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._bs_now_suit_id = value;
        }

        /// <summary>
        /// Holds a whole instance of another message class. Setting it stores that instance by
        /// reference, so later changes to it are visible here.
        /// </summary>
        public PackYueqi.M2C_YUEQI_GET_CH_INFO yueqi
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._yueqi;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._yueqi = value;
        }

        public PackYalong.M2C_YALONG_GET_INFO yalong
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._yalong;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._yalong = value;
        }

        /// <summary>
        /// pet_evo is the last property and matches schema field 36.
        /// </summary>
        public List<PackPetEvo.EvoItemBar> pet_evo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._pet_evo;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._pet_evo = value;
        }
    }
}
