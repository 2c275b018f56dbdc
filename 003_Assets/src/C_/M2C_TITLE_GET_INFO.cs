/*
 * Describes a message with a count, a list of title_info entries and one more title_info under
 * tuteng. Its descriptor is built on the first call and cached. The two nested fields point at
 * title_info's own descriptor, which the nested GetPBMsgInfo call builds if needed and which is
 * then shared rather than rebuilt.
 */
using System.Collections.Generic;
using PBBase;
namespace PackTitle
{
	public class M2C_TITLE_GET_INFO : IPBData
	{
		public uint active_num
		{
			get
			{
				// Throws if active_num was never set, while list and tuteng read as null when
				// unset.
				return this._active_num.Value;
			}
			set
			{
				this._active_num = new uint?(value);
			}
		}
		
		public List<title_info> list
		{
			get
			{
				return this._list;
			}
			set
			{
				this._list = value;
			}
		}
		
		public title_info tuteng
		{
			get
			{
				return this._tuteng;
			}
			set
			{
				this._tuteng = value;
			}
		}


		public M2C_TITLE_GET_INFO()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (M2C_TITLE_GET_INFO.gs_PBMsgInfo == null)
			{
				M2C_TITLE_GET_INFO.gs_PBMsgInfo = new CPBMessageInfo();
				CPBFieldInfo info = new CPBFieldInfo(1, "active_num", false, false, null, typeof(uint), 16, false, false);
				M2C_TITLE_GET_INFO.gs_PBMsgInfo.AddFldInfo(info);
				// Field numbers 1 to 3 follow the order in which the fields are added.
				info = new CPBFieldInfo(2, "list", true, true, title_info.GetPBMsgInfo(), typeof(List<title_info>), 21, false, false);
				M2C_TITLE_GET_INFO.gs_PBMsgInfo.AddFldInfo(info);
				info = new CPBFieldInfo(3, "tuteng", false, true, title_info.GetPBMsgInfo(), typeof(title_info), 21, false, false);
				M2C_TITLE_GET_INFO.gs_PBMsgInfo.AddFldInfo(info);
				M2C_TITLE_GET_INFO.gs_PBMsgInfo.strMsgName = "M2C_TITLE_GET_INFO";
				M2C_TITLE_GET_INFO.gs_PBMsgInfo.strPkgName = "PackTitle";
				M2C_TITLE_GET_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TITLE_GET_INFO);
				M2C_TITLE_GET_INFO.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_TITLE_GET_INFO.gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo;
		private uint? _active_num;
		private List<title_info> _list;
		private title_info _tuteng;
	}
}
