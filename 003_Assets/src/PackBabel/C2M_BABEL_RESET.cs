/*
 * Declares a message type that carries one int field, gold_num. GetPBMsgInfo builds a shared
 * descriptor that registers this field as number 1, and the property keeps its value in a nullable
 * backing field.
 */
using PBBase;
using JLSGUbWRWlHBPFk832;

namespace PackBabel
{
    public class C2M_BABEL_RESET : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public C2M_BABEL_RESET()
        {
        }

        public new static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24848);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25532);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BABEL_RESET);
                CPBFieldInfo new_var = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25566), false, false, null, typeof(int), 12,
                    false, false);
                gs_PBMsgInfo.AddFldInfo(new_var);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private int? _gold_num;

        /// <summary>
        /// Reading this before any assignment throws InvalidOperationException, because the getter
        /// takes .Value of an unset int?.
        /// </summary>
        public int gold_num
        {
            get => _gold_num.Value;
            set => _gold_num = value;
        }
    }
}
