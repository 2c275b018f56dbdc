/*
 * Pairs a team id with a 64-bit harm value as the PackTianmo message TeamTianmoInfo. Its
 * descriptor, built once on the first call, registers field 1 as team_id (INT32) and field 2 as
 * harm (INT64).
 */
using System;
using PBBase;
namespace PackTianmo
{
	public class TeamTianmoInfo : PBBase.IPBData
	{
		private System.Nullable<int> _team_id;
		private System.Nullable<Int64> _harm;
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			{
				if (gs_PBMsgInfo == null)
				{
					gs_PBMsgInfo = new PBBase.CPBMessageInfo();
					{
						gs_PBMsgInfo.strMsgName = "TeamTianmoInfo";
						gs_PBMsgInfo.strPkgName = "PackTianmo";
						gs_PBMsgInfo.tpCreateMsg = typeof(PackTianmo.TeamTianmoInfo);
						PBBase.CPBFieldInfo fInfo = null;
						fInfo = new PBBase.CPBFieldInfo(1, "team_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
						gs_PBMsgInfo.AddFldInfo(fInfo);
						fInfo = new PBBase.CPBFieldInfo(2, "harm", false, false, null, typeof(Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
						gs_PBMsgInfo.AddFldInfo(fInfo);
					}
					;
					gs_PBMsgInfo.AddFldInfoFinished();
				}
				;
				return gs_PBMsgInfo;
			}
		}
		public TeamTianmoInfo()
		{
		}
		public int team_id
		{
			get
			{
				return this._team_id.Value;
			}
			set
			{
				this._team_id = value;
			}
		}
		public Int64 harm
		{
			get
			{
				// Throws InvalidOperationException if harm was never set. Int64 holds values
				// beyond the int range that team_id and tianshen_harm_total use.
				return this._harm.Value;
			}
			set
			{
				this._harm = value;
			}
		}
	}
}
