/*
 * Declares a message type with seven fields: three bools, two ints, a list of Equip and one Babel.
 * GetPBMsgInfo builds one shared descriptor on the first call and registers fields 1 to 7 in the
 * same order as the properties below. The two message-typed fields get their nested descriptors
 * from Equip.GetPBMsgInfo and Babel.GetPBMsgInfo. The value-type properties sit on nullable
 * backing fields, so each one throws if read before it is set, while equips and babel simply
 * return null.
 */
using PBBase;
using JLSGUbWRWlHBPFk832;

namespace PackBabel
{
    public class M2C_BABEL_FINISH : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public M2C_BABEL_FINISH()
        {
        }

        /// <summary>
        /// Only the first call builds and fills gs_PBMsgInfo, and every later call returns the
        /// cached instance. AddFldInfoFinished runs once, after all seven AddFldInfo calls.
        /// </summary>
        public new static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24848);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25400);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BABEL_FINISH);
                CPBFieldInfo new_var = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24076), false, false, null, typeof(bool), 17,
                    false, false);
                gs_PBMsgInfo.AddFldInfo(new_var);
                CPBFieldInfo new_var2 = new CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25436),
                    false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(new_var2);
                CPBFieldInfo new_var3 = new CPBFieldInfo(3, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25464),
                    false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(new_var3);
                // This list field is the only one that passes true for the two flags after the
                // name, and it pairs the Equip descriptor with a List<Equip> type. Calling
                // Equip.GetPBMsgInfo here builds that descriptor first if it does not exist yet.
                CPBFieldInfo new_var4 = new CPBFieldInfo(4, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16720),
                    true, true, global::PackBabel.Equip.GetPBMsgInfo(), typeof(System.Collections.Generic.List<global::PackBabel.Equip>), 21,
                    false, false);
                gs_PBMsgInfo.AddFldInfo(new_var4);
                // This has the same nested-descriptor shape as field 4, but for a single Babel
                // value and with both flags false.
                CPBFieldInfo new_var5 = new CPBFieldInfo(5, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25216), false,
                    false, global::PackBabel.Babel.GetPBMsgInfo(), typeof(global::PackBabel.Babel), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(new_var5);
                CPBFieldInfo new_var6 = new CPBFieldInfo(6, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25492), false, false, null,
                    typeof(bool), 17, false, false);
                gs_PBMsgInfo.AddFldInfo(new_var6);
                CPBFieldInfo new_var7 = new CPBFieldInfo(7, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25512), false,
                    false, null, typeof(bool), 17, false, false);
                gs_PBMsgInfo.AddFldInfo(new_var7);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// The value stays unset until assigned, and the getter reads .Value, so it throws
        /// InvalidOperationException if is_win has not been set. The other bool and int properties
        /// here follow the same rule.
        /// </summary>
        private bool? _is_win;

        public bool is_win
        {
            get => _is_win.Value;
            set => _is_win = value;
        }

        private int? _old_babel_id;

        public int old_babel_id
        {
            get => _old_babel_id.Value;
            set => _old_babel_id = value;
        }

        private int? _new_babel_id;

        public int new_babel_id
        {
            get => _new_babel_id.Value;
            set => _new_babel_id = value;
        }

        private System.Collections.Generic.List<Equip> _equips;

        public System.Collections.Generic.List<Equip> equips
        {
            get => _equips;
            set => _equips = value;
        }

        private Babel _babel;

        public Babel babel
        {
            get => _babel;
            set => _babel = value;
        }

        private bool? _is_multi;

        public bool is_multi
        {
            get => _is_multi.Value;
            set => _is_multi = value;
        }

        private bool? _is_first;

        public bool is_first
        {
            get => _is_first.Value;
            set => _is_first = value;
        }
    }
}
