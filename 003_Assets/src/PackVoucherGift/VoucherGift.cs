/*
 * Defines VoucherGift in package_name_voucher_gift, with an unsigned seven_start and a repeated
 * int list named seven. Its field schema is built on the first GetPBMsgInfo call and cached for
 * all later calls.
 */
using PBBase;
using System.Collections.Generic;

using ProtoBuf;

namespace PackVoucherGift
{
    public class VoucherGift : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;
        public VoucherGift() { }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "package_name_voucher_gift";
                gs_PBMsgInfo.strMsgName = "VoucherGift";

                {
                    // This is the only uint field in these files, registered with typeof(uint) and
                    // a different type code from the int fields.
                    CPBFieldInfo pBFieldInfo = new CPBFieldInfo(1, "seven_start", false, false, null, typeof(uint), 16, false, false);
                    gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                }

                {
                    // Repeated ints need no nested schema, unlike Reward's list of Equip, so the
                    // fifth argument stays null while both flags are true.
                    CPBFieldInfo pBFieldInfo = new CPBFieldInfo(2, "seven", true, true, null, typeof(List<int>), 12, false, false);
                    gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                }


                gs_PBMsgInfo.tpCreateMsg = typeof(VoucherGift);
                gs_PBMsgInfo.AddFldInfoFinished();

            }

            return gs_PBMsgInfo;
        }

        public uint seven_start
        {
            get
            {
                // This throws InvalidOperationException while seven_start is unset, since the
                // nullable then has no value.
                return _seven_start.Value;
            }
            set
            {
                _seven_start = value;
            }
        }
        private uint? _seven_start;

        public List<int> seven
        {
            get
            {
                // This returns the stored list by reference, and it is null until a list is
                // assigned.
                return _seven;
            }
            set
            {
                _seven = value;
            }
        }
        private List<int> _seven;

    }


}
