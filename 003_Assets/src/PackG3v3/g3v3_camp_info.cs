/*
 * Groups a camp number, two unsigned totals and a list of g3v3_member_info. Its descriptor is
 * built once, on the first GetPBMsgInfo call, either directly or while PKM2C_G3V3_VS_INFO
 * registers its camp fields. Building it pulls in the member descriptor the same way.
 */
namespace PackG3v3
{
	using PBBase;
	using System;
	using System.Collections.Generic;

	public class g3v3_camp_info : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		private UInt32? _camp;
		private UInt32? _total_score;
		private UInt32? _total_fight_fc;
		private List<g3v3_member_info> _members;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(80086);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(80752);
				gs_PBMsgInfo.tpCreateMsg = typeof(g3v3_camp_info);
				CPBFieldInfo Field = new CPBFieldInfo(1, "camp", false, false, null, typeof(UInt32), 0x10, false, false);
				gs_PBMsgInfo.AddFldInfo(Field);
				Field = new CPBFieldInfo(2, "total_score", false, false, null, typeof(UInt32), 0x10, false, false);
				gs_PBMsgInfo.AddFldInfo(Field);
				Field = new CPBFieldInfo(3, "total_fight_fc", false, false, null, typeof(UInt32), 0x10, false, false);
				gs_PBMsgInfo.AddFldInfo(Field);
				// Unlike the scalar entries, members passes true for both of the next two flags
				// and the list type, with the member descriptor as the nested element info.
				Field = new CPBFieldInfo(4, "members", true, true, g3v3_member_info.GetPBMsgInfo(), typeof(List<g3v3_member_info>), 0x15, false, false);
				gs_PBMsgInfo.AddFldInfo(Field);
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}

		public UInt32 camp
		{
			get
			{
				return this._camp.Value;
			}
			set
			{
				this._camp = value;
			}
		}

		public UInt32 total_score
		{
			get
			{
				return this._total_score.Value;
			}
			set
			{
				this._total_score = value;
			}
		}

		public UInt32 total_fight_fc
		{
			get
			{
				return this._total_fight_fc.Value;
			}
			set
			{
				this._total_fight_fc = value;
			}
		}

		/// <summary>
		/// Returns the stored list reference as is; it stays null until assigned, and neither
		/// accessor makes a copy.
		/// </summary>
		public List<g3v3_member_info> members
		{
			get
			{
				return this._members;
			}
			set
			{
				this._members = value;
			}
		}
	}
}
