/*
 * Describes a message that pairs an open_func_id with an is_open byte, and caches its lazily built
 * field table in a static field. Unlike OpenFuncInfo, both properties here are nullable. A field
 * the message leaves unset reads back as null instead of throwing, so callers must check HasValue.
 */
using PBBase;
using System;

namespace PackOpenFunc
{
    /// <summary>
    /// 角色功能开启信息
    /// </summary>
    public class CharacterOpenFunc : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        #region Fields

        private int? _open_func_id;
        private byte? _is_open;
        #endregion

        #region Constructor

        public CharacterOpenFunc()
        {
        }

        #endregion


        #region Methods

        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The first call builds the descriptor. Field 1 is an Int32, and field 2 is mapped as
            // an unsigned 8-bit value to match the byte property.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackOpenFunc";
                gs_PBMsgInfo.strMsgName = "CharacterOpenFunc";
                gs_PBMsgInfo.tpCreateMsg = typeof(CharacterOpenFunc);
                CPBFieldInfo tmpFldInfo = new CPBFieldInfo(1, "open_func_id",
                    false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                tmpFldInfo = new CPBFieldInfo(2, "is_open", false, true, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }



        #endregion


        #region Property

        public Int32? open_func_id
        {
            get
            {
                return this._open_func_id;
            }
            set
            {
                this._open_func_id = value;
            }
        }

        /// <summary>
        /// This is held as a byte, not a bool, so any value from 0 to 255 can be stored.
        /// </summary>
        public byte? is_open
        {
            get
            {
                return this._is_open;
            }
            set
            {
                this._is_open = value;
            }
        }


        #endregion
    }
}
