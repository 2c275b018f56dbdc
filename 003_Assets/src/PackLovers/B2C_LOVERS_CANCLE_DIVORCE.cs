/*
 * Defines a field-less PackLovers message type whose static GetPBMsgInfo builds one CPBMessageInfo
 * the first time it is called. It records the package name, message name and type to create, then
 * calls AddFldInfoFinished with no fields added.
 */
using System.Runtime.CompilerServices;
using PBBase;
namespace PackLovers
{
    /// <summary>
    /// 取消离婚
    /// </summary>
    public class B2C_LOVERS_CANCLE_DIVORCE:IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_LOVERS_CANCLE_DIVORCE()
        {}
        #region IPBData 成员
        private static CPBMessageInfo gs_PBMsgInfo = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Later calls skip this block and return the object built on the first call.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackLovers";
                gs_PBMsgInfo.strMsgName = "B2C_LOVERS_CANCLE_DIVORCE";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_LOVERS_CANCLE_DIVORCE);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion

}
}
