/*
 * Describes a message holding one unsigned id. GetPBMsgInfo registers id as field 1 in a
 * descriptor built on the first call and cached in a static field for every later call.
 */
using PBBase;
namespace PackTitle
{
	public class C2M_TITLE_SHOW_TITLE : IPBData
	{
		public uint id
		{
			get
			{
				// Throws InvalidOperationException if id was never set or filled in, because the
				// backing uint? is still null.
				return this._id.Value;
			}
			set
			{
				this._id = new uint?(value);
			}
		}
		public C2M_TITLE_SHOW_TITLE()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (C2M_TITLE_SHOW_TITLE.gs_PBMsgInfo == null)
			{
				C2M_TITLE_SHOW_TITLE.gs_PBMsgInfo = new CPBMessageInfo();
				CPBFieldInfo info = new CPBFieldInfo(1, "id", false, false, null, typeof(uint), 16, false, false);
				C2M_TITLE_SHOW_TITLE.gs_PBMsgInfo.AddFldInfo(info);
				C2M_TITLE_SHOW_TITLE.gs_PBMsgInfo.strMsgName = "C2M_TITLE_SHOW_TITLE";
				C2M_TITLE_SHOW_TITLE.gs_PBMsgInfo.strPkgName = "PackTitle";
				C2M_TITLE_SHOW_TITLE.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TITLE_SHOW_TITLE);
				C2M_TITLE_SHOW_TITLE.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2M_TITLE_SHOW_TITLE.gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo;
		private uint? _id;
	}
}
