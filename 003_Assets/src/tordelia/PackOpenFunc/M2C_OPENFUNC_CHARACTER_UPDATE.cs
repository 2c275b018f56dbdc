/*
 * Describes a message whose only field, number 1, is a list of CharacterOpenFunc entries. The
 * descriptor is built on first request and cached statically. Building it calls
 * CharacterOpenFunc.GetPBMsgInfo, so the nested element descriptor is created, or reused, before
 * this one.
 */
using PBBase;
using System.Collections.Generic;

namespace PackOpenFunc
{
    /// <summary>
    /// 角色功能开启信息
    /// </summary>
    public class M2C_OPENFUNC_CHARACTER_UPDATE : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        #region Fields

        private List<CharacterOpenFunc> _character_open_func;
        #endregion

        #region Constructor

        public M2C_OPENFUNC_CHARACTER_UPDATE()
        {
        }

        #endregion


        #region Methods

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackOpenFunc";
                gs_PBMsgInfo.strMsgName = "M2C_OPENFUNC_CHARACTER_UPDATE";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_OPENFUNC_CHARACTER_UPDATE);
                // The element descriptor passed here is the same cached instance that
                // CharacterOpenFunc returns to every caller.
                CPBFieldInfo tmpFldInfo = new CPBFieldInfo(1, "character_open_func",
                    true, true, CharacterOpenFunc.GetPBMsgInfo(), typeof(List<CharacterOpenFunc>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }



        #endregion


        #region Property

        /// <summary>
        /// Returns the stored list itself, which is null until set, so changes made through the
        /// returned reference are seen by this message.
        /// </summary>
        public List<CharacterOpenFunc> character_open_func
        {
            get
            {
                return this._character_open_func;
            }
            set
            {
                this._character_open_func = value;
            }
        }


        #endregion
    }
}
