/*
 * Describes a message with one boolean and two unsigned 32-bit fields for the PBBase serializer.
 * The class keeps one shared field-descriptor table. Either the constructor or GetPBMsgInfo builds
 * it, whichever runs first, and later calls reuse it. Because of that, both paths list the same
 * field numbers, names and types.
 */
using System;
using System.Net.Sockets;
using PBBase;

namespace PackBabel
{
    public class BabelRaid : PBBase.IPBData
    {
        /// <summary>
        /// Shared by every instance. It stays null until the constructor or GetPBMsgInfo first
        /// runs, and the null check keeps either path from rebuilding it afterwards.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public BabelRaid ()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                CPBFieldInfo mFldInfo = null;

                mFldInfo = new CPBFieldInfo (1, "is_fetched", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);
                mFldInfo = new CPBFieldInfo (2, "start_time", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);
                mFldInfo = new CPBFieldInfo (3, "cd_expire", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);

                gs_PBMsgInfo.tpCreateMsg = typeof(BabelRaid);
                gs_PBMsgInfo.strPkgName = "PackBabel";
                gs_PBMsgInfo.strMsgName = "BabelRaid";
                // Sealing comes last, after the three fields, the type and both names are in
                // place.
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
        }

        /// <summary>
        /// Lets callers get the descriptor without creating an instance. It adds fields 1 to 3
        /// exactly as the constructor does, but sets the names and type before the fields instead
        /// of after.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBabel";
                gs_PBMsgInfo.strMsgName = "BabelRaid";
                gs_PBMsgInfo.tpCreateMsg = typeof(BabelRaid);

                CPBFieldInfo mFldInfo = null;
                mFldInfo = new CPBFieldInfo (1, "is_fetched", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);
                mFldInfo = new CPBFieldInfo (2, "start_time", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);
                mFldInfo = new CPBFieldInfo (3, "cd_expire", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);

                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }

        public bool   is_fetched
        {
            // Reading is_fetched, start_time or cd_expire before it is assigned throws
            // InvalidOperationException, because the getter takes .Value of a nullable that is
            // still null.
            get { return _is_fetched.Value; }
            set { _is_fetched = value; }
        }
        private System.Nullable<bool>   _is_fetched = null;
        public uint   start_time
        {
            get { return _start_time.Value; }
            set { _start_time = value; }
        }
        private System.Nullable<uint>   _start_time = null;
        public uint   cd_expire
        {
            get { return _cd_expire.Value; }
            set { _cd_expire = value; }
        }
        private System.Nullable<uint>   _cd_expire = null;
    }
}
