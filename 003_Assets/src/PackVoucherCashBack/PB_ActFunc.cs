/*
 * Describes three protocol-buffer messages of the package_name_cash_back package to the PBBase
 * layer. On its first call, each class's static GetPBMsgInfo builds one shared CPBMessageInfo
 * naming the package, the message, any fields and the class to create. Every later call returns
 * that same object. Only B2C_VOUCHER_CASH_BACK_INFO has fields: four ints numbered 1 to 4. The two
 * award messages register none. Each int property is backed by a nullable field, so a value that
 * was never set cannot be read.
 */
using PBBase;

using ProtoBuf;

namespace PackVoucherCashBack
{
    public class B2C_VOUCHER_CASH_BACK_INFO : IPBData
    {
        /// <summary>
        /// The cached schema is shared by all instances and stays null until the first GetPBMsgInfo
        /// call fills it.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo;
        public B2C_VOUCHER_CASH_BACK_INFO() { }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The schema is built only once, so later calls skip this block and field
            // registrations are never repeated on the same object.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "package_name_cash_back";
                gs_PBMsgInfo.strMsgName = "B2C_VOUCHER_CASH_BACK_INFO";

                {
                    // Field numbers 1 to 4 follow the order of registration, and the name strings
                    // match the property names declared below.
                    CPBFieldInfo pBFieldInfo = new CPBFieldInfo(1, "act_begin_time", false, false, null, typeof(int), 12, false, false);
                    gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                }

                {
                    CPBFieldInfo pBFieldInfo = new CPBFieldInfo(2, "act_end_time", false, false, null, typeof(int), 12, false, false);
                    gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                }

                {
                    CPBFieldInfo pBFieldInfo = new CPBFieldInfo(3, "gold_num", false, false, null, typeof(int), 12, false, false);
                    gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                }

                {
                    CPBFieldInfo pBFieldInfo = new CPBFieldInfo(4, "award_status", false, false, null, typeof(int), 12, false, false);
                    gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                }


                // The create type and the closing AddFldInfoFinished call come after every
                // AddFldInfo call, here and in each other GetPBMsgInfo in these files.
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_VOUCHER_CASH_BACK_INFO);
                gs_PBMsgInfo.AddFldInfoFinished();

            }

            return gs_PBMsgInfo;
        }

        public int act_begin_time
        {
            get
            {
                // Reading Value on a nullable with no value throws InvalidOperationException, so
                // this getter fails until act_begin_time has been assigned.
                return _act_begin_time.Value;
            }
            set
            {
                _act_begin_time = value;
            }
        }
        /// <summary>
        /// Null means the field was never assigned, and the same pattern backs act_end_time,
        /// gold_num and award_status.
        /// </summary>
        private int? _act_begin_time;


        public int act_end_time
        {
            get
            {
                return _act_end_time.Value;
            }
            set
            {
                _act_end_time = value;
            }
        }
        private int? _act_end_time;


        public int gold_num
        {
            get
            {
                return _gold_num.Value;
            }
            set
            {
                _gold_num = value;
            }
        }
        private int? _gold_num;


        public int award_status
        {
            get
            {
                return _award_status.Value;
            }
            set
            {
                _award_status = value;
            }
        }
        private int? _award_status;


    }


    public class C2B_VOUCHER_CASH_BACK_AWARD : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;
        public C2B_VOUCHER_CASH_BACK_AWARD() { }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "package_name_cash_back";
                gs_PBMsgInfo.strMsgName = "C2B_VOUCHER_CASH_BACK_AWARD";


                // No AddFldInfo call precedes this, so the message has a name and a create type
                // but no fields.
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_VOUCHER_CASH_BACK_AWARD);
                gs_PBMsgInfo.AddFldInfoFinished();

            }

            return gs_PBMsgInfo;
        }

    }

    public class B2C_VOUCHER_CASH_BACK_AWARD : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;
        public B2C_VOUCHER_CASH_BACK_AWARD() { }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "package_name_cash_back";
                gs_PBMsgInfo.strMsgName = "B2C_VOUCHER_CASH_BACK_AWARD";


                // Like C2B_VOUCHER_CASH_BACK_AWARD, this schema registers no fields.
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_VOUCHER_CASH_BACK_AWARD);
                gs_PBMsgInfo.AddFldInfoFinished();

            }

            return gs_PBMsgInfo;
        }

    }



}
