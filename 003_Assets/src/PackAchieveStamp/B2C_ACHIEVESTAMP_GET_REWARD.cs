/*
 * Holds the reply to an achievement-stamp reward claim as a PBBase.IPBData message: one nested
 * one_achieve value plus three integers. GetPBMsgInfo builds a shared static descriptor on its
 * first call and reuses it afterwards. The descriptor maps field numbers 1 to 4 to these
 * properties and their wire types. The properties only read and write nullable backing fields.
 */
using System.Runtime.CompilerServices;

namespace PackAchieveStamp
{
    //反馈集卡成就领取结果
    public class B2C_ACHIEVESTAMP_GET_REWARD : PBBase.IPBData
    {
        /// <summary>
        /// Built lazily by GetPBMsgInfo and shared by every instance; it stays null until that
        /// method is first called.
        /// </summary>
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        one_achieve _achieve = default(one_achieve);
        /// <summary>
        /// These fields are nullable so an unset integer can be told apart from 0. The
        /// achieve_value and rank getters unwrap with .Value, so reading either before it is set
        /// throws InvalidOperationException.
        /// </summary>
        int? _achieve_value = default(int?);
        int? _rank = default(int?);
        int? _lefttimes = default(int?);
        public B2C_ACHIEVESTAMP_GET_REWARD()
        {
        }

        //Msg info get method.
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo fldInfo;
            // Only the first call fills the descriptor; later calls return the cached object
            // unchanged.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14824);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15378);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_ACHIEVESTAMP_GET_REWARD);
                // Field 1 is a nested message, so this call also builds or fetches one_achieve's
                // own descriptor before this one is finished.
                fldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15436), false, false, one_achieve.GetPBMsgInfo(), typeof(one_achieve), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14916), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15158), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Field 4 is the only field here with the second flag set. lefttimes is also the
                // only integer property exposed as int?, so callers get null when it was never
                // assigned.
                fldInfo = new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15454), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // This comes after all four fields have been added, in field-number order.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public one_achieve achieve {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _achieve;
            }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _achieve = value;
            }
        }

        public int achieve_value {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _achieve_value.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _achieve_value = value;
            }
        }

        public int rank {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _rank.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _rank = value;
            }
        }

        public int? lefttimes {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _lefttimes;
            }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _lefttimes = value;
            }
        }
    }
}
