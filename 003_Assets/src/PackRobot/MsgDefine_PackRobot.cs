/*
 * Describes two robot requests and one reply in the PackRobot package to the PBBase message layer.
 * As in PackRing, each class lazily builds a static CPBMessageInfo in GetPBMsgInfo, adding fields
 * in numbered order before AddFldInfoFinished and caching the result. Scalar fields sit in
 * nullable backing fields, which lets an unset value differ from zero. The public properties
 * unwrap them with .Value, which throws InvalidOperationException if a field is read before it is
 * set. M2C_ROBOT_GET_ROBOT nests PackArena.ChArenaDetail and fetches that type's own descriptor
 * while building its list field.
 */
using System.Collections.Generic;
using PBBase;

namespace PackRobot
{
    public class C2M_ROBOT_GET_ROBOT : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Null means the field has not been set; the property below exposes it as a plain int.
        /// </summary>
        private int? _sort_id;
        private int? _robot_num;
        private uint? _fight_capacity;
        public C2M_ROBOT_GET_ROBOT() { }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // There is no lock here: the first caller builds the descriptor, and any later caller
            // gets that same instance.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_ROBOT_GET_ROBOT);
                gs_PBMsgInfo.strMsgName = "C2M_ROBOT_GET_ROBOT";
                gs_PBMsgInfo.strPkgName = "PackRobot";
                {
                    CPBFieldInfo fieldInfo = new CPBFieldInfo(1, "sort_id", false, false, null, typeof(int), 12, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                }
                {
                    CPBFieldInfo fieldInfo = new CPBFieldInfo(2, "robot_num", false, false, null, typeof(int), 12, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                }
                {
                    // fight_capacity is the only unsigned field here. It is described with
                    // typeof(uint) and a different numeric argument from the int fields.
                    CPBFieldInfo fieldInfo = new CPBFieldInfo(3, "fight_capacity", false, false, null, typeof(uint), 16, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// Reading before assignment throws InvalidOperationException from
        /// Nullable&lt;int&gt;.Value. Assigning converts the int to int? implicitly, so once any
        /// value is set, even 0, reads succeed.
        /// </summary>
        public int sort_id { get => _sort_id.Value; set => _sort_id = value; }
        public int robot_num { get => _robot_num.Value; set => _robot_num = value; }
        public uint fight_capacity { get => _fight_capacity.Value; set => _fight_capacity = value; }
    }
    public class M2C_ROBOT_GET_ROBOT : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _sort_id;
        /// <summary>
        /// List of PackArena.ChArenaDetail entries; it stays null until assigned.
        /// </summary>
        private List<PackArena.ChArenaDetail> _robots;
        public M2C_ROBOT_GET_ROBOT() { }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ROBOT_GET_ROBOT);
                gs_PBMsgInfo.strMsgName = "M2C_ROBOT_GET_ROBOT";
                gs_PBMsgInfo.strPkgName = "PackRobot";
                {
                    CPBFieldInfo fieldInfo = new CPBFieldInfo(1, "sort_id", false, false, null, typeof(int), 12, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                }
                {
                    // Passes the nested message's descriptor in the slot where the scalar fields
                    // pass null. Calling PackArena.ChArenaDetail.GetPBMsgInfo here also runs that
                    // type's lazy build before this field is added.
                    CPBFieldInfo fieldInfo = new CPBFieldInfo(2, "robots", true, true, PackArena.ChArenaDetail.GetPBMsgInfo(), typeof(List<PackArena.ChArenaDetail>), 21, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public int sort_id { get => _sort_id.Value; set => _sort_id = value; }
        /// <summary>
        /// Unlike sort_id, this getter returns null instead of throwing when nothing was assigned.
        /// </summary>
        public List<PackArena.ChArenaDetail> robots { get => _robots; set => _robots = value; }
    }
    public class C2M_ROBOT_GET_ROBOT_NORMAL : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _server_sort_id;
        private int? _client_sort_id;
        private int? _robot_num;
        public C2M_ROBOT_GET_ROBOT_NORMAL() { }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_ROBOT_GET_ROBOT_NORMAL);
                gs_PBMsgInfo.strMsgName = "C2M_ROBOT_GET_ROBOT_NORMAL";
                gs_PBMsgInfo.strPkgName = "PackRobot";
                {
                    CPBFieldInfo fieldInfo = new CPBFieldInfo(1, "server_sort_id", false, false, null, typeof(int), 12, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                }
                {
                    CPBFieldInfo fieldInfo = new CPBFieldInfo(2, "client_sort_id", false, false, null, typeof(int), 12, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                }
                {
                    CPBFieldInfo fieldInfo = new CPBFieldInfo(3, "robot_num", false, false, null, typeof(int), 12, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// As in C2M_ROBOT_GET_ROBOT, each of these three getters throws InvalidOperationException
        /// if its field was never assigned.
        /// </summary>
        public int server_sort_id { get => _server_sort_id.Value; set => _server_sort_id = value; }
        public int client_sort_id { get => _client_sort_id.Value; set => _client_sort_id = value; }
        public int robot_num { get => _robot_num.Value; set => _robot_num = value; }
    }
}
