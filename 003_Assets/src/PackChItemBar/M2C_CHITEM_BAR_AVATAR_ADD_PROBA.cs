/*
 * Declares a message with no fields, along with its descriptor. GetPBMsgInfo sets the names and
 * the creating type, adds no field entries and goes straight to AddFldInfoFinished, caching the
 * result for later calls.
 */
namespace PackChItemBar
{
    public class M2C_CHITEM_BAR_AVATAR_ADD_PROBA : PBBase.IPBData
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_CHITEM_BAR_AVATAR_ADD_PROBA() { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // On the first call only, the descriptor is created and stored; after that the cached
            // one is returned unchanged.
            if (PackChItemBar.M2C_CHITEM_BAR_AVATAR_ADD_PROBA.gs_PBMsgInfo == null)
            {
                PackChItemBar.M2C_CHITEM_BAR_AVATAR_ADD_PROBA.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PackChItemBar.M2C_CHITEM_BAR_AVATAR_ADD_PROBA.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44162);
                PackChItemBar.M2C_CHITEM_BAR_AVATAR_ADD_PROBA.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(46828);
                PackChItemBar.M2C_CHITEM_BAR_AVATAR_ADD_PROBA.gs_PBMsgInfo.tpCreateMsg = typeof(PackChItemBar.M2C_CHITEM_BAR_AVATAR_ADD_PROBA);
                // Still called with an empty field list, so this descriptor is finished the same
                // way as the ones that have fields.
                PackChItemBar.M2C_CHITEM_BAR_AVATAR_ADD_PROBA.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return PackChItemBar.M2C_CHITEM_BAR_AVATAR_ADD_PROBA.gs_PBMsgInfo;
        }

        
        // Fields
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    }
}
