/*
 * Wraps the list of per-team scores in PKM2C_TIANMO_SCORES_UPDATE, registered with PBBase as a
 * single message-typed field, number 1.
 */
using System.Collections.Generic;
using PBBase;
namespace PackTianmo
{
	public class PKM2C_TIANMO_SCORES_UPDATE : PBBase.IPBData
	{
		private List<TeamScore> _team_scores;
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			{
				if (gs_PBMsgInfo == null)
				{
					gs_PBMsgInfo = new PBBase.CPBMessageInfo();
					{
						gs_PBMsgInfo.strMsgName = "PKM2C_TIANMO_SCORES_UPDATE";
						gs_PBMsgInfo.strPkgName = "PackTianmo";
						gs_PBMsgInfo.tpCreateMsg = typeof(PackTianmo.PKM2C_TIANMO_SCORES_UPDATE);
						PBBase.CPBFieldInfo fInfo = null;
						// Passes TeamScore's descriptor as the nested message info, so the first
						// call here also builds TeamScore's descriptor if it does not exist yet.
						fInfo = new PBBase.CPBFieldInfo(1, "team_scores", true, true, TeamScore.GetPBMsgInfo(), typeof(List<TeamScore>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
						gs_PBMsgInfo.AddFldInfo(fInfo);
					}
					;
					gs_PBMsgInfo.AddFldInfoFinished();
				}
				;
				return gs_PBMsgInfo;
			}
		}
		public PKM2C_TIANMO_SCORES_UPDATE()
		{
		}
		public List<TeamScore> team_scores
		{
			get
			{
				// Returns null until a list is assigned.
				return this._team_scores;
			}
			set
			{
				this._team_scores = value;
			}
		}
	}
}
