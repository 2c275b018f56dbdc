/*
 * A message with one field, the int32 level_key. GetPBMsgInfo builds the descriptor only while the
 * static field is still null. It registers field 1 and then calls AddFldInfoFinished, and each
 * later call returns the cached object.
 */
using System;
using PBBase;

namespace PackBestTeam
{
	public class C2PKB_BEST_TEAM_SHOW_CHAMPION : PBBase.IPBData
	{
		static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public C2PKB_BEST_TEAM_SHOW_CHAMPION()
		{
			this.OnInit();
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			bool flag = gs_PBMsgInfo == null;
			if (flag)
			{
				CPBFieldInfo info;
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_BEST_TEAM_SHOW_CHAMPION);
				gs_PBMsgInfo.strMsgName = "C2PKB_BEST_TEAM_SHOW_CHAMPION";
				gs_PBMsgInfo.strPkgName = "com.tencent.wstt.gt.packet.packetdefine";

				info = new CPBFieldInfo(
					1,
					"level_key",
					false,
					true,
					null,
					typeof(System.Int32),
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
					false,
					false
				);
				gs_PBMsgInfo.AddFldInfo(info);

				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}

		/// <summary>
		/// This stays null until it is assigned, so an unset level_key can be told apart from 0.
		/// The property returns the nullable value as it is.
		/// </summary>
		private System.Int32? _level_key = null;
		public System.Int32? level_key
		{
		  get { return _level_key; }
		  set { _level_key = value; }
		}
	}
}
