/*
 * Defines a PackLovers message type with no fields. Its static GetPBMsgInfo lazily builds one
 * CPBMessageInfo holding the package name, message name and type to create, then calls
 * AddFldInfoFinished without registering any field.
 */
using System.Runtime.CompilerServices;
using PBBase;
namespace PackLovers
{
    /// <summary>
    /// 领取结婚礼金
    /// </summary>
    public class B2C_LOVERS_FETCH_MARRY_GIFT:IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_LOVERS_FETCH_MARRY_GIFT()
        {}
        #region IPBData 成员
        private static CPBMessageInfo gs_PBMsgInfo = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call builds the description; later calls return the cached object
            // unchanged.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackLovers";
                gs_PBMsgInfo.strMsgName = "B2C_LOVERS_FETCH_MARRY_GIFT";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_LOVERS_FETCH_MARRY_GIFT);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion

}
}
