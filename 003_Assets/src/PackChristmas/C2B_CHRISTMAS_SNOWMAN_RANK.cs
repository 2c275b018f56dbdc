/*
 * Describes a message type that declares no fields. GetPBMsgInfo builds its CPBMessageInfo lazily
 * and caches it in a static, so every caller gets the same object with the same package name,
 * message name and type.
 */
using PBBase;
using System.Runtime.CompilerServices;
namespace PackChristmas
{
         public class C2B_CHRISTMAS_SNOWMAN_RANK : IPBData
    {
        #region IPBData Members

        private static CPBMessageInfo gs_PBMsgInfo = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
public static CPBMessageInfo GetPBMsgInfo()
        {
            // The object is built only when the static is null; every later call skips this block.
            if(gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChristmas";
                gs_PBMsgInfo.strMsgName = "C2B_CHRISTMAS_SNOWMAN_RANK";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_CHRISTMAS_SNOWMAN_RANK);
            // Closes the field list with no entries added, because the class declares no fields.
            gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion
        
    }
}
