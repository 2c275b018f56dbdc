/*
 * Describes and holds the data of a message named EffectsEx in package PackCharacter, which has
 * fifteen numbered fields: four nullable ints, eight single nested messages and three lists of
 * nested messages. GetPBMsgInfo builds one static CPBMessageInfo on its first call, registers a
 * CPBFieldInfo per field with AddFldInfo, closes registration with AddFldInfoFinished and returns
 * that cached object afterwards. Each property is a plain get/set over its backing field, with no
 * checks.
 */
using PBBase;

namespace PackCharacter
{
    public class EffectsEx : PBBase.IPBData
    {
	    /// <summary>
	    /// Shared by every instance and left null until the first GetPBMsgInfo call fills it.
	    /// </summary>
	    private static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Nullable, so null is a separate state from 0 for fields 1 to 4.
        /// </summary>
        private int? _dragon_kai;
        private int? _dragon_xi;
        private int? _dragon_nilin;
        private int? _dragon_xue;
        /// <summary>
        /// Four fields share the EffectsExShenji type and differ only by field number (5 to 8) and
        /// name.
        /// </summary>
        private EffectsExShenji _ch_shenji;
        private EffectsExShenji _htn_shenji;
        private EffectsExShenji _htw_shenji;
        private EffectsExShenji _fp_shenji;
        private EffectsDragonStamp _dragon_stamp;
        private BianshenSkill _bs_skill;
        private BianshenSkill _bs_skill_ex;
        private Yueqi _yueqi;
        /// <summary>
        /// These lists start null because the constructor creates none, so code must assign a list
        /// before adding items or check for null before reading.
        /// </summary>
        private System.Collections.Generic.List<YalongSKill> _yl_skills;
        private System.Collections.Generic.List<BianshenSkill> _bs_skills;
        private System.Collections.Generic.List<GoddessSkill> _goddess_skills;
		
		/// <summary>
		/// Leaves every field at its default, so all fifteen start as null.
		/// </summary>
		public EffectsEx() {
		}
		
