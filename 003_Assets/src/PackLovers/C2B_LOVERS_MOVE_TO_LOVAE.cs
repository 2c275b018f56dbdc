/*
 * Defines a PackLovers message type with no fields. Its static GetPBMsgInfo lazily builds and
 * caches one CPBMessageInfo naming the package, the message and the type to create, then calls
 * AddFldInfoFinished.
 */
using System.Runtime.CompilerServices;
using PBBase;
namespace PackLovers
{
    public class C2B_LOVERS_MOVE_TO_LOVAE:IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_LOVERS_MOVE_TO_LOVAE()
        {}
        #region IPBData 成员
        private static CPBMessageInfo gs_PBMsgInfo = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackLovers";
                gs_PBMsgInfo.strMsgName = "C2B_LOVERS_MOVE_TO_LOVAE";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_LOVERS_MOVE_TO_LOVAE);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion

}
}
