/*
 * Describes a reply message that carries a list of HitLog entries, an unsigned short and a list of
 * ints. GetPBMsgInfo caches its metadata after the first build. That build also builds HitLog's
 * metadata for the nested list. The field numbers are 1, 2 and 4, which shows that numbering need
 * not be contiguous.
 */
using System.Collections.Generic;
using PBBase;

namespace PackPetRefresh
{
	public class M2C_CH_PET_GET_REFRESH_PET_INFO : IPBData
	{
		public M2C_CH_PET_GET_REFRESH_PET_INFO()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (M2C_CH_PET_GET_REFRESH_PET_INFO.gs_PBMsgInfo == null)
			{
				M2C_CH_PET_GET_REFRESH_PET_INFO.gs_PBMsgInfo = new CPBMessageInfo();
				M2C_CH_PET_GET_REFRESH_PET_INFO.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(143728);
				M2C_CH_PET_GET_REFRESH_PET_INFO.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(144536);
				M2C_CH_PET_GET_REFRESH_PET_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_GET_REFRESH_PET_INFO);
				// This nested list follows the same pattern as the other repeated message fields:
				// both leading flags are true, the element type's metadata is passed, and the type
				// code is 21.
				CPBFieldInfo field = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(144602), true, true, HitLog.GetPBMsgInfo(), typeof(List<HitLog>), 21, false, false);
				M2C_CH_PET_GET_REFRESH_PET_INFO.gs_PBMsgInfo.AddFldInfo(field);
				// The ushort field gets type code 15. This is distinct from the codes 11 and 12
				// used for short and int elsewhere.
				field = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(144628), false, false, null, typeof(ushort), 15, false, false);
				M2C_CH_PET_GET_REFRESH_PET_INFO.gs_PBMsgInfo.AddFldInfo(field);
				// This repeated int field keeps both leading flags true but passes null for nested
				// metadata, because its elements are scalars with type code 12.
				field = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(144660), true, true, null, typeof(List<int>), 12, false, false);
				M2C_CH_PET_GET_REFRESH_PET_INFO.gs_PBMsgInfo.AddFldInfo(field);
				M2C_CH_PET_GET_REFRESH_PET_INFO.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_CH_PET_GET_REFRESH_PET_INFO.gs_PBMsgInfo;
		}

		public List<HitLog> arr_hit_log
		{
			get
			{
				return this._arr_hit_log;
			}
			set
			{
				this._arr_hit_log = value;
			}
		}

		public ushort multi_discount
		{
			get
			{
				return this._multi_discount.Value;
			}
			set
			{
				this._multi_discount = new ushort?(value);
			}
		}

		/// <summary>
		/// This has the same name as the request's string property, but here it is a list of ints
		/// under field number 4.
		/// </summary>
		public List<int> auto_xianji_types
		{
			get
			{
				return this._auto_xianji_types;
			}
			set
			{
				this._auto_xianji_types = value;
			}
		}

		private List<HitLog> _arr_hit_log;

		private ushort? _multi_discount;

		private List<int> _auto_xianji_types;

		private static CPBMessageInfo gs_PBMsgInfo;
	}
}
