/*
 * Describes a baoxiang_drop record that pairs an unsigned end_time with a list of int city ids.
 * GetPBMsgInfo builds the descriptor once and caches it. Field 1 is a uint32 and field 2 is a
 * repeated int32 with no nested descriptor.
 */
using System.Collections.Generic;
using PBBase;

namespace PackMineralWar
{
    public class baoxiang_drop : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private uint? _end_time;
        private List<int> _city_ids;
        public baoxiang_drop()
        {
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackMineralWar";
                gs_PBMsgInfo.strMsgName = "baoxiang_drop";
                gs_PBMsgInfo.tpCreateMsg = typeof(baoxiang_drop);
                CPBFieldInfo lvFieldInfo;
                lvFieldInfo = new CPBFieldInfo(1, "end_time", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(lvFieldInfo);
                // Unlike the message lists in the other types, this list holds plain int32 values,
                // so the nested-descriptor argument is null.
                lvFieldInfo = new CPBFieldInfo(2, "city_ids", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(lvFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
#region Get/Set 方法列表
        public uint end_time
        {
            get
            {
                // This throws InvalidOperationException when end_time has not been set.
                return _end_time.Value;
            }
            set
            {
                _end_time = value;
            }
        }
        public List<int> city_ids
        {
            get
            {
                return _city_ids;
            }
            set
            {
                _city_ids = value;
            }
        }
#endregion
   }
}
