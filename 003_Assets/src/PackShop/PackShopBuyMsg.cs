/*
 * Defines the shop package's messages, each of which describes itself to the PBBase serializer
 * through a static CPBMessageInfo. The first call to a class's GetPBMsgInfo builds that
 * descriptor: it records the class type, message name, package name and one CPBFieldInfo per field
 * in field-number order, then calls AddFldInfoFinished. Later calls return the cached descriptor.
 * Scalar fields are kept in nullable backing fields so an unset value can be told apart from zero.
 * M2C_SHOP_GET_BUY_CNT and M2C_SHOP_UPDATE_BUY_CNT embed shop_buy_cnt and get its descriptor from
 * inside their own GetPBMsgInfo.
 */
using PBBase;
using System;
using System.Collections.Generic;

namespace PackShop
{
    /// <summary>
    /// Carries four unsigned values, numbered 1 to 4 in the order they are added to the descriptor
    /// below.
    /// </summary>
    public class M2C_SHOP_BUY : IPBData
    {
        public M2C_SHOP_BUY()
        {
        }

        /// <summary>
        /// Stays null until GetPBMsgInfo first runs, then holds one descriptor shared by every
        /// M2C_SHOP_BUY instance.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Builds the descriptor only when the cache is null, so the field list is added and
        /// finished exactly once; every later call skips straight to the return.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo oPBFieldInfo = null;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHOP_BUY);
                gs_PBMsgInfo.strMsgName = "M2C_SHOP_BUY";
                gs_PBMsgInfo.strPkgName = "PackShop";
                //消息成员1[shop_type]
                oPBFieldInfo = new CPBFieldInfo(1, "shop_type", false, false, null, typeof(UInt32), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
                //消息成员2[id]
                oPBFieldInfo = new CPBFieldInfo(2, "id", false, false, null, typeof(UInt32), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
                //消息成员3[equip_id]
                oPBFieldInfo = new CPBFieldInfo(3, "equip_id", false, false, null, typeof(UInt32), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
                //消息成员4[equip_num]
                oPBFieldInfo = new CPBFieldInfo(4, "equip_num", false, false, null, typeof(UInt32), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);

                // Closes the field list after the last AddFldInfo; it sits inside the null branch,
                // so it runs once per descriptor.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Null means the field was never set; the getter reads .Value, so reading shop_type before
        /// assigning it throws InvalidOperationException rather than returning 0.
        /// </summary>
        private uint? _shop_type;
        public uint shop_type
        {
            get { return _shop_type.Value; }
            set { _shop_type = value; }
        }

        private uint? _id;
        public uint id
        {
            get { return _id.Value; }
            set { _id = value; }
        }

        private uint? _equip_id;
        public uint equip_id
        {
            get { return _equip_id.Value; }
            set { _equip_id = value; }
        }

        private uint? _equip_num;
        public uint equip_num
        {
            get { return _equip_num.Value; }
            set { _equip_num = value; }
        }

    }
    /// <summary>
    /// Pairs an id with a num, and serves as the nested element type for both buy-count replies
    /// below.
    /// </summary>
    public class shop_buy_cnt : IPBData
    {
        public shop_buy_cnt()
        {
        }

        private static CPBMessageInfo gs_PBMsgInfo;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo oPBFieldInfo = null;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(shop_buy_cnt);
                gs_PBMsgInfo.strMsgName = "shop_buy_cnt";
                gs_PBMsgInfo.strPkgName = "PackShop";
                //消息成员1[id]
                oPBFieldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof(UInt32), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
                //消息成员2[num]
                oPBFieldInfo = new CPBFieldInfo(2, "num", false, false, null, typeof(UInt32), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        private uint? _id;
        public uint id
        {
            get { return _id.Value; }
            set { _id = value; }
        }

        private uint? _num;
        public uint num
        {
            get { return _num.Value; }
            set { _num = value; }
        }

    }
    /// <summary>
    /// Declares no constructor, so the compiler-supplied public parameterless constructor is used
    /// when instances are created.
    /// </summary>
    public class C2M_SHOP_GET_BUY_CNT : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo oPBFieldInfo = null;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHOP_GET_BUY_CNT);
                gs_PBMsgInfo.strMsgName = "C2M_SHOP_GET_BUY_CNT";
                gs_PBMsgInfo.strPkgName = "PackShop";
                //消息成员1[shop_type]
                oPBFieldInfo = new CPBFieldInfo(1, "shop_type", false, false, null, typeof(UInt32), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        private uint? _shop_type;
        public uint shop_type
        {
            get { return _shop_type.Value; }
            set { _shop_type = value; }
        }

    }
    public class M2C_SHOP_GET_BUY_CNT : IPBData
    {
        public M2C_SHOP_GET_BUY_CNT()
        {
        }

        private static CPBMessageInfo gs_PBMsgInfo;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo oPBFieldInfo = null;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHOP_GET_BUY_CNT);
                gs_PBMsgInfo.strMsgName = "M2C_SHOP_GET_BUY_CNT";
                gs_PBMsgInfo.strPkgName = "PackShop";
                //消息成员1[shop_type]
                oPBFieldInfo = new CPBFieldInfo(1, "shop_type", false, false, null, typeof(UInt32), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
                //消息成员2[update_time]
                oPBFieldInfo = new CPBFieldInfo(2, "update_time", false, false, null, typeof(UInt32), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
                //消息成员3[cnts]
                oPBFieldInfo = new CPBFieldInfo(3, "cnts", true, true, shop_buy_cnt.GetPBMsgInfo(), typeof(List<shop_buy_cnt>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        private uint? _shop_type;
        public uint shop_type
        {
            get { return _shop_type.Value; }
            set { _shop_type = value; }
        }

        private uint? _update_time;
        public uint update_time
        {
            get { return _update_time.Value; }
            set { _update_time = value; }
        }

        /// <summary>
        /// A plain reference rather than a nullable wrapper, so the getter returns null instead of
        /// throwing when the list was never set; callers must check for null before iterating.
        /// </summary>
        private List<shop_buy_cnt> _cnts;
        public List<shop_buy_cnt> cnts
        {
            get { return _cnts; }
            set { _cnts = value; }
        }

    }
    public class M2C_SHOP_UPDATE_BUY_CNT : IPBData
    {
        public M2C_SHOP_UPDATE_BUY_CNT()
        {
        }

        private static CPBMessageInfo gs_PBMsgInfo;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo oPBFieldInfo = null;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHOP_UPDATE_BUY_CNT);
                gs_PBMsgInfo.strMsgName = "M2C_SHOP_UPDATE_BUY_CNT";
                gs_PBMsgInfo.strPkgName = "PackShop";
                //消息成员1[shop_type]
                oPBFieldInfo = new CPBFieldInfo(1, "shop_type", false, false, null, typeof(UInt32), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
                //消息成员2[cnt]
                oPBFieldInfo = new CPBFieldInfo(2, "cnt", false, false, shop_buy_cnt.GetPBMsgInfo(), typeof(shop_buy_cnt), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        private uint? _shop_type;
        public uint shop_type
        {
            get { return _shop_type.Value; }
            set { _shop_type = value; }
        }

        /// <summary>
        /// Null until assigned; reading cnt on an unset message yields null rather than an
        /// exception.
        /// </summary>
        private shop_buy_cnt _cnt;
        public shop_buy_cnt cnt
        {
            get { return _cnt; }
            set { _cnt = value; }
        }

    }
    /// <summary>
    /// The only message in this file with a signed field; like C2M_SHOP_GET_BUY_CNT it relies on
    /// the default constructor.
    /// </summary>
    public class C2M_SHOP_BUY_VIT : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo oPBFieldInfo = null;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHOP_BUY_VIT);
                gs_PBMsgInfo.strMsgName = "C2M_SHOP_BUY_VIT";
                gs_PBMsgInfo.strPkgName = "PackShop";
                //消息成员1[buy_num]
                oPBFieldInfo = new CPBFieldInfo(1, "buy_num", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Follows the same nullable pattern as the unsigned fields: buy_num throws
        /// InvalidOperationException if read before it is set, and a negative value is stored as
        /// given because nothing here checks its sign.
        /// </summary>
        private int? _buy_num;
        public int buy_num
        {
            get { return _buy_num.Value; }
            set { _buy_num = value; }
        }

    }
}
