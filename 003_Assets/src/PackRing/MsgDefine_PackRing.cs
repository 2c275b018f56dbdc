/*
 * Describes three message types in the PackRing package, each implementing IPBData, to the PBBase
 * message layer. Each class builds one static CPBMessageInfo on its first GetPBMsgInfo call. That
 * build records the type, the message name and the package name, adds one CPBFieldInfo per field
 * and then calls AddFldInfoFinished, and later calls return the cached descriptor. The two C2M
 * classes each carry one integer list, while M2C_RING_JINGLIAN_UPDATE declares no fields at all.
 */
using System.Collections.Generic;
using PBBase;

namespace PackRing
{
    public class C2M_RING_JINGLIAN_UP : IPBData
    {
        /// <summary>
        /// Shared by every instance of the class; it stays null until the first GetPBMsgInfo call
        /// fills it.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        private List<int> _item_ids;
        public C2M_RING_JINGLIAN_UP() { }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_RING_JINGLIAN_UP);
                gs_PBMsgInfo.strMsgName = "C2M_RING_JINGLIAN_UP";
                gs_PBMsgInfo.strPkgName = "PackRing";
                {
                    // Field number 1 is named item_ids and typed List<int>. The two true flags
                    // appear on the list fields in these files, and false on the scalar fields in
                    // PackRobot.
                    CPBFieldInfo fieldInfo = new CPBFieldInfo(1, "item_ids", true, true, null, typeof(List<int>), 12, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// Backed by a plain reference, so this property reads null until it is assigned, instead
        /// of throwing as the nullable scalar properties in PackRobot do.
        /// </summary>
        public List<int> item_ids { get => _item_ids; set => _item_ids = value; }
    }
    public class M2C_RING_JINGLIAN_UPDATE : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        public M2C_RING_JINGLIAN_UPDATE() { }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_RING_JINGLIAN_UPDATE);
                gs_PBMsgInfo.strMsgName = "M2C_RING_JINGLIAN_UPDATE";
                gs_PBMsgInfo.strPkgName = "PackRing";
                // AddFldInfoFinished is still called with no fields added, so this empty message
                // is closed the same way as the others.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    public class C2M_RING_JINGLIAN_SET : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private List<int> _quality_set;
        public C2M_RING_JINGLIAN_SET() { }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_RING_JINGLIAN_SET);
                gs_PBMsgInfo.strMsgName = "C2M_RING_JINGLIAN_SET";
                gs_PBMsgInfo.strPkgName = "PackRing";
                {
                    CPBFieldInfo fieldInfo = new CPBFieldInfo(1, "quality_set", true, true, null, typeof(List<int>), 12, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// Returns null when nothing has been assigned.
        /// </summary>
        public List<int> quality_set { get => _quality_set; set => _quality_set = value; }
    }
}
