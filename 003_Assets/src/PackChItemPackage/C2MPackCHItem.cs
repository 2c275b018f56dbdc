/*
 * Declares two request and reply message pairs under the PackChItem package, and each class
 * describes its own wire layout with a CPBMessageInfo. The first call to a class's GetPBMsgInfo
 * builds its descriptor, which takes the message type, the package name, the message name and the
 * fields, and then calls AddFldInfoFinished. Later calls return the same cached instance. The
 * equipment request holds a list of EquipSaleParam messages, so building its descriptor also
 * builds EquipSaleParam's descriptor. The two replies register no fields.
 */
using System;
using System.Collections.Generic;

namespace PackChItemPackage
{
    public class C2M_CHITEM_PACKAGE_EQUIP_SALE : PBBase.IPBData
    {
        /// <summary>
        /// Shared by all instances of the class, and null until the first GetPBMsgInfo call builds
        /// it.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Collections.Generic.List<EquipSaleParam> _items;
        public C2M_CHITEM_PACKAGE_EQUIP_SALE() { }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHITEM_PACKAGE_EQUIP_SALE);
                gs_PBMsgInfo.strPkgName = @"PackChItem";
                gs_PBMsgInfo.strMsgName = @"C2M_CHITEM_PACKAGE_EQUIP_SALE";
                // Field 1 is a list of nested messages, so EquipSaleParam.GetPBMsgInfo runs here,
                // inside this build.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, @"items", true, true, EquipSaleParam.GetPBMsgInfo(), typeof(System.Collections.Generic.List<EquipSaleParam>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                // Runs after the last AddFldInfo. Each descriptor in this file ends with this
                // call, even one that has no fields.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public System.Collections.Generic.List<EquipSaleParam> items
        {
            // Returns null until a list is assigned, because nothing in this class creates one.
            get { return _items; }
            set { _items = value; }
        }
    }

    public class M2C_CHITEM_PACKAGE_EQUIP_SALE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public M2C_CHITEM_PACKAGE_EQUIP_SALE() { }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHITEM_PACKAGE_EQUIP_SALE);
                gs_PBMsgInfo.strPkgName = @"PackChItem";
                gs_PBMsgInfo.strMsgName = @"M2C_CHITEM_PACKAGE_EQUIP_SALE";
                // No fields are added, so this reply carries only its package and message name.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

    }

    public class C2M_CHITEM_PACKAGE_EXTEND : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// The backing field starts out null, and the public property hides this.
        /// </summary>
        private System.Nullable<int> _extend_num;
        public C2M_CHITEM_PACKAGE_EXTEND() { }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHITEM_PACKAGE_EXTEND);
                gs_PBMsgInfo.strPkgName = @"PackChItem";
                gs_PBMsgInfo.strMsgName = @"C2M_CHITEM_PACKAGE_EXTEND";
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, @"extend_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,  false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int extend_num
        {
            // Reading this before any value is set throws InvalidOperationException from
            // Nullable.Value.
            get { return _extend_num.Value; }
            set { _extend_num = new System.Nullable<int>(value); }
        }
    }

    public class M2C_CHITEM_PACKAGE_EXTEND : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public M2C_CHITEM_PACKAGE_EXTEND() { }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHITEM_PACKAGE_EXTEND);
                gs_PBMsgInfo.strPkgName = @"PackChItem";
                gs_PBMsgInfo.strMsgName = @"M2C_CHITEM_PACKAGE_EXTEND";
                // This reply also has an empty field list.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

    }

}
