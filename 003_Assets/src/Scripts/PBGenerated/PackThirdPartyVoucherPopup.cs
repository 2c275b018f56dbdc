/*
 * Defines a message holding a time window, bounds on character level and VIP, and a link string,
 * and builds the field table that the PBBase code uses to describe it. Each int property stores
 * its value in a nullable field, so it counts as unset until something assigns it. GetPBMsgInfo
 * builds the shared descriptor on its first call and returns that same instance on every later
 * call. It numbers the fields 1 to 7 in the order they are declared.
 */
using System;
using PBBase;

namespace PackThirdPartyVoucherPopup
{
    public class B2C_THIRDPARTY_VOUCHER_POPUP : IPBData
    {
        /// <summary>
        /// Shared by all instances of this class and stays null until the first GetPBMsgInfo call
        /// fills it.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo = null;

        public int begin_time
        {
            // Reading this before it has been assigned throws InvalidOperationException, because
            // Nullable.Value has nothing to return. The other int properties below behave the same
            // way.
            get { return _begin_time.Value; }
            set { _begin_time = value; }
        }

        public int end_time
        {
            get { return _end_time.Value; }
            set { _end_time = value; }
        }

        public int character_level_min
        {
            get { return _character_level_min.Value; }
            set { _character_level_min = value; }
        }

        public int character_level_max
        {
            get { return _character_level_max.Value; }
            set { _character_level_max = value; }
        }

        public int character_vip_min
        {
            get { return _character_vip_min.Value; }
            set { _character_vip_min = value; }
        }

        public int character_vip_max
        {
            get { return _character_vip_max.Value; }
            set { _character_vip_max = value; }
        }

        public string download_link
        {
            // Unlike the int properties, this getter returns null when the field was never set
            // instead of throwing.
            get { return _download_link; }
            set { _download_link = value; }
        }

        public B2C_THIRDPARTY_VOUCHER_POPUP()
        {
        }

        /// <summary>
        /// Returns the cached descriptor. On the first call it records the package name, message
        /// name and type to create, then adds one CPBFieldInfo per field with its number, name, CLR
        /// type and PBMSG_DATATYPE, and calls AddFldInfoFinished after the last field.
        /// </summary>
        static public CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackThirdPartyVoucherPopup";
                gs_PBMsgInfo.strMsgName = "B2C_THIRDPARTY_VOUCHER_POPUP";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_THIRDPARTY_VOUCHER_POPUP);

                CPBFieldInfo pBFieldInfo;

                // The name strings match the property names exactly, and typeof(System.Int32) is
                // paired with PBDT_INT32 to match the int properties.
                pBFieldInfo = new CPBFieldInfo(1, "begin_time", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                pBFieldInfo = new CPBFieldInfo(2, "end_time", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                pBFieldInfo = new CPBFieldInfo(3, "character_level_min", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                pBFieldInfo = new CPBFieldInfo(4, "character_level_max", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                pBFieldInfo = new CPBFieldInfo(5, "character_vip_min", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                pBFieldInfo = new CPBFieldInfo(6, "character_vip_max", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                pBFieldInfo = new CPBFieldInfo(7, "download_link", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false); gs_PBMsgInfo.AddFldInfo(pBFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Null means no value has been set. A value that is explicitly set is distinct from null,
        /// so begin_time = 0 counts as set.
        /// </summary>
        System.Nullable<System.Int32> _begin_time = null;
        System.Nullable<System.Int32> _end_time = null;
        System.Nullable<System.Int32> _character_level_min = null;
        System.Nullable<System.Int32> _character_level_max = null;
        System.Nullable<System.Int32> _character_vip_min = null;
        System.Nullable<System.Int32> _character_vip_max = null;
        System.String _download_link = null;
    }
}
