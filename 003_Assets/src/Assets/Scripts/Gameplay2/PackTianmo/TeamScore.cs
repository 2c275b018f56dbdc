/*
 * Describes one team's entry in a score update (team id, lay and score) as a nested message that
 * PKM2C_TIANMO_SCORES_UPDATE holds in a list. It has its own static descriptor, built lazily.
 */
using System;
using PBBase;
namespace PackTianmo
{
	public class TeamScore : PBBase.IPBData
	{
		private System.Nullable<int> _team_id;
		private System.Nullable<byte> _lay;
		private System.Nullable<byte> _score;
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			{
				if (gs_PBMsgInfo == null)
				{
					gs_PBMsgInfo = new PBBase.CPBMessageInfo();
					{
						gs_PBMsgInfo.strMsgName = "TeamScore";
						gs_PBMsgInfo.strPkgName = "PackTianmo";
						gs_PBMsgInfo.tpCreateMsg = typeof(PackTianmo.TeamScore);
						PBBase.CPBFieldInfo fInfo = null;
						// All three fields pass false as the fourth argument, and each is exposed
						// through a non-nullable property.
						fInfo = new PBBase.CPBFieldInfo(1, "team_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
						gs_PBMsgInfo.AddFldInfo(fInfo);
						fInfo = new PBBase.CPBFieldInfo(2, "lay", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
						gs_PBMsgInfo.AddFldInfo(fInfo);
						fInfo = new PBBase.CPBFieldInfo(3, "score", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
						gs_PBMsgInfo.AddFldInfo(fInfo);
					}
					;
					gs_PBMsgInfo.AddFldInfoFinished();
				}
				;
				return gs_PBMsgInfo;
			}
		}
		public TeamScore()
		{
		}
		public int team_id
		{
			get
			{
				// Reading any of the three properties before it is set throws
				// InvalidOperationException from Nullable.Value. The byte-typed lay and score hold
				// only 0 to 255.
				return this._team_id.Value;
			}
			set
			{
				this._team_id = value;
			}
		}
		public byte lay
		{
			get
			{
				return this._lay.Value;
			}
			set
			{
				this._lay = value;
			}
		}
		public byte score
		{
			get
			{
				return this._score.Value;
			}
			set
			{
				this._score = value;
			}
		}
	}
}
