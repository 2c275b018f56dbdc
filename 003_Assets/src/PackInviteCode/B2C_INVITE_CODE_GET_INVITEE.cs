/*
 * Describes a message carrying a list of invitees and a last-update time, and builds a descriptor
 * object listing its two numbered fields. GetPBMsgInfo fills that descriptor on first use and
 * keeps it in a static field for later calls.
 */
using System;
using System.Collections.Generic;
using PBBase;
namespace PackInviteCode
{
    public class B2C_INVITE_CODE_GET_INVITEE : IPBData
    {
        public List<InviteCodeInvitee> arr_invitee
        {
            get
            {
                return this._arr_invitee;
            }
            set
            {
                this._arr_invitee = value;
            }
        }

        public int last_up_time
        {
            get
            {
                // Reading this before any value has been set throws InvalidOperationException,
                // because the nullable backing field is still null.
                return this._last_up_time.Value;
            }
            set
            {
                this._last_up_time = new System.Nullable<int>(value);
            }
        }



        private static CPBMessageInfo gs_PBMsgInfo;
        public B2C_INVITE_CODE_GET_INVITEE() { }
        private List<InviteCodeInvitee> _arr_invitee;
        /// <summary>
        /// Null means the time was never set, which keeps it apart from an explicit zero.
        /// </summary>
        private int? _last_up_time;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built only when the static field is still null; later calls return
            // the cached instance.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackInviteCode";
                gs_PBMsgInfo.strMsgName = "B2C_INVITE_CODE_GET_INVITEE";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_INVITE_CODE_GET_INVITEE);
                // The invitee element descriptor is obtained from InviteCodeInvitee's own
                // GetPBMsgInfo.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(
                    1,
                    "arr_invitee",
                    true,
                    true,
                    InviteCodeInvitee.GetPBMsgInfo(),
                    typeof(List<InviteCodeInvitee>),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,
                    false,
                    false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(
                    2,
                    "last_up_time",
                    false,
                    false,
                    null,
                    typeof(int),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
                    false,
                    false));
                // Called only after both fields have been added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
