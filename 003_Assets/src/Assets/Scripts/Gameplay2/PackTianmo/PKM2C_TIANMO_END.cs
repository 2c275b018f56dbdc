/*
 * Holds the PackTianmo message PKM2C_TIANMO_END: the gcid of a killed boss and a killer's nick. It
 * describes both values to the PBBase layer through a shared CPBMessageInfo that is built lazily.
 * That descriptor maps field 1 to kill_boss_gcid and field 2 to killer_nick.
 */
using System;
using PBBase;
namespace PackTianmo
{
	public class PKM2C_TIANMO_END : PBBase.IPBData
	{
		private System.Nullable<Int64> _kill_boss_gcid;
		private string _killer_nick;
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			{
				if (gs_PBMsgInfo == null)
				{
					gs_PBMsgInfo = new PBBase.CPBMessageInfo();
					{
						gs_PBMsgInfo.strMsgName = "PKM2C_TIANMO_END";
						gs_PBMsgInfo.strPkgName = "PackTianmo";
						gs_PBMsgInfo.tpCreateMsg = typeof(PackTianmo.PKM2C_TIANMO_END);
						PBBase.CPBFieldInfo fInfo = null;
						fInfo = new PBBase.CPBFieldInfo(1, "kill_boss_gcid", false, false, null, typeof(Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
						gs_PBMsgInfo.AddFldInfo(fInfo);
						fInfo = new PBBase.CPBFieldInfo(2, "killer_nick", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
						gs_PBMsgInfo.AddFldInfo(fInfo);
					}
					;
					gs_PBMsgInfo.AddFldInfoFinished();
				}
				;
				return gs_PBMsgInfo;
			}
		}
		public PKM2C_TIANMO_END()
		{
		}
		public Int64 kill_boss_gcid
		{
			get
			{
				// Throws InvalidOperationException when the field was never set, because the
				// nullable backing field has no value. killer_nick instead returns null when
				// unset.
				return this._kill_boss_gcid.Value;
			}
			set
			{
				this._kill_boss_gcid = value;
			}
		}
		public string killer_nick
		{
			get
			{
				return this._killer_nick;
			}
			set
			{
				this._killer_nick = value;
			}
		}
	}
}
