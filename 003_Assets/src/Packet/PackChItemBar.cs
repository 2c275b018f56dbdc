/*
 * Defines five message classes that implement PBBase.IPBData, each holding the values of one
 * message in nullable backing fields behind typed properties. Each class also keeps one static
 * CPBMessageInfo, built lazily on the first GetPBMsgInfo call, which records the package name, the
 * message name, the class's own type and one CPBFieldInfo per numbered field. The field numbers,
 * names and type codes in that description line up with the class's properties.
 * M2C_CHITEM_BAR_FUMO's description embeds ChItemStrong's description. The first two classes share
 * one field set, and the next two share four fields.
 */
using System;
using System.Collections;
using PBBase;


namespace PackChItemBar
{
    //请求金德垫子转换
    public class C2M_CHITEM_BAR_PACKAGEJEWEL_TRANSFORM : PBBase.IPBData
    {
        /// <summary>
        /// Shared by every instance of this class; it stays null until the first GetPBMsgInfo call
        /// and then holds the same description for the rest of the run.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Reading an int or bool property in this file calls Nullable.Value, so it throws
        /// InvalidOperationException if the property was never assigned. Writing it wraps the
        /// value, so 0 counts as set.
        /// </summary>
        public int equip_id { 
            get{ return _equip_id.Value; } 
            set{ _equip_id = new int?(value); }
        }
        public int transform_num { 
            get{ return _transform_num.Value; } 
            set{ _transform_num = new int?(value); }
        }
        public int transform_type { 
            get{ return _transform_type.Value; } 
            set{ _transform_type = new int?(value); }
        }
        public C2M_CHITEM_BAR_PACKAGEJEWEL_TRANSFORM() {}


        /// <summary>
        /// Builds the description only when the cached one is null, and returns the cached instance
        /// on every later call.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo() {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                // All five classes register the same package string, and each registers its own
                // class name as the message name and its own type as tpCreateMsg.
                gs_PBMsgInfo.strPkgName = "PackChItemBar";
                gs_PBMsgInfo.strMsgName = "C2M_CHITEM_BAR_PACKAGEJEWEL_TRANSFORM";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHITEM_BAR_PACKAGEJEWEL_TRANSFORM);

