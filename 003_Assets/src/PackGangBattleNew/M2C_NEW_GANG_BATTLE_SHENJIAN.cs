/*
 * Describes a message with two unsigned integer fields and one string field. GetPBMsgInfo builds
 * and caches the descriptor on the first call. The uint properties wrap nullable backing fields,
 * so a value that was never set stays null inside the object.
 */
namespace PackGangBattleNew
{
    public class M2C_NEW_GANG_BATTLE_SHENJIAN : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// This stays null until a value is assigned. In that case the getter's .Value throws
        /// InvalidOperationException instead of returning zero.
        /// </summary>
        private uint? _next_sj_create_time;
        private uint? _next_sj_dispeare_time;
        private string _sj_player_nick;

        public M2C_NEW_GANG_BATTLE_SHENJIAN() { }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo != null)
            {
                return gs_PBMsgInfo;
            }
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
            gs_PBMsgInfo.strMsgName = "M2C_NEW_GANG_BATTLE_SHENJIAN";
            gs_PBMsgInfo.tpCreateMsg = typeof(M2C_NEW_GANG_BATTLE_SHENJIAN);
            PBBase.CPBFieldInfo info = new PBBase.CPBFieldInfo(1, "next_sj_create_time", false, false, null, typeof(uint), 0x10, false, false);
            gs_PBMsgInfo.AddFldInfo(info);
            info = new PBBase.CPBFieldInfo(2, "next_sj_dispeare_time", false, false, null, typeof(uint), 0x10, false, false);
            gs_PBMsgInfo.AddFldInfo(info);
            // The string field passes no nested descriptor and uses a different type code from the
            // two uint fields registered above it.
            info = new PBBase.CPBFieldInfo(3, "sj_player_nick", false, false, null, typeof(string), 20, false, false);
            gs_PBMsgInfo.AddFldInfo(info);
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;
        }

        public uint next_sj_create_time
        {
            get { return this._next_sj_create_time.Value; }
            set { this._next_sj_create_time = value; }
        }

        public uint next_sj_dispeare_time
        {
            get { return this._next_sj_dispeare_time.Value; }
            set { this._next_sj_dispeare_time = value; }
        }

        public string sj_player_nick
        {
            get { return this._sj_player_nick; }
            set { this._sj_player_nick = value; }
        }
    }
}
