/*
 * Describes a message that carries two integer times and two lists of nested records, and holds
 * one instance's values. GetPBMsgInfo builds a field table once, giving each field's number, name,
 * type and nested table, and returns that cached table to every later caller. The properties hold
 * the values those entries name. Integer values sit in nullable fields, so an unset one can be
 * told apart from a set zero.
 */
namespace PackOpeActivity
{
    using PBBase;
    using System.Collections.Generic;

    public class B2C_OPE_ACTIVITY_GET_PROCESS : IPBData
    {
        /// <summary>
        /// Built on the first GetPBMsgInfo call and shared by all instances; it stays null until
        /// then.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _voucher_process_uptime;
        private int? _consume_process_uptime;
        private List<ChOpeActVoucherTotal> _ch_voucher_totals;
        private List<ChOpeActConsumeTotal> _ch_consume_totals;

        public B2C_OPE_ACTIVITY_GET_PROCESS()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackOpeActivity";
                gs_PBMsgInfo.strMsgName = "B2C_OPE_ACTIVITY_GET_PROCESS";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OPE_ACTIVITY_GET_PROCESS);
                // Field numbers 1 to 4 follow the property order, and each name string matches a
                // property name exactly.
                CPBFieldInfo item = new CPBFieldInfo(1, "voucher_process_uptime", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(2, "consume_process_uptime", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // The nested lists pass their element types' own tables, so if those tables are
                // not built yet, this first call builds them too.
                item = new CPBFieldInfo(3, "ch_voucher_totals", true, true, ChOpeActVoucherTotal.GetPBMsgInfo(), typeof(List<ChOpeActVoucherTotal>), 0x15, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(4, "ch_consume_totals", true, true, ChOpeActConsumeTotal.GetPBMsgInfo(), typeof(List<ChOpeActConsumeTotal>), 0x15, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Called after every AddFldInfo, so the table holds all four entries before it is
                // returned.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int voucher_process_uptime
        {
            get
            {
                // Reading this before a value is set throws, because Value on an empty int? throws
                // InvalidOperationException.
                return this._voucher_process_uptime.Value;
            }
            set
            {
                this._voucher_process_uptime = new int?(value);
            }
        }

        public int consume_process_uptime
        {
            get
            {
                return this._consume_process_uptime.Value;
            }
            set
            {
                this._consume_process_uptime = new int?(value);
            }
        }

        public List<ChOpeActVoucherTotal> ch_voucher_totals
        {
            get
            {
                return this._ch_voucher_totals;
            }
            set
            {
                this._ch_voucher_totals = value;
            }
        }

        public List<ChOpeActConsumeTotal> ch_consume_totals
        {
            get
            {
                return this._ch_consume_totals;
            }
            set
            {
                this._ch_consume_totals = value;
            }
        }
    }
}
