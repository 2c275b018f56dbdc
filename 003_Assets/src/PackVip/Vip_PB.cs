/*
 * Describes the VIP messages: a vip_info record holding a list of ints, a message that wraps that
 * record, and a request/reply pair keyed by an int vip value, where the reply also carries a
 * vip_info. Each type keeps one static descriptor, built on the first GetPBMsgInfo call and reused
 * after that. The two types that embed vip_info pass vip_info.GetPBMsgInfo() into their field
 * entry, so the vip_info descriptor is built first and both of them reference the same cached
 * instance. All four use the package name DataClientServer.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackVip
{
    public class vip_info : global::PBBase.IPBData
    {
        /// <summary>
        /// This cached descriptor is also reached indirectly whenever a message that embeds
        /// vip_info builds its own descriptor.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        #region Nullable support
        #endregion

        public vip_info() {}
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "DataClientServer";
                gs_PBMsgInfo.strMsgName = "vip_info";
                gs_PBMsgInfo.tpCreateMsg = typeof(PackVip.vip_info);
                PBBase.CPBFieldInfo fldInfo = null;
                // This is the only field in the document declared as List<Int32>, and the only one
                // that passes true for both the third and fourth flags; every int field passes
                // false for both.
                fldInfo = new PBBase.CPBFieldInfo(1, "buyed_vip_gift", true, true, null, typeof(System.Collections.Generic.List<System.Int32>), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        /// <summary>
        /// An auto-property with no nullable backing, so an unset list reads as null instead of
        /// throwing like the int properties do.
        /// </summary>
        public System.Collections.Generic.List<int> buyed_vip_gift { get; set; }
    }
}

namespace PackVip
{
    public class M2C_VIP_CH_VIP_INFO : global::PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        #region Nullable support
        #endregion

        public M2C_VIP_CH_VIP_INFO() {}
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "DataClientServer";
                gs_PBMsgInfo.strMsgName = "M2C_VIP_CH_VIP_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(PackVip.M2C_VIP_CH_VIP_INFO);
                PBBase.CPBFieldInfo fldInfo = null;
                // Calling vip_info.GetPBMsgInfo() here makes the nested descriptor exist before
                // this one is finished, and it links this field to that shared instance.
                fldInfo = new PBBase.CPBFieldInfo(1, "ch_vip_info", false, false, vip_info.GetPBMsgInfo(), typeof(PackVip.vip_info), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        /// <summary>
        /// This stays null until it is assigned; nothing here creates a vip_info automatically.
        /// </summary>
        public PackVip.vip_info ch_vip_info { get; set; }
    }
}

namespace PackVip
{
    public class C2M_VIP_CH_VIP_BUY_GIFT : global::PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        #region Nullable support
        
        /// <summary>
        /// Reading vip before it is set throws InvalidOperationException from the int? cast.
        /// </summary>
        private int? _vip = null;
        #endregion

        public C2M_VIP_CH_VIP_BUY_GIFT() {}
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "DataClientServer";
                gs_PBMsgInfo.strMsgName = "C2M_VIP_CH_VIP_BUY_GIFT";
                gs_PBMsgInfo.tpCreateMsg = typeof(PackVip.C2M_VIP_CH_VIP_BUY_GIFT);
                PBBase.CPBFieldInfo fldInfo = null;
                fldInfo = new PBBase.CPBFieldInfo(1, "vip", false, false, null, typeof(System.Int32), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        public int vip
        {
            get { return (int)_vip; }
            set { _vip = value; }
        }
    }
}

namespace PackVip
{
    public class M2C_VIP_CH_VIP_BUY_GIFT : global::PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        #region Nullable support
        
        private int? _vip = null;
        #endregion

        public M2C_VIP_CH_VIP_BUY_GIFT() {}
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "DataClientServer";
                gs_PBMsgInfo.strMsgName = "M2C_VIP_CH_VIP_BUY_GIFT";
                gs_PBMsgInfo.tpCreateMsg = typeof(PackVip.M2C_VIP_CH_VIP_BUY_GIFT);
                PBBase.CPBFieldInfo fldInfo = null;
                // Field 1 is the plain int and field 2 is the embedded record; the request type
                // declares only field 1.
                fldInfo = new PBBase.CPBFieldInfo(1, "vip", false, false, null, typeof(System.Int32), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo(2, "ch_vip_info", false, false, vip_info.GetPBMsgInfo(), typeof(PackVip.vip_info), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        public int vip
        {
            get { return (int)_vip; }
            set { _vip = value; }
        }
        
        /// <summary>
        /// Unlike vip, this property reads as null when unset instead of throwing.
        /// </summary>
        public PackVip.vip_info ch_vip_info { get; set; }
    }
}
