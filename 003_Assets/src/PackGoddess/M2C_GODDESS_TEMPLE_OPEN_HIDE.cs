/*
 * Describes a reply message with three fields and holds their values: an int ch_temple_id, a
 * nested Temple update_temple and a list of ints ch_temple_ids. GetPBMsgInfo builds the shared
 * CPBMessageInfo on its first call and calls Temple.GetPBMsgInfo() for field 2 while doing so. It
 * adds fields 1 to 3 in order and closes the list with AddFldInfoFinished.
 */
using System.Collections.Generic;

namespace PackGoddess
{
    public class M2C_GODDESS_TEMPLE_OPEN_HIDE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public M2C_GODDESS_TEMPLE_OPEN_HIDE() { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (M2C_GODDESS_TEMPLE_OPEN_HIDE.gs_PBMsgInfo == null)
            {
                M2C_GODDESS_TEMPLE_OPEN_HIDE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                M2C_GODDESS_TEMPLE_OPEN_HIDE.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100430);
                M2C_GODDESS_TEMPLE_OPEN_HIDE.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(102810);
                M2C_GODDESS_TEMPLE_OPEN_HIDE.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GODDESS_TEMPLE_OPEN_HIDE);
                PBBase.CPBFieldInfo tmpFldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(102228), false/*col*/, false/*lst*/, null, typeof(int), 12, false, false);
                M2C_GODDESS_TEMPLE_OPEN_HIDE.gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                // Field 2 is a single nested message, so col and lst stay false. It still receives
                // the nested type's info from Temple.GetPBMsgInfo() and passes 21, as other
                // message-typed fields do.
                tmpFldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(102870), false/*col*/, false/*lst*/, Temple.GetPBMsgInfo(), typeof(Temple), 21, false, false);
                M2C_GODDESS_TEMPLE_OPEN_HIDE.gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                // Field 3 is a list of plain ints, so col and lst are true. It gives no nested
                // info and passes 12, like the scalar int fields.
                tmpFldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(102666), true/*col*/, true/*lst*/, null, typeof(System.Collections.Generic.List<int>), 12, false, false);
                M2C_GODDESS_TEMPLE_OPEN_HIDE.gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                M2C_GODDESS_TEMPLE_OPEN_HIDE.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return M2C_GODDESS_TEMPLE_OPEN_HIDE.gs_PBMsgInfo;
        }
        private int? _ch_temple_id = null;
        public int ch_temple_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reading ch_temple_id before it is set throws InvalidOperationException, whereas
                // update_temple and ch_temple_ids return null when unset.
                return this._ch_temple_id.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._ch_temple_id = value;
            }
        }
        /// <summary>
        /// This field is a reference type, so unlike the int field it needs no nullable wrapper to
        /// show it was never set.
        /// </summary>
        private Temple _update_temple = null;
        public Temple update_temple
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._update_temple;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._update_temple = value;
            }
        }
        private System.Collections.Generic.List<int> _ch_temple_ids;
        public System.Collections.Generic.List<int> ch_temple_ids
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The getter hands back the stored list itself, so adding to it changes this
                // message's contents.
                return this._ch_temple_ids;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._ch_temple_ids = value;
            }
        }
    }
}
