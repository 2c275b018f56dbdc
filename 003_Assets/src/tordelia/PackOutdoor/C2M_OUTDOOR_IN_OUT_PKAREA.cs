/*
 * Describes a one-field message carrying the is_in_pk_area flag as field 1, typed PBDT_BOOL.
 * GetPBMsgInfo creates the descriptor on the first call and returns the cached instance
 * afterwards.
 */
using PBBase;

namespace PackOutdoor
{
    /// <summary>
    /// 进出pk区
    /// </summary>
    public class C2M_OUTDOOR_IN_OUT_PKAREA : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        #region Fields

        private bool? _is_in_pk_area;
        #endregion

        #region Constructor

        public C2M_OUTDOOR_IN_OUT_PKAREA()
        {
        }

        #endregion


        #region Methods

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackOutdoor";
                gs_PBMsgInfo.strMsgName = "C2M_OUTDOOR_IN_OUT_PKAREA";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_OUTDOOR_IN_OUT_PKAREA);
                CPBFieldInfo tmpFldInfo = new CPBFieldInfo(1, "is_in_pk_area",
                    false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }



        #endregion


        #region Property

        /// <summary>
        /// The bool? backing field keeps the unset state apart internally. The getter uses .Value,
        /// though, so reading before assigning throws InvalidOperationException instead of
        /// returning false.
        /// </summary>
        public bool is_in_pk_area
        {
            get
            {
                return this._is_in_pk_area.Value;
            }
            set
            {
                this._is_in_pk_area = value;
            }
        }


        #endregion
    }
}
