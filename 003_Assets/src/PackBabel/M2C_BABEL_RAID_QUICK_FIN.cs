/*
 * Declares a message type with a Babel as field 1 and a list of Equip as field 2. GetPBMsgInfo
 * builds the shared descriptor once, and while doing so it asks Babel and Equip for their own
 * descriptors.
 */
using PBBase;
using JLSGUbWRWlHBPFk832;

namespace PackBabel
{
    public class M2C_BABEL_RAID_QUICK_FIN : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public M2C_BABEL_RAID_QUICK_FIN()
        {
        }

        public new static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24848);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25736);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BABEL_RAID_QUICK_FIN);
                CPBFieldInfo new_var = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25216), false,
                    false, global::PackBabel.Babel.GetPBMsgInfo(), typeof(global::PackBabel.Babel), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(new_var);
                // The list field passes true for both flags after its name. It gives List<Equip>
                // as its type and uses Equip's descriptor for the elements, the same as the equips
                // field of M2C_BABEL_FINISH.
                CPBFieldInfo new_var2 = new CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16720),
                    true, true, global::PackBabel.Equip.GetPBMsgInfo(), typeof(System.Collections.Generic.List<global::PackBabel.Equip>), 21,
                    false, false);
                gs_PBMsgInfo.AddFldInfo(new_var2);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private Babel _babel;

        public Babel babel
        {
            get => _babel;
            set => _babel = value;
        }

        private System.Collections.Generic.List<Equip> _equips;

        /// <summary>
        /// Returns null until assigned, because no empty list is created by default.
        /// </summary>
        public System.Collections.Generic.List<Equip> equips
        {
            get => _equips;
            set => _equips = value;
        }
    }
}
