/*
 * Defines a request and reply pair in package PackShenYuGuess for the PBBase message layer.
 * C2B_SHENYU_GUESS_EXECUTE carries three unique-key strings for first, second and third place plus
 * a silver amount. B2C_SHENYU_GUESS_EXECUTE carries a nested ShenYuGuessMy and a remaining count.
 * Each class builds its own CPBMessageInfo on first request and caches it in its own static field.
 */
using PBBase;
using PackTeam;

namespace PackShenYuGuess
{
    public class C2B_SHENYU_GUESS_EXECUTE : IPBData
    {
        /// <summary>
        /// This cache is separate from the reply class's cache, because each type owns its
        /// descriptor.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        private string _top1_unique_key;
        private string _top2_unique_key;
        private string _top3_unique_key;
        private int? _silver;

        /// <summary>
        /// Adds fields 1 to 4 in declaration order, then finishes the list. The three key fields
        /// are PBDT_STRING and silver is PBDT_INT32, and none of them refers to a nested message.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_SHENYU_GUESS_EXECUTE);
                gs_PBMsgInfo.strPkgName = "PackShenYuGuess";
                gs_PBMsgInfo.strMsgName = "C2B_SHENYU_GUESS_EXECUTE";
                CPBFieldInfo fieldInfo;
                fieldInfo = new CPBFieldInfo(1, "top1_unique_key", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(2, "top2_unique_key", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(3, "top3_unique_key", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(4, "silver", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public string top1_unique_key
        {
            get { return _top1_unique_key; }
            set { _top1_unique_key = value; }
        }

        public string top2_unique_key
        {
            get { return _top2_unique_key; }
            set { _top2_unique_key = value; }
        }

        public string top3_unique_key
        {
            get { return _top3_unique_key; }
            set { _top3_unique_key = value; }
        }

        public int silver
        {
            // Reading silver before it is assigned throws InvalidOperationException because of
            // .Value; no default of 0 is supplied.
            get { return _silver.Value; }
            set { _silver = value; }
        }
    }

    public class B2C_SHENYU_GUESS_EXECUTE : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private ShenYuGuessMy _my_guess;
        private int? _remain_num;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_SHENYU_GUESS_EXECUTE);
                gs_PBMsgInfo.strPkgName = "PackShenYuGuess";
                gs_PBMsgInfo.strMsgName = "B2C_SHENYU_GUESS_EXECUTE";
                CPBFieldInfo fieldInfo;
                // This line requests ShenYuGuessMy's descriptor, so the first call here also
                // builds that type's info if it is not already cached.
                fieldInfo = new CPBFieldInfo(1, "my_guess", false, false, ShenYuGuessMy.GetPBMsgInfo(), typeof(ShenYuGuessMy), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(2, "remain_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public ShenYuGuessMy my_guess
        {
            get { return _my_guess; }
            set { _my_guess = value; }
        }

        public int remain_num
        {
            // Like silver, remain_num throws when it is read before being set, and the setter
            // offers no way to clear it back to null.
            get { return _remain_num.Value; }
            set { _remain_num = value; }
        }        
    }
}
