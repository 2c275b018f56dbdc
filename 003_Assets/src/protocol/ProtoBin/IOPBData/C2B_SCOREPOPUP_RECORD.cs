/*
 * Describes a two-int message in package "ScorePopup" and holds its values. GetPBMsgInfo lazily
 * builds one shared descriptor that lists each field's number, name and wire type, and the two
 * properties read and write nullable backing fields.
 */
using PBBase;

namespace PackScorePopup
{
    public class C2B_SCOREPOPUP_RECORD : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        private int? _options;
        private int? _node;

        public C2B_SCOREPOPUP_RECORD()
        {
        }

		public static CPBMessageInfo GetPBMsgInfo()
		{
			// The descriptor is built on the first call only and reused by every later call, so
			// its fields are added just once.
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = "ScorePopup";
				gs_PBMsgInfo.strMsgName = "C2B_SCOREPOPUP_RECORD";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_SCOREPOPUP_RECORD);

				CPBFieldInfo	info;


                info = new CPBFieldInfo(1, "options", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);

                info = new CPBFieldInfo(2, "node", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);

				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int options
		{
			get
			{
				// Reading options before it is assigned throws InvalidOperationException, because
				// .Value is taken on an empty int?; node behaves the same way.
				return _options.Value;
			}
			set
			{
				_options = value;
			}
		}

		public int node
		{
			get
			{
				return _node.Value;
			}
			set
			{
				_node = value;
			}
		}

	}
}
