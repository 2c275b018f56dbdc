/*
 * Carries the PackTianmo message PKM2C_TIANMO_INFO_UPDATE: a team's status and its expiry, the
 * boss-room team count, status, rank and harm, and a tianshen harm total. GetPBMsgInfo builds the
 * static field descriptor on its first call and returns that same instance afterwards. The
 * properties only read and write nullable backing fields, so an unset field reads as null instead
 * of throwing.
 */
using System;
using PBBase;
namespace PackTianmo
{
	public class PKM2C_TIANMO_INFO_UPDATE : PBBase.IPBData
	{
		private System.Nullable<byte> _status;
		private System.Nullable<int> _status_expire;
		private System.Nullable<byte> _boss_room_team_num;
		private System.Nullable<byte> _boss_room_status;
		private System.Nullable<int> _team_id;
		private System.Nullable<byte> _boss_room_rank;
		private System.Nullable<Int64> _boss_room_harm;
		private System.Nullable<int> _tianshen_harm_total;
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			{
				// Only the first call builds the descriptor. It sets the name, package and type,
				// then adds every field, and calls AddFldInfoFinished last, once, after the final
				// AddFldInfo.
				if (gs_PBMsgInfo == null)
				{
					gs_PBMsgInfo = new PBBase.CPBMessageInfo();
					{
						gs_PBMsgInfo.strMsgName = "PKM2C_TIANMO_INFO_UPDATE";
						gs_PBMsgInfo.strPkgName = "PackTianmo";
						gs_PBMsgInfo.tpCreateMsg = typeof(PackTianmo.PKM2C_TIANMO_INFO_UPDATE);
						PBBase.CPBFieldInfo fInfo = null;
						// Field numbers do not follow declaration order: team_id is number 1,
						// status starts at 4, and no field is registered as 2 or 3. Every field
						// here passes true as the fourth argument, as killer_nick does, and each
						// such field is exposed as a nullable or string property.
						fInfo = new PBBase.CPBFieldInfo(1, "team_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
						gs_PBMsgInfo.AddFldInfo(fInfo);
						fInfo = new PBBase.CPBFieldInfo(4, "status", false, true, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
						gs_PBMsgInfo.AddFldInfo(fInfo);
						fInfo = new PBBase.CPBFieldInfo(5, "status_expire", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
						gs_PBMsgInfo.AddFldInfo(fInfo);
						fInfo = new PBBase.CPBFieldInfo(6, "boss_room_team_num", false, true, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
						gs_PBMsgInfo.AddFldInfo(fInfo);
						fInfo = new PBBase.CPBFieldInfo(7, "boss_room_status", false, true, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
						gs_PBMsgInfo.AddFldInfo(fInfo);
						fInfo = new PBBase.CPBFieldInfo(8, "boss_room_rank", false, true, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
						gs_PBMsgInfo.AddFldInfo(fInfo);
						fInfo = new PBBase.CPBFieldInfo(9, "boss_room_harm", false, true, null, typeof(Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
						gs_PBMsgInfo.AddFldInfo(fInfo);
						fInfo = new PBBase.CPBFieldInfo(10, "tianshen_harm_total", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
						gs_PBMsgInfo.AddFldInfo(fInfo);
					}
					;
					gs_PBMsgInfo.AddFldInfoFinished();
				}
				;
				return gs_PBMsgInfo;
			}
		}
		public PKM2C_TIANMO_INFO_UPDATE()
		{
		}
		/// <summary>
		/// The property is a byte, so values range from 0 to 255. Check HasValue before reading
		/// Value, since an unset status stays null.
		/// </summary>
		public System.Nullable<byte> status
		{
			get
			{
				return this._status;
			}
			set
			{
				this._status = value;
			}
		}
		public System.Nullable<int> status_expire
		{
			get
			{
				return this._status_expire;
			}
			set
			{
				this._status_expire = value;
			}
		}
		public System.Nullable<byte> boss_room_team_num
		{
			get
			{
				return this._boss_room_team_num;
			}
			set
			{
				this._boss_room_team_num = value;
			}
		}
		public System.Nullable<byte> boss_room_status
		{
			get
			{
				return this._boss_room_status;
			}
			set
			{
				this._boss_room_status = value;
			}
		}
		public System.Nullable<int> team_id
		{
			get
			{
				return this._team_id;
			}
			set
			{
				this._team_id = value;
			}
		}
		public System.Nullable<byte> boss_room_rank
		{
			get
			{
				return this._boss_room_rank;
			}
			set
			{
				this._boss_room_rank = value;
			}
		}
		public System.Nullable<Int64> boss_room_harm
		{
			get
			{
				return this._boss_room_harm;
			}
			set
			{
				this._boss_room_harm = value;
			}
		}
		public System.Nullable<int> tianshen_harm_total
		{
			get
			{
				return this._tianshen_harm_total;
			}
			set
			{
				this._tianshen_harm_total = value;
			}
		}
	}
}