                {
                    // Each field entry is built in its own block and added in ascending
                    // field-number order (1, 2, 3). Scalar entries pass null for the nested
                    // description and false for all four flags.
                    CPBFieldInfo oPBFldInfo = new CPBFieldInfo(1,"equip_id",
                        false, false, null, 
                        typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(oPBFldInfo);

                }

                {
                    CPBFieldInfo oPBFldInfo = new CPBFieldInfo(2,"transform_num",
                        false, false, null, 
                        typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(oPBFldInfo);

                }

                {
                    CPBFieldInfo oPBFldInfo = new CPBFieldInfo(3,"transform_type",
                        false, false, null, 
                        typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(oPBFldInfo);

                }

                // Called once, after the last field is added and before the description is cached
                // and returned.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// Left null until a setter runs, which is how an unassigned field is told apart from one
        /// set to zero.
        /// </summary>
        private System.Nullable<int> _equip_id;
        private System.Nullable<int> _transform_num;
        private System.Nullable<int> _transform_type;
    }

    //请求金德垫子转换返回
    public class M2C_CHITEM_BAR_PACKAGEJEWEL_TRANSFORM : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public int equip_id { 
            get{ return _equip_id.Value; } 
            set{ _equip_id = new int?(value); }
        }
        /// <summary>
        /// This property, its backing field and its registered name string all use the spelling
        /// transfrom_num. The request class names field 2 transform_num.
        /// </summary>
        public int transfrom_num { 
            get{ return _transfrom_num.Value; } 
            set{ _transfrom_num = new int?(value); }
        }
        public int transform_type { 
            get{ return _transform_type.Value; } 
            set{ _transform_type = new int?(value); }
        }
        public M2C_CHITEM_BAR_PACKAGEJEWEL_TRANSFORM() {}


        public static CPBMessageInfo GetPBMsgInfo() {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChItemBar";
                gs_PBMsgInfo.strMsgName = "M2C_CHITEM_BAR_PACKAGEJEWEL_TRANSFORM";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHITEM_BAR_PACKAGEJEWEL_TRANSFORM);

                {
                    CPBFieldInfo oPBFldInfo = new CPBFieldInfo(1,"equip_id",
                        false, false, null, 
                        typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(oPBFldInfo);

                }

                {
                    // The name string matches this class's property spelling, not the request
                    // class's.
                    CPBFieldInfo oPBFldInfo = new CPBFieldInfo(2,"transfrom_num",
                        false, false, null, 
                        typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(oPBFldInfo);

                }

                {
                    CPBFieldInfo oPBFldInfo = new CPBFieldInfo(3,"transform_type",
                        false, false, null, 
                        typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(oPBFldInfo);

                }

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        private System.Nullable<int> _equip_id;
        private System.Nullable<int> _transfrom_num;
        private System.Nullable<int> _transform_type;
    }

    //背包装备附魔请求
    public class C2M_CHITEM_BAR_FUMO : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public int order_by { 
            get{ return _order_by.Value; } 
            set{ _order_by = new int?(value); }
        }
        public int fumo_pos { 
            get{ return _fumo_pos.Value; } 
            set{ _fumo_pos = new int?(value); }
        }
        /// <summary>
        /// Unlike the int properties, this one has no Nullable wrapper. Reading it before
        /// assignment returns null instead of throwing.
        /// </summary>
        public Hashtable zhufu_equips { 
            get{ return _zhufu_equips; } 
            set{ _zhufu_equips = value; }
        }
        /// <summary>
        /// Field numbers are per message: equip_id is field 4 here, but field 1 in the two
        /// transform classes.
        /// </summary>
        public int equip_id { 
            get{ return _equip_id.Value; } 
            set{ _equip_id = new int?(value); }
        }
        public C2M_CHITEM_BAR_FUMO() {}


        public static CPBMessageInfo GetPBMsgInfo() {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChItemBar";
                gs_PBMsgInfo.strMsgName = "C2M_CHITEM_BAR_FUMO";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHITEM_BAR_FUMO);

                {
                    // Registered in order 1 to 4, matching the numbers passed in each block.
                    CPBFieldInfo oPBFldInfo = new CPBFieldInfo(1,"order_by",
                        false, false, null, 
                        typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(oPBFldInfo);

                }

                {
                    CPBFieldInfo oPBFldInfo = new CPBFieldInfo(2,"fumo_pos",
                        false, false, null, 
                        typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(oPBFldInfo);

                }

                {
                    // This entry differs from the scalar ones. It pairs the Hashtable type with
                    // the INT32 code and sets the second and eighth flags to true. The same entry
                    // appears as field 3 in M2C_CHITEM_BAR_FUMO.
                    CPBFieldInfo oPBFldInfo = new CPBFieldInfo(3,"zhufu_equips",
                        false, true, null, 
                        typeof(Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false);
                    gs_PBMsgInfo.AddFldInfo(oPBFldInfo);

                }

                {
                    CPBFieldInfo oPBFldInfo = new CPBFieldInfo(4,"equip_id",
                        false, false, null, 
                        typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(oPBFldInfo);

                }

                // Runs after all four entries, including the Hashtable one, have been added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        private System.Nullable<int> _order_by;
        private System.Nullable<int> _fumo_pos;
        private Hashtable _zhufu_equips;
        private System.Nullable<int> _equip_id;
    }

    //背包装备附魔回应
    public class M2C_CHITEM_BAR_FUMO : PBBase.IPBData
    {
        /// <summary>
        /// Separate from the request class's cache, so the two descriptions are built
        /// independently.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public int order_by { 
            get{ return _order_by.Value; } 
            set{ _order_by = new int?(value); }
        }
        public int fumo_pos { 
            get{ return _fumo_pos.Value; } 
            set{ _fumo_pos = new int?(value); }
        }
        public Hashtable zhufu_equips { 
            get{ return _zhufu_equips; } 
            set{ _zhufu_equips = value; }
        }
        public int equip_id { 
            get{ return _equip_id.Value; } 
            set{ _equip_id = new int?(value); }
        }
        /// <summary>
        /// A reference to a ChItemStrong message. It stays null until assigned, and reading it
        /// never throws.
        /// </summary>
        public ChItemStrong item_strong { 
            get{ return _item_strong; } 
            set{ _item_strong = value; }
        }
        /// <summary>
        /// Like the int properties, reading is_suc before it is assigned throws.
        /// </summary>
        public bool is_suc { 
            get{ return _is_suc.Value; } 
            set{ _is_suc = new bool?(value); }
        }
        public M2C_CHITEM_BAR_FUMO() {}


        public static CPBMessageInfo GetPBMsgInfo() {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChItemBar";
                gs_PBMsgInfo.strMsgName = "M2C_CHITEM_BAR_FUMO";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHITEM_BAR_FUMO);

                {
                    // The first four entries repeat C2M_CHITEM_BAR_FUMO's field numbers, names and
                    // type codes. Fields 5 and 6 are the only additions.
                    CPBFieldInfo oPBFldInfo = new CPBFieldInfo(1,"order_by",
                        false, false, null, 
                        typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(oPBFldInfo);

                }

                {
                    CPBFieldInfo oPBFldInfo = new CPBFieldInfo(2,"fumo_pos",
                        false, false, null, 
                        typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(oPBFldInfo);

                }

                {
                    CPBFieldInfo oPBFldInfo = new CPBFieldInfo(3,"zhufu_equips",
                        false, true, null, 
                        typeof(Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false);
                    gs_PBMsgInfo.AddFldInfo(oPBFldInfo);

                }

                {
                    CPBFieldInfo oPBFldInfo = new CPBFieldInfo(4,"equip_id",
                        false, false, null, 
                        typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(oPBFldInfo);

                }

                {
                    // Passes ChItemStrong's own description and the MESSAGE type code instead of
                    // null. Building this class's description therefore also calls
                    // ChItemStrong.GetPBMsgInfo, which runs inside this first build if that
                    // description is not yet cached.
                    CPBFieldInfo oPBFldInfo = new CPBFieldInfo(5,"item_strong",
                        false, false, ChItemStrong.GetPBMsgInfo(), 
                        typeof(ChItemStrong), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                    gs_PBMsgInfo.AddFldInfo(oPBFldInfo);

                }

                {
                    // Field 6 uses the BOOL type code with typeof(bool), matching the is_suc
                    // property.
                    CPBFieldInfo oPBFldInfo = new CPBFieldInfo(6,"is_suc",
                        false, false, null, 
                        typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
                    gs_PBMsgInfo.AddFldInfo(oPBFldInfo);

                }

                // Completes the description only after all six entries, including the nested
                // message entry, have been added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        private System.Nullable<int> _order_by;
        private System.Nullable<int> _fumo_pos;
        private Hashtable _zhufu_equips;
        private System.Nullable<int> _equip_id;
        /// <summary>
        /// Unlike the other backing fields, this is a plain reference, so null already means unset.
        /// </summary>
        private ChItemStrong _item_strong;
        private System.Nullable<bool> _is_suc;
    }

    //背包装备附魔确认回应
    public class C2M_CHITEM_BAR_FUMO_CONFIRM : PBBase.IPBData
    {
        /// <summary>
        /// Cache for the three-field message below; it is filled on the first GetPBMsgInfo call, as
        /// in the other classes.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public int order_by { 
            get{ return _order_by.Value; } 
            set{ _order_by = new int?(value); }
        }
        public int fumo_pos { 
            get{ return _fumo_pos.Value; } 
            set{ _fumo_pos = new int?(value); }
        }
        /// <summary>
        /// Reading is_confirm throws until it has been assigned either true or false.
        /// </summary>
        public bool is_confirm { 
            get{ return _is_confirm.Value; } 
            set{ _is_confirm = new bool?(value); }
        }
        public C2M_CHITEM_BAR_FUMO_CONFIRM() {}


        /// <summary>
        /// Follows the same build-once pattern. Fields 1 and 2 reuse the numbers and names of
        /// order_by and fumo_pos from the two classes above.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo() {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChItemBar";
                gs_PBMsgInfo.strMsgName = "C2M_CHITEM_BAR_FUMO_CONFIRM";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHITEM_BAR_FUMO_CONFIRM);

                {
                    CPBFieldInfo oPBFldInfo = new CPBFieldInfo(1,"order_by",
                        false, false, null, 
                        typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(oPBFldInfo);

                }

                {
                    CPBFieldInfo oPBFldInfo = new CPBFieldInfo(2,"fumo_pos",
                        false, false, null, 
                        typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(oPBFldInfo);

                }

                {
                    // The only BOOL entry in this message, registered as field 3.
                    CPBFieldInfo oPBFldInfo = new CPBFieldInfo(3,"is_confirm",
                        false, false, null, 
                        typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
                    gs_PBMsgInfo.AddFldInfo(oPBFldInfo);

                }

                // Called after the three entries, on the first build only.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// All three backing fields start null, so a fresh instance has no readable property until
        /// each is set.
        /// </summary>
        private System.Nullable<int> _order_by;
        private System.Nullable<int> _fumo_pos;
        private System.Nullable<bool> _is_confirm;
    }

}
