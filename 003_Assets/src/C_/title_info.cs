/*
 * Describes one title entry with four unsigned values: id, expire, is_show and is_active.
 * M2C_TITLE_GET_INFO uses this type's cached descriptor for its list and tuteng fields. Whichever
 * caller reaches GetPBMsgInfo first builds that descriptor, once for all of them.
 */
using PBBase;
namespace PackTitle
{
	public class title_info : IPBData
	{
		public uint id
		{
			get
			{
				// Each of the four getters throws InvalidOperationException until its value is
				// set, so a partly filled entry fails on the first unset read.
				return this._id.Value;
			}
			set
			{
				this._id = new uint?(value);
			}
		}
		
		public uint expire
		{
			get
			{
				return this._expire.Value;
			}
			set
			{
				this._expire = new uint?(value);
			}
		}
		
		public uint is_show
		{
			get
			{
				return this._is_show.Value;
			}
			set
			{
				this._is_show = new uint?(value);
			}
		}
		
		public uint is_active
		{
			get
			{
				return this._is_active.Value;
			}
			set
			{
				this._is_active = new uint?(value);
			}
		}


		public title_info()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (title_info.gs_PBMsgInfo == null)
			{
				title_info.gs_PBMsgInfo = new CPBMessageInfo();
				CPBFieldInfo info;
				info = new CPBFieldInfo(1, "id", false, false, null, typeof(uint), 16, false, false);
				title_info.gs_PBMsgInfo.AddFldInfo(info);
				info = new CPBFieldInfo(2, "expire", false, false, null, typeof(uint), 16, false, false);
				title_info.gs_PBMsgInfo.AddFldInfo(info);
				info = new CPBFieldInfo(3, "is_show", false, false, null, typeof(uint), 16, false, false);
				title_info.gs_PBMsgInfo.AddFldInfo(info);
				info = new CPBFieldInfo(4, "is_active", false, false, null, typeof(uint), 16, false, false);
				title_info.gs_PBMsgInfo.AddFldInfo(info);
				title_info.gs_PBMsgInfo.strMsgName = "title_info";
				title_info.gs_PBMsgInfo.strPkgName = "PackTitle";
				title_info.gs_PBMsgInfo.tpCreateMsg = typeof(title_info);
				title_info.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return title_info.gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo;
		private uint? _id;
		private uint? _expire;
		private uint? _is_show;
		private uint? _is_active;
	}
}