		/// <summary>
		/// The null check means the field list below is built only once, and later calls return the
		/// same object.
		/// </summary>
		public static CPBMessageInfo GetPBMsgInfo() {
			if (gs_PBMsgInfo == null) {
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackCharacter";
				gs_PBMsgInfo.strMsgName = "EffectsEx";
				gs_PBMsgInfo.tpCreateMsg = typeof(EffectsEx);
				{
					// The first two arguments are the field number and name. The third argument is
					// false here and true only for the three list fields (13 to 15). The fourth
					// argument is true for every field.
					CPBFieldInfo fldInfo = new CPBFieldInfo(1, "dragon_kai", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
					gs_PBMsgInfo.AddFldInfo(fldInfo);
				}
				{
					CPBFieldInfo fldInfo = new CPBFieldInfo(2, "dragon_xi", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
					gs_PBMsgInfo.AddFldInfo(fldInfo);
				}
				{
					CPBFieldInfo fldInfo = new CPBFieldInfo(3, "dragon_nilin", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
					gs_PBMsgInfo.AddFldInfo(fldInfo);
				}
				{
					CPBFieldInfo fldInfo = new CPBFieldInfo(4, "dragon_xue", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
					gs_PBMsgInfo.AddFldInfo(fldInfo);
				}
				{
					// Builds this field from EffectsExShenji.GetPBMsgInfo, so the nested message's
					// descriptor is requested while this one is being built.
					CPBFieldInfo fldInfo = new CPBFieldInfo(5, "ch_shenji", false, true, EffectsExShenji.GetPBMsgInfo(), typeof(EffectsExShenji), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
					gs_PBMsgInfo.AddFldInfo(fldInfo);
				}
				{
					CPBFieldInfo fldInfo = new CPBFieldInfo(6, "htn_shenji", false, true, EffectsExShenji.GetPBMsgInfo(), typeof(EffectsExShenji), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
					gs_PBMsgInfo.AddFldInfo(fldInfo);
				}
				{
					CPBFieldInfo fldInfo = new CPBFieldInfo(7, "htw_shenji", false, true, EffectsExShenji.GetPBMsgInfo(), typeof(EffectsExShenji), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
					gs_PBMsgInfo.AddFldInfo(fldInfo);
				}
				{
					CPBFieldInfo fldInfo = new CPBFieldInfo(8, "fp_shenji", false, true, EffectsExShenji.GetPBMsgInfo(), typeof(EffectsExShenji), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
					gs_PBMsgInfo.AddFldInfo(fldInfo);
				}
				{
					CPBFieldInfo fldInfo = new CPBFieldInfo(9, "dragon_stamp", false, true, EffectsDragonStamp.GetPBMsgInfo(), typeof(EffectsDragonStamp), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
					gs_PBMsgInfo.AddFldInfo(fldInfo);
				}
				{
					CPBFieldInfo fldInfo = new CPBFieldInfo(10, "bs_skill", false, true, BianshenSkill.GetPBMsgInfo(), typeof(BianshenSkill), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
					gs_PBMsgInfo.AddFldInfo(fldInfo);
				}
				{
					CPBFieldInfo fldInfo = new CPBFieldInfo(11, "bs_skill_ex", false, true, BianshenSkill.GetPBMsgInfo(), typeof(BianshenSkill), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
					gs_PBMsgInfo.AddFldInfo(fldInfo);
				}
				{
					CPBFieldInfo fldInfo = new CPBFieldInfo(12, "yueqi", false, true, Yueqi.GetPBMsgInfo(), typeof(Yueqi), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
					gs_PBMsgInfo.AddFldInfo(fldInfo);
				}
				{
					// For list fields the descriptor passed is that of the element type
					// (YalongSKill), while the CLR type passed is the List itself.
					CPBFieldInfo fldInfo = new CPBFieldInfo(13, "yl_skills", true, true, YalongSKill.GetPBMsgInfo(), typeof(System.Collections.Generic.List<YalongSKill>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
					gs_PBMsgInfo.AddFldInfo(fldInfo);
				}
				{
					CPBFieldInfo fldInfo = new CPBFieldInfo(14, "bs_skills", true, true, BianshenSkill.GetPBMsgInfo(), typeof(System.Collections.Generic.List<BianshenSkill>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
					gs_PBMsgInfo.AddFldInfo(fldInfo);
				}
				{
					CPBFieldInfo fldInfo = new CPBFieldInfo(15, "goddess_skills", true, true, GoddessSkill.GetPBMsgInfo(), typeof(System.Collections.Generic.List<GoddessSkill>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
					gs_PBMsgInfo.AddFldInfo(fldInfo);
				}
				// Runs after all fifteen AddFldInfo calls. A new field needs its own block above
				// this line, with an unused field number such as 16.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			// On every call after the first this returns the object built earlier, without
			// changing it.
			return gs_PBMsgInfo;
		}

		public int? dragon_kai {
			get {
				return _dragon_kai;
			}
			set {
				_dragon_kai = value;
			}
		}
		public int? dragon_xi {
			get {
				return _dragon_xi;
			}
			set {
				_dragon_xi = value;
			}
		}
		public int? dragon_nilin {
			get {
				return _dragon_nilin;
			}
			set {
				_dragon_nilin = value;
			}
		}
		public int? dragon_xue {
			get {
				return _dragon_xue;
			}
			set {
				_dragon_xue = value;
			}
		}
		public EffectsExShenji ch_shenji {
			get {
				return _ch_shenji;
			}
			set {
				_ch_shenji = value;
			}
		}
		public EffectsExShenji htn_shenji {
			get {
				return _htn_shenji;
			}
			set {
				_htn_shenji = value;
			}
		}
		public EffectsExShenji htw_shenji {
			get {
				return _htw_shenji;
			}
			set {
				_htw_shenji = value;
			}
		}
		public EffectsExShenji fp_shenji {
			get {
				return _fp_shenji;
			}
			set {
				_fp_shenji = value;
			}
		}
		public EffectsDragonStamp dragon_stamp {
			get {
				return _dragon_stamp;
			}
			set {
				_dragon_stamp = value;
			}
		}
		public BianshenSkill bs_skill {
			get {
				return _bs_skill;
			}
			set {
				_bs_skill = value;
			}
		}
		public BianshenSkill bs_skill_ex {
			get {
				return _bs_skill_ex;
			}
			set {
				_bs_skill_ex = value;
			}
		}
		public Yueqi yueqi {
			get {
				return _yueqi;
			}
			set {
				_yueqi = value;
			}
		}
		/// <summary>
		/// The setter stores the given list reference as is. Assigning null returns the field to
		/// its unset default.
		/// </summary>
		public System.Collections.Generic.List<YalongSKill> yl_skills {
			get {
				return _yl_skills;
			}
			set {
				_yl_skills = value;
			}
		}
		public System.Collections.Generic.List<BianshenSkill> bs_skills {
			get {
				return _bs_skills;
			}
			set {
				_bs_skills = value;
			}
		}
		/// <summary>
		/// This is the last of the three list properties and follows the same rules as yl_skills:
		/// it starts null and the setter stores the reference unchanged.
		/// </summary>
		public System.Collections.Generic.List<GoddessSkill> goddess_skills {
			get {
				return _goddess_skills;
			}
			set {
				_goddess_skills = value;
			}
		}
    }
}
