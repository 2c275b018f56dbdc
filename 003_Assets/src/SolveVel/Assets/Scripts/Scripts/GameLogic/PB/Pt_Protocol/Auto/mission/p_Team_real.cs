/*
 * Defines a per-member record that holds a ulong gcid, an int aoi_id and an optional long harm. It
 * also defines a message whose only field is a list of those records. Each class builds its
 * CPBMessageInfo on the first GetPBMsgInfo call, stores it in a static field and returns that same
 * object afterwards. The list message's descriptor calls member_real_info.GetPBMsgInfo while it is
 * being built, so the element table is always created first, whichever class is asked for first.
 * gcid and aoi_id are read through .Value, while harm is read as long?.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackTeam
{
    public class member_real_info : IPBData
    {
        /// <summary>
        /// Built on the first GetPBMsgInfo call and shared by all records afterwards, including
        /// when the table is built from inside the list message's descriptor.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public member_real_info()
        {
            #region INIT_DEFAULT_VALUE
			#endregion INIT_DEFAULT_VALUE
		
            #region INIT_VALUE

			#endregion INIT_VALUE
        }
        #region PRIVATE_MEMBER_VAR
        private ulong? _gcid;
        private int? _aoi_id;
        private long? _harm;
        #endregion PRIVATE_MEMBER_VAR


        #region PUBLIC_MEMBER_FUNCTION

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fieldInfo = null;
            // Any later call, including one made while the list message builds its own table,
            // returns this cached object.
            if (member_real_info.gs_PBMsgInfo != null)
            {
                return member_real_info.gs_PBMsgInfo;
            }
            member_real_info.gs_PBMsgInfo = new CPBMessageInfo();
            member_real_info.gs_PBMsgInfo.strPkgName = "mission";
            member_real_info.gs_PBMsgInfo.strMsgName = "member_real_info";
            member_real_info.gs_PBMsgInfo.tpCreateMsg = typeof(member_real_info);
            // The CLR type and the PBDT constant are given side by side. Here ulong is paired with
            // PBDT_UINT64; below, int is paired with PBDT_INT32 and long with PBDT_INT64. Each
            // pair matches the type of the backing field.
            fieldInfo = new CPBFieldInfo(1, "gcid", false, false, null, typeof(ulong), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT64, false, false);
            member_real_info.gs_PBMsgInfo.AddFldInfo(fieldInfo);
            fieldInfo = new CPBFieldInfo(2, "aoi_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            member_real_info.gs_PBMsgInfo.AddFldInfo(fieldInfo);
            // harm is the only field of this record with the fourth flag true, and the only one
            // whose property returns a nullable value.
            fieldInfo = new CPBFieldInfo(3, "harm", false, true, null, typeof(long), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
            member_real_info.gs_PBMsgInfo.AddFldInfo(fieldInfo);
            member_real_info.gs_PBMsgInfo.AddFldInfoFinished();
            return member_real_info.gs_PBMsgInfo;
        }

        #endregion PUBLIC_MEMBER_FUNCTION

        #region PUBLIC_MEMBER_PROPERTY
        public ulong gcid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException for a record whose gcid was never set, because
                // a new record leaves every backing field null.
                return this._gcid.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._gcid = value;
            }
        }

        public int aoi_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Like gcid, this throws when unset; a value of 0 is returned only if 0 was
                // actually assigned.
                return this._aoi_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._aoi_id = value;
            }
        }

        public long? harm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns null when harm was never assigned, so callers must check before doing
                // arithmetic with it.
                return this._harm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._harm = value;
            }
        }

        #endregion PUBLIC_MEMBER_PROPERTY


    }

    /// <summary>
    /// Carries one field, tag 1: the list of member_real_info records.
    /// </summary>
    public class PKM2C_TEAM_GET_TEAM_REAL_INFO : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKM2C_TEAM_GET_TEAM_REAL_INFO()
        {
            #region INIT_DEFAULT_VALUE
			#endregion INIT_DEFAULT_VALUE
		
            #region INIT_VALUE

			#endregion INIT_VALUE
        }
        #region PRIVATE_MEMBER_VAR
        /// <summary>
        /// Null by default, so an instance with no list assigned returns null from real_info, not
        /// an empty list.
        /// </summary>
        private List<member_real_info> _real_info = null;
        #endregion PRIVATE_MEMBER_VAR

        #region PUBLIC_MEMBER_FUNCTION

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fieldInfo = null;
            if (PKM2C_TEAM_GET_TEAM_REAL_INFO.gs_PBMsgInfo != null)
            {
                return PKM2C_TEAM_GET_TEAM_REAL_INFO.gs_PBMsgInfo;
            }
            PKM2C_TEAM_GET_TEAM_REAL_INFO.gs_PBMsgInfo = new CPBMessageInfo();
            PKM2C_TEAM_GET_TEAM_REAL_INFO.gs_PBMsgInfo.strPkgName = "mission";
            PKM2C_TEAM_GET_TEAM_REAL_INFO.gs_PBMsgInfo.strMsgName = "PKM2C_TEAM_GET_TEAM_REAL_INFO";
            PKM2C_TEAM_GET_TEAM_REAL_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_TEAM_GET_TEAM_REAL_INFO);
            // The third and fourth flags are true and the CLR type is List<member_real_info>. This
            // is the same pattern the team list message uses for a list of nested messages.
            fieldInfo = new CPBFieldInfo(1, "real_info", true, true, member_real_info.GetPBMsgInfo(), typeof(List<member_real_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            PKM2C_TEAM_GET_TEAM_REAL_INFO.gs_PBMsgInfo.AddFldInfo(fieldInfo);
            PKM2C_TEAM_GET_TEAM_REAL_INFO.gs_PBMsgInfo.AddFldInfoFinished();
            return PKM2C_TEAM_GET_TEAM_REAL_INFO.gs_PBMsgInfo;
        }

        #endregion PUBLIC_MEMBER_FUNCTION

        #region PUBLIC_MEMBER_PROPERTY
        public List<member_real_info> real_info
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns the stored list reference itself, so changes made through it also change
                // this message's list.
                return this._real_info;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._real_info = value;
            }
        }

        #endregion PUBLIC_MEMBER_PROPERTY


    }
}
