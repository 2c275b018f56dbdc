/*
 * Describes a request message with two byte fields and one string field. GetPBMsgInfo builds the
 * metadata once and registers fields 1 to 3 with their CLR types and type codes. The properties
 * keep their values in nullable or reference backing fields, so a field stays null until it is
 * set.
 */
using PBBase;

namespace PackPetRefresh
{
	public class C2M_CH_PET_REFRESH_PET : IPBData
	{
		public C2M_CH_PET_REFRESH_PET()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (C2M_CH_PET_REFRESH_PET.gs_PBMsgInfo == null)
			{
				C2M_CH_PET_REFRESH_PET.gs_PBMsgInfo = new CPBMessageInfo();
				C2M_CH_PET_REFRESH_PET.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(143728);
				C2M_CH_PET_REFRESH_PET.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(144698);
				C2M_CH_PET_REFRESH_PET.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_PET_REFRESH_PET);
				// The byte fields pair typeof(byte) with type code 14 and pass null in the
				// nested-message slot, because they are scalars.
				CPBFieldInfo field = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(143862), false, false, null, typeof(byte), 14, false, false);
				C2M_CH_PET_REFRESH_PET.gs_PBMsgInfo.AddFldInfo(field);
				field = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116266), false, false, null, typeof(byte), 14, false, false);
				C2M_CH_PET_REFRESH_PET.gs_PBMsgInfo.AddFldInfo(field);
				// Field 3 uses type code 20 for string and sets its fourth argument to true. Its
				// name key 144660 is also the key of the reply's List<int> field 4.
				field = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(144660), false, true, null, typeof(string), 20, false, false);
				C2M_CH_PET_REFRESH_PET.gs_PBMsgInfo.AddFldInfo(field);
				C2M_CH_PET_REFRESH_PET.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2M_CH_PET_REFRESH_PET.gs_PBMsgInfo;
		}

		public byte egg_type
		{
			get
			{
				// Reading this before any set throws InvalidOperationException, because the getter
				// takes Value of an empty byte?.
				return this._egg_type.Value;
			}
			set
			{
				this._egg_type = new byte?(value);
			}
		}

		public byte multi
		{
			get
			{
				return this._multi.Value;
			}
			set
			{
				this._multi = new byte?(value);
			}
		}

		/// <summary>
		/// This returns null until it is assigned, because the backing field is a plain string.
		/// </summary>
		public string auto_xianji_types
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

		private byte? _egg_type;

		private byte? _multi;

		private string _auto_xianji_types;

		private static CPBMessageInfo gs_PBMsgInfo;
	}
}
