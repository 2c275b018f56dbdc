/*
 * Carries an end time, a flag and two g3v3_camp_info objects. GetPBMsgInfo builds its descriptor
 * once and caches it in a static. Registering camp_a and camp_b calls g3v3_camp_info.GetPBMsgInfo,
 * which in turn builds the member descriptor, so the whole nested chain is created on first use.
 */
namespace PackG3v3
{
	using PBBase;
	using System;

	public class PKM2C_G3V3_VS_INFO : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		private UInt32? _end_time;
		private bool? _is_star;
		private g3v3_camp_info _camp_a;
		private g3v3_camp_info _camp_b;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(80086);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(80842);
				gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_G3V3_VS_INFO);
				CPBFieldInfo Field = new CPBFieldInfo(1, "end_time", false, false, null, typeof(UInt32), 0x10, false, false);
				gs_PBMsgInfo.AddFldInfo(Field);
				Field = new CPBFieldInfo(2, "is_star", false, false, null, typeof(bool), 0x11, false, false);
				gs_PBMsgInfo.AddFldInfo(Field);
				// Both camp fields are given the same cached descriptor instance from
				// g3v3_camp_info.GetPBMsgInfo.
				Field = new CPBFieldInfo(3, "camp_a", false, false, g3v3_camp_info.GetPBMsgInfo(), typeof(g3v3_camp_info), 0x15, false, false);
				gs_PBMsgInfo.AddFldInfo(Field);
				Field = new CPBFieldInfo(4, "camp_b", false, false, g3v3_camp_info.GetPBMsgInfo(), typeof(g3v3_camp_info), 0x15, false, false);
				gs_PBMsgInfo.AddFldInfo(Field);
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}

		/// <summary>
		/// end_time and is_star throw InvalidOperationException when read before being set, while
		/// camp_a and camp_b simply return null.
		/// </summary>
		public UInt32 end_time
		{
			get
			{
				return this._end_time.Value;
			}
			set
			{
				this._end_time = value;
			}
		}

		public bool is_star
		{
			get
			{
				return this._is_star.Value;
			}
			set
			{
				this._is_star = value;
			}
		}

		public g3v3_camp_info camp_a
		{
			get
			{
				return this._camp_a;
			}
			set
			{
				this._camp_a = value;
			}
		}

		public g3v3_camp_info camp_b
		{
			get
			{
				return this._camp_b;
			}
			set
			{
				this._camp_b = value;
			}
		}
	}
}
