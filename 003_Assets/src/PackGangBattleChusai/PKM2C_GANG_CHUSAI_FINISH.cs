/*
 * Describes a message holding the winning camp number and a list of per-camp results. It builds a
 * static field table once, which the PBBase layer reads to map tags 1 and 2 onto the properties
 * below.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using PBBase;

namespace PackGangBattleChusai
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public class PKM2C_GANG_CHUSAI_FINISH : IPBData
	{
		private uint? _win_camp;
		private List<camp_result> _camps = new List<camp_result>();

		public PKM2C_GANG_CHUSAI_FINISH()
		{
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// The table is built on the first call and cached in gs_PBMsgInfo, so later calls return
		/// the same instance.
		/// </summary>
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackGangBattleChusai";

				gs_PBMsgInfo.strMsgName = "PKM2C_GANG_CHUSAI_FINISH";
				gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_GANG_CHUSAI_FINISH);

				{
					CPBFieldInfo field = new CPBFieldInfo(1, "win_camp", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
					gs_PBMsgInfo.AddFldInfo(field);
				}

				{
					// Links camp_result's own table, so building this table also builds that one.
					CPBFieldInfo field = new CPBFieldInfo(2, "camps", true, true, camp_result.GetPBMsgInfo(), typeof(List<camp_result>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
					gs_PBMsgInfo.AddFldInfo(field);
				}

				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public uint win_camp
		{
			// Reading this before a value is set throws, because the nullable backing field has no
			// value.
			get { return _win_camp.Value; }
			set { _win_camp = value; }
		}
		public List<camp_result> camps
		{
			get { return _camps; }
			set { _camps = value;}
		}
	}
}
