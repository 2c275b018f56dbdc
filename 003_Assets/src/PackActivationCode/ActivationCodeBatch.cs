/*
 * Describes one activation-code batch as a PBBase.IPBData message with a sort id, a prefix string
 * and a Hashtable of equipment reward counts. GetPBMsgInfo creates the static field descriptor
 * once, mapping field numbers 1 to 3 to these properties, and returns the same object on every
 * later call. B2C_ACTIVATION_CODE_BATCH_GET nests this descriptor for its list of batches.
 */
using System.Runtime.CompilerServices;

namespace PackActivationCode
{
    public class ActivationCodeBatch : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// The id is nullable so an unset id can be told apart from 0. The int getter unwraps with
        /// .Value and throws InvalidOperationException while the id is unset.
        /// </summary>
        int? _activation_code_sort_id = default(int?);
        string _activation_prefix = default(string);
        /// <summary>
        /// The constructor does not create this table, so it stays null until a caller assigns one.
        /// </summary>
        System.Collections.Hashtable _reward_equip_nums = default(System.Collections.Hashtable);
        public ActivationCodeBatch()
        {
        }

        //Msg info get method.
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo fldInfo;
            // This is a lazy one-time setup. The package-name lookup number here matches the one
            // used by the other activation-code messages.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15476);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15516);
                gs_PBMsgInfo.tpCreateMsg = typeof(ActivationCodeBatch);
                fldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15558), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15608), false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Field 3 pairs the Hashtable type with PBDT_INT32 and sets the eighth constructor
                // flag, which no other field in this file sets.
                fldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15646), false, true, null, typeof(System.Collections.Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int activation_code_sort_id {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _activation_code_sort_id.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _activation_code_sort_id = value;
            }
        }

        public string activation_prefix {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _activation_prefix;
            }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _activation_prefix = value;
            }
        }

        public System.Collections.Hashtable reward_equip_nums {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _reward_equip_nums;
            }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _reward_equip_nums = value;
            }
        }
    }
}
