/*
 * Describes a notice message and holds its values. The first GetPBMsgInfo call builds and caches
 * one CPBMessageInfo with four numbered fields, two ints and two lists, and later calls return
 * that cached object. The properties hold the matching values in field order, from sort_id as 1
 * through scene_sort_ids as 4.
 */
using System.Collections.Generic;
using PBBase;

namespace PackNotice
{
    public class B2C_NOTICE_NOTICE : PBBase.IPBData
    {
        /// <summary>
        /// Null until GetPBMsgInfo first runs; after that, every instance and caller gets this same
        /// object.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134162);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134186);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_NOTICE_NOTICE);

                CPBFieldInfo fldInfo;
                // Fields 1 and 2 are plain ints; field 1 gets the same name argument as field 1 in
                // B2C_NOTICE_KILL_NOTICE.
                fldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20172), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134224), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // The list fields 3 and 4 are the only ones here with both the third and fourth
                // constructor arguments set to true, and their recorded type is the list type
                // itself, not its element type.
                fldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134240), true, true, null, typeof(List<string>), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134264), true, true, null, typeof(List<int>), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private int? _sort_id;

        public int sort_id
        {
            get
            {
                // Throws InvalidOperationException if read before sort_id is assigned, since the
                // backing nullable starts null; msg_id works the same way.
                return _sort_id.Value;
            }
            set
            {
                _sort_id = value;
            }
        }

        private int? _msg_id;

        public int msg_id
        {
            get
            {
                return _msg_id.Value;
            }
            set
            {
                _msg_id = value;
            }
        }

        /// <summary>
        /// Starts null and no empty list is created, so a list must be assigned before anything is
        /// added through msg_params; scene_sort_ids is the same.
        /// </summary>
        private List<string> _msg_params = default(List<string>);

        public List<string> msg_params
        {
            get
            {
                return _msg_params;
            }
            set
            {
                _msg_params = value;
            }
        }

        private List<int> _scene_sort_ids = default(List<int>);

        public List<int> scene_sort_ids
        {
            get
            {
                return _scene_sort_ids;
            }
            set
            {
                _scene_sort_ids = value;
            }
        }
    }
}
