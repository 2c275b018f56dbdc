/*
 * Declares two messages of package_name_voucher_gift. Equip holds two int fields, and Reward holds
 * a day number plus a list of Equip entries. Reward's schema embeds Equip's, so building Reward's
 * CPBMessageInfo first builds or reuses Equip's cached one. Each schema is created lazily once and
 * shared through a static field. Scalar ints sit in nullable backing fields whose getters throw
 * until set, while the list is stored and returned by reference.
 */
using PBBase;
using System.Collections.Generic;

using ProtoBuf;

namespace PackVoucherGift
{
    public class Equip : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;
        public Equip() { }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "package_name_voucher_gift";
                gs_PBMsgInfo.strMsgName = "Equip";

                {
                    // Scalar fields pass false for both flags and null for the nested schema,
                    // unlike the repeated equips field in Reward.
                    CPBFieldInfo pBFieldInfo = new CPBFieldInfo(1, "equip_id", false, false, null, typeof(int), 12, false, false);
                    gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                }

                {
                    CPBFieldInfo pBFieldInfo = new CPBFieldInfo(2, "equip_num", false, false, null, typeof(int), 12, false, false);
                    gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                }


                gs_PBMsgInfo.tpCreateMsg = typeof(Equip);
                gs_PBMsgInfo.AddFldInfoFinished();

            }

            return gs_PBMsgInfo;
        }

        public int equip_id
        {
            get
            {
                // This throws InvalidOperationException while equip_id is unset, and equip_num
                // behaves the same way.
                return _equip_id.Value;
            }
            set
            {
                _equip_id = value;
            }
        }
        private int? _equip_id;


        public int equip_num
        {
            get
            {
                return _equip_num.Value;
            }
            set
            {
                _equip_num = value;
            }
        }
        private int? _equip_num;


    }


    public class Reward : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;
        public Reward() { }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "package_name_voucher_gift";
                gs_PBMsgInfo.strMsgName = "Reward";

                {
                    CPBFieldInfo pBFieldInfo = new CPBFieldInfo(1, "day", false, false, null, typeof(int), 12, false, false);
                    gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                }

                {
                    // This is the only field here with both flags true and a nested schema, which
                    // comes from Equip.GetPBMsgInfo(); its declared type is List<Equip> rather
                    // than Equip.
                    CPBFieldInfo pBFieldInfo = new CPBFieldInfo(2, "equips", true, true, Equip.GetPBMsgInfo(), typeof(List<Equip>), 21, false, false);
                    gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                }


                gs_PBMsgInfo.tpCreateMsg = typeof(Reward);
                gs_PBMsgInfo.AddFldInfoFinished();

            }

            return gs_PBMsgInfo;
        }

        public int day
        {
            get
            {
                // This throws until day has been assigned, because the backing nullable has no
                // value.
                return _day.Value;
            }
            set
            {
                _day = value;
            }
        }
        private int? _day;

        public List<Equip> equips
        {
            get
            {
                // This returns the stored list itself, not a copy, and the list is null until one
                // is assigned, so calling Add before then throws NullReferenceException.
                return _equips;
            }
            set
            {
                _equips = value;
            }
        }
        private List<Equip> _equips;

    }

}
