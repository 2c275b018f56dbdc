/*
 * Declares a field-less message type in the same package as C2M_BABEL_RAID, since both pass 24848
 * for the package name. GetPBMsgInfo builds its shared descriptor on the first call and returns
 * that same instance afterward.
 */
using PBBase;
using JLSGUbWRWlHBPFk832;

namespace PackBabel
{
    public class C2M_BABEL_RAID_QUICK_FIN : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public C2M_BABEL_RAID_QUICK_FIN()
        {
        }

        public new static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24848);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25684);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BABEL_RAID_QUICK_FIN);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
