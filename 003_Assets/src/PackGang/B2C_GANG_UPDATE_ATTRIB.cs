/*
 * Wraps one GangData value and registers it as field 1 in a descriptor that is created lazily and
 * cached. GangData's own descriptor is attached as the nested type.
 */
namespace PackGang
{
    public class B2C_GANG_UPDATE_ATTRIB : PBBase.IPBData
    {
        #region params
        /// <summary>
        /// A reference field with no nullable wrapper, so an unassigned gang_info reads as null
        /// rather than throwing.
        /// </summary>
        private GangData _gang_info;
        public GangData gang_info
        {
            get{ return this._gang_info; }
            set{ this._gang_info = value; }
        }
        #endregion

        public B2C_GANG_UPDATE_ATTRIB (){}
        #region pb_support
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built only when gs_PBMsgInfo is still null; every later call
            // returns that cached instance.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "B2C_GANG_UPDATE_ATTRIB";
                gs_PBMsgInfo.strPkgName = "PackGang";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_UPDATE_ATTRIB);

                PBBase.CPBFieldInfo tmpFldInfo = new PBBase.CPBFieldInfo((byte)1, "gang_info", false, false, GangData.GetPBMsgInfo(), typeof(GangData), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
        #endregion
    }

}
