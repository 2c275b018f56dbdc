/*
 * Describes a message in package PackTianmo carrying an int id, a long id, a nickname string and a
 * list of ints. On its first call, GetPBMsgInfo fills a static descriptor: it adds the four fields
 * as numbers 1 to 4 in that order, then sets the names and the type to create, and finishes with
 * AddFldInfoFinished. Later calls skip all of this and return the cached object.
 */
using System.Collections.Generic;
using PBBase;
namespace PackTianmo
{
	public class PKB2C_TIANMO_BOSS_KILLER_GET : IPBData
	{
		public int child_game_type_id
		{
			get
			{
				// Like killer_gcid, this throws InvalidOperationException when read before being
				// set, while the string and list properties return null instead.
				return this._child_game_type_id.Value;
			}
			set
			{
				this._child_game_type_id = new int?(value);
			}
		}
		
		public long killer_gcid
		{
			get
			{
				return this._killer_gcid.Value;
			}
			set
			{
				this._killer_gcid = new long?(value);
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
		
		public List<int> rand_boss_time
		{
			get
			{
				return this._rand_boss_time;
			}
			set
			{
				this._rand_boss_time = value;
			}
		}


		public PKB2C_TIANMO_BOSS_KILLER_GET()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (PKB2C_TIANMO_BOSS_KILLER_GET.gs_PBMsgInfo == null)
			{
				// Stored before the fields are added, so the static holds the object even while it
				// is still being filled.
				PKB2C_TIANMO_BOSS_KILLER_GET.gs_PBMsgInfo = new CPBMessageInfo();
				CPBFieldInfo info = new CPBFieldInfo(1, "child_game_type_id", false, false, null, typeof(int), 12, false, false);
				PKB2C_TIANMO_BOSS_KILLER_GET.gs_PBMsgInfo.AddFldInfo(info);
				info = new CPBFieldInfo(2, "killer_gcid", false, false, null, typeof(long), 13, false, false);
				PKB2C_TIANMO_BOSS_KILLER_GET.gs_PBMsgInfo.AddFldInfo(info);
				info = new CPBFieldInfo(3, "killer_nick", false, true, null, typeof(string), 20, false, false);
				PKB2C_TIANMO_BOSS_KILLER_GET.gs_PBMsgInfo.AddFldInfo(info);
				info = new CPBFieldInfo(4, "rand_boss_time", true, true, null, typeof(List<int>), 12, false, false);
				PKB2C_TIANMO_BOSS_KILLER_GET.gs_PBMsgInfo.AddFldInfo(info);
				PKB2C_TIANMO_BOSS_KILLER_GET.gs_PBMsgInfo.strMsgName = "PKB2C_TIANMO_BOSS_KILLER_GET";
				PKB2C_TIANMO_BOSS_KILLER_GET.gs_PBMsgInfo.strPkgName = "PackTianmo";
				PKB2C_TIANMO_BOSS_KILLER_GET.gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_TIANMO_BOSS_KILLER_GET);
				PKB2C_TIANMO_BOSS_KILLER_GET.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return PKB2C_TIANMO_BOSS_KILLER_GET.gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo;
		private int? _child_game_type_id;
		private long? _killer_gcid;
		private string _killer_nick;
		private List<int> _rand_boss_time;
	}
}
