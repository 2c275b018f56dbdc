/*
 * Holds one team member's record as properties over private backing fields, and exposes a lazily
 * built CPBMessageInfo with ten numbered fields. That descriptor embeds appear_base's descriptor
 * for the appearance field. In turn, team_detail_info's descriptor embeds this one for its members
 * list.
 */
using JLSGUbWRWlHBPFk832;
using PackHeroWay;
using PackTeam;
using PBBase;
namespace PackHeroWay
{
	public class team_member : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		private string _nick;
		/// <summary>
		/// Value fields are nullable so an unassigned one stays null. The fc, level, vip, prof,
		/// is_confirm and cid getters read through .Value and throw InvalidOperationException until
		/// a value is set.
		/// </summary>
		private uint? _fc;
		private uint? _level;
		private int? _vip;
		private string _unique_key;
		/// <summary>
		/// Nothing here creates an appear_base, so this stays null until assigned.
		/// </summary>
		private appear_base _appear_base_data;
		private int? _is_cpt;
		private int? _prof;
		private int? _is_confirm;
		private int? _cid;
		public string nick
		{
			get
			{
				return _nick;
			}
			set
			{
				_nick = value;
			}
		}
		public uint fc
		{
			get
			{
				return _fc.Value;
			}
			set
			{
				_fc = value;
			}
		}
		public uint level
		{
			get
			{
				return _level.Value;
			}
			set
			{
				_level = value;
			}
		}
		public int vip
		{
			get
			{
				return _vip.Value;
			}
			set
			{
				_vip = value;
			}
		}
		public string unique_key
		{
			get
			{
				return _unique_key;
			}
			set
			{
				_unique_key = value;
			}
		}
		public appear_base appear_base_data
		{
			get
			{
				return _appear_base_data;
			}
			set
			{
				_appear_base_data = value;
			}
		}
		/// <summary>
		/// Unlike the other numeric properties, is_cpt exposes int? directly. Reading it before
		/// assignment yields null instead of throwing.
		/// </summary>
		public int? is_cpt
		{
			get
			{
				return _is_cpt;
			}
			set
			{
				_is_cpt = value;
			}
		}
		public int prof
		{
			get
			{
				return _prof.Value;
			}
			set
			{
				_prof = value;
			}
		}
		public int is_confirm
		{
			get
			{
				return _is_confirm.Value;
			}
			set
			{
				_is_confirm = value;
			}
		}
		public int cid
		{
			get
			{
				return _cid.Value;
			}
			set
			{
				_cid = value;
			}
		}
		/// <summary>
		/// Fills the static cache on the first call and returns that same instance afterwards. It
		/// passes the same package-name argument (107278) as team_detail_info, with a different
		/// message-name argument.
		/// </summary>
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(107278);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28026);
				gs_PBMsgInfo.tpCreateMsg = typeof(team_member);
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18962), false, false, null, typeof(string), 20, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28052), false, false, null, typeof(uint), 16, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13566), false, false, null, typeof(uint), 16, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14076), false, false, null, typeof(int), 12, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22198), false, false, null, typeof(string), 20, false, false));
				// Nested-message entry that passes appear_base's descriptor and type, so building
				// this descriptor also runs appear_base.GetPBMsgInfo.
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28060), false, true, appear_base.GetPBMsgInfo(), typeof(appear_base), 21, false, false));
				// Sets the same second flag as the nested entry above but passes no nested
				// descriptor. It matches _is_cpt by position and type.
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28110), false, true, null, typeof(int), 12, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(8, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22938), false, false, null, typeof(int), 12, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(9, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48498), false, false, null, typeof(int), 12, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(10, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23464), false, false, null, typeof(int), 12, false, false));
				// Closes the list after entry 10, so new field entries go above this call.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
