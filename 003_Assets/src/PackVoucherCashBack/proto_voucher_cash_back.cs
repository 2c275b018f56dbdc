/*
 * Declares two field-less messages for the voucher cash-back package. Each lazily builds and
 * caches a CPBMessageInfo holding only the package name, the message name and the creatable type,
 * and calls AddFldInfoFinished with no field descriptors added.
 */
namespace PackVoucherCashBack {
    /// <summary>
    /// Has no instance state; the only member besides the constructor is the cached descriptor.
    /// </summary>
    public class B2C_VOUCHER_CASH_BACK_NOTICE : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public B2C_VOUCHER_CASH_BACK_NOTICE() { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackVoucherCashBack";
                gs_PBMsgInfo.strMsgName = "B2C_VOUCHER_CASH_BACK_NOTICE";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_VOUCHER_CASH_BACK_NOTICE);
                // Still called even though no fields are added, keeping the same build sequence as
                // messages that have fields.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }

    /// <summary>
    /// Same empty layout as B2C_VOUCHER_CASH_BACK_NOTICE; only the message name and type differ.
    /// </summary>
    public class C2B_VOUCHER_CASH_BACK_INFO : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2B_VOUCHER_CASH_BACK_INFO() { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackVoucherCashBack";
                gs_PBMsgInfo.strMsgName = "C2B_VOUCHER_CASH_BACK_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_VOUCHER_CASH_BACK_INFO);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            // Returns the cached descriptor on every call after the first.
            return gs_PBMsgInfo;
        }
    }
}
