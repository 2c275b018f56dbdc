/*
 * Describes a camp number paired with a score. Its static field table is created on the first
 * GetPBMsgInfo call and reused afterwards.
 */
using System.Runtime.InteropServices;
using PBBase;

namespace PackGangBattleJuesai
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public class camp_info_base : IPBData
	{
		private uint? _camp;
		private uint? _score;

		public camp_info_base()
		{
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackGangBattleJuesai";

				gs_PBMsgInfo.strMsgName = "camp_info_base";
				gs_PBMsgInfo.tpCreateMsg = typeof(camp_info_base);

				{
					CPBFieldInfo field = new CPBFieldInfo(1, "camp", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
					gs_PBMsgInfo.AddFldInfo(field);
				}

				{
					// Tag 2 maps score to an unsigned 32-bit integer, so a negative score cannot
					// be held.
					CPBFieldInfo field = new CPBFieldInfo(2, "score", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
					gs_PBMsgInfo.AddFldInfo(field);
				}

				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public uint camp
		{
			get { return _camp.Value; }
			set { _camp = value; }
		}
		public uint score
		{
			// Like camp, reading score before it is set throws InvalidOperationException from the
			// empty nullable.
			get { return _score.Value; }
			set { _score = value; }
		}
	}
}
