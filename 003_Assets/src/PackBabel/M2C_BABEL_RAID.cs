/*
 * Declares a message type with one field, a Babel, registered as field 1. Its nested descriptor
 * comes from Babel.GetPBMsgInfo, and the whole descriptor is built once and cached in
 * gs_PBMsgInfo.
 */
using PBBase;
using JLSGUbWRWlHBPFk832;

namespace PackBabel
{
    public class M2C_BABEL_RAID : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public M2C_BABEL_RAID()
        {
        }

        public new static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24848);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25652);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BABEL_RAID);
                CPBFieldInfo new_var = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25216), false,
                    false, global::PackBabel.Babel.GetPBMsgInfo(), typeof(global::PackBabel.Babel), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(new_var);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private Babel _babel;

        /// <summary>
        /// This uses a plain reference backing field, so it reads as null rather than throwing when
        /// it has never been set.
        /// </summary>
        public Babel babel
        {
            get => _babel;
            set => _babel = value;
        }
    }
}
