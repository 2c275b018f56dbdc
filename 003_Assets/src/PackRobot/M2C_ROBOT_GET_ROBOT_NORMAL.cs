/*
 * Holds a message made of two int sort ids and a list of ChArenaDetail records. GetPBMsgInfo
 * describes the message through a CPBMessageInfo that it builds once and caches. That descriptor
 * has three numbered fields and embeds ChArenaDetail's own descriptor for the list field. The
 * properties read and write their backing fields directly.
 */
namespace PackRobot
{
    using PackArena;
    using PBBase;
    using System.Collections.Generic;

    /// <summary>
    /// 查询机器人[可匹配玩家]
    /// </summary>
    /// <param name="server_sort_id">怪物编号</param>
    /// <param name="client_sort_id">客户端编号</param>
    public class M2C_ROBOT_GET_ROBOT_NORMAL : IPBData
    {
        /// <summary>
        /// Shared by all instances; it stays null until the first GetPBMsgInfo call fills it, and
        /// later calls return that same object.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Stored as int? so "unset" can be told apart from zero; the int getters call .Value, so
        /// reading one before it is set throws InvalidOperationException.
        /// </summary>
        private int? _server_sort_id;
        private int? _client_sort_id;
        private List<ChArenaDetail> _robots;

        public M2C_ROBOT_GET_ROBOT_NORMAL()
        {
            // Starts robots as an empty list so a new message can be added to without a null
            // check; the setter can still replace it with null.
            List<ChArenaDetail> local1 = new List<ChArenaDetail>();
            this._robots = local1;
            return;
        }

        public int client_sort_id
        {
            get
            {
                return this._client_sort_id.Value;
            }
            set
            {
                this._client_sort_id = (int?) value;
                return;
            }
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Built in a fixed order: package and message names, the creatable type, fields 1 to
            // 3, and then AddFldInfoFinished after the last field.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackRobot";
                gs_PBMsgInfo.strMsgName = "M2C_ROBOT_GET_ROBOT_NORMAL";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ROBOT_GET_ROBOT_NORMAL);
                CPBFieldInfo info = new CPBFieldInfo(1, "server_sort_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(2, "client_sort_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                // Passing ChArenaDetail.GetPBMsgInfo() here builds and caches that type's
                // descriptor first if nothing has yet.
                info = new CPBFieldInfo(3, "robots", true, true, ChArenaDetail.GetPBMsgInfo(), typeof(List<ChArenaDetail>), 0x15, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public List<ChArenaDetail> robots
        {
            get
            {
                return this._robots;
            }
            set
            {
                this._robots = value;
                return;
            }
        }

        public int server_sort_id
        {
            get
            {
                return this._server_sort_id.Value;
            }
            set
            {
                this._server_sort_id = (int?) value;
                return;
            }
        }
    }
}
