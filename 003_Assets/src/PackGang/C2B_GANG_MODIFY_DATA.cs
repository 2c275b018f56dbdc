/*
 * Describes the PackGang message C2B_GANG_MODIFY_DATA and holds three optional values: two strings
 * and one byte. GetPBMsgInfo creates the CPBMessageInfo on its first call and adds fields 1
 * notice, 2 is_direct_join and 3 title in that order. It closes the list with AddFldInfoFinished
 * and caches the descriptor in gs_PBMsgInfo for every later call.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackGang
{
    public class C2B_GANG_MODIFY_DATA : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_GANG_MODIFY_DATA()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGang";
                gs_PBMsgInfo.strMsgName = "C2B_GANG_MODIFY_DATA";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_MODIFY_DATA);
                // Each descriptor's type argument matches the type behind its property: string for
                // notice, byte for is_direct_join, string for title.
                CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, "notice", false, true, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
                cpbfieldInfo = new CPBFieldInfo(2, "is_direct_join", false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
                cpbfieldInfo = new CPBFieldInfo(3, "title", false, true, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
                // This runs after field 3 is added, so the finished descriptor holds all three
                // fields.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// The value is null until assigned; the setter stores whatever reference it is given,
        /// including an empty string.
        /// </summary>
        public string notice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._notice;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._notice = value;
            }
        }

        /// <summary>
        /// This is nullable, so null means no value has been set, while any byte from 0 to 255 can
        /// be stored.
        /// </summary>
        public byte? is_direct_join
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._is_direct_join;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._is_direct_join = value;
            }
        }

        public string title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._title;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._title = value;
            }
        }

        private static CPBMessageInfo gs_PBMsgInfo;

        private string _notice;

        private byte? _is_direct_join;
        private string _title;
    }
}
