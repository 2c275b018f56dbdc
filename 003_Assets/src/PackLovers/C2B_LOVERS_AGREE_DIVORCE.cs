/*
 * Defines a field-less PackLovers message type. Its static GetPBMsgInfo builds one shared
 * CPBMessageInfo on the first call, naming the package, the message and the type to create, and
 * calls AddFldInfoFinished with no fields added.
 */
using System.Runtime.CompilerServices;
using PBBase;
namespace PackLovers
{
    /// <summary>
    /// 同意离婚
    /// </summary>
    public class C2B_LOVERS_AGREE_DIVORCE:IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_LOVERS_AGREE_DIVORCE()
        {}
        #region IPBData 成员
        private static CPBMessageInfo gs_PBMsgInfo = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The null check keeps later calls from rebuilding the description, so all callers
            // share one object.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackLovers";
                gs_PBMsgInfo.strMsgName = "C2B_LOVERS_AGREE_DIVORCE";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_LOVERS_AGREE_DIVORCE);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion

}
}
