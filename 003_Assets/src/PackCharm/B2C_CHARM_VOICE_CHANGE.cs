/*
 * Defines the charm voice change message, which carries a voice key string and a change time
 * integer. The first call to GetPBMsgInfo builds a descriptor for the PBBase layer, and every
 * instance shares it. The descriptor holds the package name, the message name, the class type in
 * tpCreateMsg, and both fields by number, name and type.
 */
#pragma warning disable 1591

namespace PackCharm
{
    #region Protocol

    ///<summary>
    ///魅力语音变更（B2C_CHARM_VOICE_CHANGE） 
    ///</summary>
    public class B2C_CHARM_VOICE_CHANGE : PBBase.IPBData
    {
        /// <summary>
        /// Stays null until the first GetPBMsgInfo call builds it; after that, the same descriptor
        /// is returned to every caller.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        private string _voicekey;
        private System.Nullable<int> _voicechangetime;
        public string voicekey
        {
            get { return _voicekey ; }
            set { _voicekey = value; }
        }
        public int voicechangetime
        {
            // The backing Nullable<int> has no value until the setter runs, so reading this first
            // throws InvalidOperationException.
            get { return _voicechangetime.Value ; }
            set { _voicechangetime = value; }
        }
        public B2C_CHARM_VOICE_CHANGE()
        {
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PBBase.CPBFieldInfo fieldInfo = null;
                
                gs_PBMsgInfo.strPkgName = "PackCharm";
                gs_PBMsgInfo.strMsgName = "B2C_CHARM_VOICE_CHANGE";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_CHARM_VOICE_CHANGE);
                // Field numbers 1 and 2 follow the property order, and AddFldInfoFinished runs
                // only after both are added.
                fieldInfo = new PBBase.CPBFieldInfo(1, "voicekey", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(2, "voicechangetime", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    #endregion
}
#pragma warning restore 1591
