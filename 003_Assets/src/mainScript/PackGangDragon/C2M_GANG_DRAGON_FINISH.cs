/*
 * Describes a message that carries no fields; its mapping metadata holds only the package name,
 * the message name and the type used to create instances.
 */
using PBBase;
using ProtoBuf;
using ProtoBuf.Meta;

namespace PackGangDragon
{
    public class C2M_GANG_DRAGON_FINISH : IPBData
    {
        public C2M_GANG_DRAGON_FINISH() { }
        private static CPBMessageInfo gs_PBMsgInfo;
        
        // 静态消息映射信息
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGangDragon";
                gs_PBMsgInfo.strMsgName = "C2M_GANG_DRAGON_FINISH";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GANG_DRAGON_FINISH);
                // Called with no AddFldInfo before it, so the finished field list is empty.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
