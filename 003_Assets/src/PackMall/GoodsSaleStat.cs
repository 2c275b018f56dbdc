/*
 * Describes a message with two unsigned 32-bit values, mall_id and buy_num, and builds one
 * metadata object listing them for PBBase. Whichever runs first, the constructor or the static
 * GetPBMsgInfo, creates that object and stores it in a static field shared by every instance. The
 * other finds it non-null and reuses it. Each value lives in a nullable backing field, so reading
 * a property before it is written throws instead of returning zero.
 */
using System;

namespace PackMall
{
    public class GoodsSaleStat : PBBase.IPBData
    {
        #region MsgInfo

        /// <summary>
        /// Shared by all GoodsSaleStat instances; stays null until the first constructor call or
        /// GetPBMsgInfo call fills it, and is never reset afterwards.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GoodsSaleStat()
        {
            // GetPBMsgInfo holds an identical builder, so a change to the field list must be made
            // in both places, or the resulting metadata will depend on which of the two ran first.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.tpCreateMsg = typeof(PackMall.GoodsSaleStat);

                gs_PBMsgInfo.strMsgName = "GoodsSaleStat";
                gs_PBMsgInfo.strPkgName = "PackMall";

                {
                    PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(1, "mall_id", false, false, null, typeof(uint), 16, false, false);

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }

                {
                    PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(2, "buy_num", false, false, null, typeof(uint), 16, false, false);

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }
                // Follows the final AddFldInfo in both builders and runs only on the pass that
                // created the metadata.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.tpCreateMsg = typeof(PackMall.GoodsSaleStat);

                gs_PBMsgInfo.strMsgName = "GoodsSaleStat";
                gs_PBMsgInfo.strPkgName = "PackMall";

                {
                    PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(1, "mall_id", false, false, null, typeof(uint), 16, false, false);

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }

                {
                    PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(2, "buy_num", false, false, null, typeof(uint), 16, false, false);

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        #endregion

        #region mall_id
        private System.UInt32? _mall_id;
        public System.UInt32 mall_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Nullable.Value throws InvalidOperationException when mall_id was never assigned,
                // for example on a freshly constructed instance.
                return _mall_id.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _mall_id = value;
            }
        }
        #endregion

        #region buy_num
        private System.UInt32? _buy_num;
        public System.UInt32 buy_num
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Same rule as mall_id: a fresh instance has a null buy_num, so this read throws
                // until a value is set.
                return _buy_num.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _buy_num = value;
            }
        }
        #endregion
    }
}
