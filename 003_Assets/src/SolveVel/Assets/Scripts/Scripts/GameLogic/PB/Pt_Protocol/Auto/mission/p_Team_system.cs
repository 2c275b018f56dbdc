/*
 * Defines TEAM_INVITE_INFO, a message in the "mission" package with a uint id, a uint
 * child_game_type_id and a byte is_code. It also defines the descriptor that lists these three
 * fields as tags 1 to 3. That descriptor is built lazily and cached in a static field. All three
 * fields are registered with both flags false, and all three properties read through .Value, so
 * each field must be set before it is read.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackTeam
{
    public class TEAM_INVITE_INFO : IPBData
    {
        /// <summary>
        /// Built on the first GetPBMsgInfo call and reused by every later call and instance.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TEAM_INVITE_INFO()
        {
            #region INIT_DEFAULT_VALUE
			#endregion INIT_DEFAULT_VALUE
		
            #region INIT_VALUE

			#endregion INIT_VALUE
        }
        #region PRIVATE_MEMBER_VAR
        /// <summary>
        /// All three backing fields start as null because the constructor assigns nothing.
        /// </summary>
        private uint? _id;
        private uint? _child_game_type_id;
        private byte? _is_code;
        #endregion PRIVATE_MEMBER_VAR

        #region PUBLIC_MEMBER_FUNCTION

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fieldInfo = null;
            // Returns the cached table, so the three AddFldInfo calls run only once per process.
            if (TEAM_INVITE_INFO.gs_PBMsgInfo != null)
            {
                return TEAM_INVITE_INFO.gs_PBMsgInfo;
            }
            TEAM_INVITE_INFO.gs_PBMsgInfo = new CPBMessageInfo();
            TEAM_INVITE_INFO.gs_PBMsgInfo.strPkgName = "mission";
            TEAM_INVITE_INFO.gs_PBMsgInfo.strMsgName = "TEAM_INVITE_INFO";
            TEAM_INVITE_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(TEAM_INVITE_INFO);
            fieldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
            TEAM_INVITE_INFO.gs_PBMsgInfo.AddFldInfo(fieldInfo);
            fieldInfo = new CPBFieldInfo(2, "child_game_type_id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
            TEAM_INVITE_INFO.gs_PBMsgInfo.AddFldInfo(fieldInfo);
            // is_code is registered as an unsigned 8-bit value to match the byte property, so it
            // can only hold values from 0 to 255.
            fieldInfo = new CPBFieldInfo(3, "is_code", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
            TEAM_INVITE_INFO.gs_PBMsgInfo.AddFldInfo(fieldInfo);
            // Called once, after the third field has been added and before the table is returned.
            TEAM_INVITE_INFO.gs_PBMsgInfo.AddFldInfoFinished();
            return TEAM_INVITE_INFO.gs_PBMsgInfo;
        }

        #endregion PUBLIC_MEMBER_FUNCTION

        #region PUBLIC_MEMBER_PROPERTY
        public uint id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if read before it is set, since a new instance
                // has no default value for this field.
                return this._id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._id = value;
            }
        }

        public uint child_game_type_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._child_game_type_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._child_game_type_id = value;
            }
        }

        public byte is_code
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Same as the other two getters: reading is_code before any assignment throws
                // instead of returning 0.
                return this._is_code.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._is_code = value;
            }
        }

        #endregion PUBLIC_MEMBER_PROPERTY

    }
}
