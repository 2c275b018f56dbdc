/*
 * Declares the "PackOpeActive" message classes. Each one pairs plain properties with a static
 * descriptor that lists its fields by number, property name, CLR type and PBBase data-type code. A
 * descriptor is built on the first GetPBMsgInfo call and kept in that class's own static.
 * M2C_OPEACTIVE_GET_INFO's message-typed field points at t_rewarded_list's descriptor, so building
 * the outer one also builds the inner one. Int properties sit on nullable fields, while lists and
 * strings sit on references that the empty constructors leave null.
 */
namespace PackOpeActive
{
    /// <summary>
    /// One entry of an int plus a list of ints, used as the element type of rewarded_infos in
    /// M2C_OPEACTIVE_GET_INFO.
    /// </summary>
    public class t_rewarded_list : PBBase.IPBData
    {
        /// <summary>
        /// Stays null until the first GetPBMsgInfo call, then is shared by every instance and every
        /// later call.
        /// </summary>
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        #region property

        public int ope_active_type
        {
            // Reading the nullable's Value throws InvalidOperationException if nothing has been
            // assigned, while the setter always stores a value.
            get { return _ope_active_type.Value; }
            set { _ope_active_type = value; }
        }
        public System.Collections.Generic.List<int> rewarded_ids
        {
            // Hands back the stored reference itself, which is null until a list is assigned,
            // because the constructor allocates none.
            get { return _rewarded_ids; }
            set { _rewarded_ids = value; }
        }
        #endregion property

        #region all fld
        private int? _ope_active_type;
        private System.Collections.Generic.List<int> _rewarded_ids;
        #endregion all fld

        #region public
        public t_rewarded_list()
        {
        }

        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo CPBFldInfo;
            // Only the first call fills the descriptor; later calls skip this block and return the
            // same object.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackOpeActive";
                gs_PBMsgInfo.strMsgName = "t_rewarded_list";
                gs_PBMsgInfo.tpCreateMsg = typeof(t_rewarded_list);

                // Arguments are field number 1, the property name, two flags, no nested
                // descriptor, the CLR type, and the data-type code PBDT_INT32 matching int.
                CPBFldInfo = new PBBase.CPBFieldInfo(1, "ope_active_type", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(CPBFldInfo);
                // For this List field both leading flags are true where the scalar fields pass
                // false, and the data-type code names the element type int rather than the List
                // itself.
                CPBFldInfo = new PBBase.CPBFieldInfo(2, "rewarded_ids", true, true, null, typeof(System.Collections.Generic.List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(CPBFldInfo);

                // Runs after every AddFldInfo call for this message, as the last step of building
                // it.
                gs_PBMsgInfo.AddFldInfoFinished();
            } // if 

            return gs_PBMsgInfo;
        }

        #endregion public

    }

    /// <summary>
    /// Carries a list of t_rewarded_list entries plus one int.
    /// </summary>
    public class M2C_OPEACTIVE_GET_INFO : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        #region property

        public System.Collections.Generic.List<t_rewarded_list> rewarded_infos
        {
            get { return _rewarded_infos; }
            set { _rewarded_infos = value; }
        }
        public int srv_open_day
        {
            // Same rule as the other int properties: reading before any assignment throws.
            get { return _srv_open_day.Value; }
            set { _srv_open_day = value; }
        }

        #endregion property

        #region all fld

        private System.Collections.Generic.List<t_rewarded_list> _rewarded_infos;
        private int? _srv_open_day;

        #endregion all fld

        #region public
        public M2C_OPEACTIVE_GET_INFO()
        {
        }

        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo CPBFldInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackOpeActive";
                gs_PBMsgInfo.strMsgName = "M2C_OPEACTIVE_GET_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_OPEACTIVE_GET_INFO);

                // This is the only field in the file that passes a nested descriptor and the
                // PBDT_MESSAGE code. Calling t_rewarded_list.GetPBMsgInfo here builds that
                // descriptor first if it does not exist yet.
                CPBFldInfo = new PBBase.CPBFieldInfo(1, "rewarded_infos", true, true, t_rewarded_list.GetPBMsgInfo(), typeof(System.Collections.Generic.List<t_rewarded_list>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(CPBFldInfo);
                CPBFldInfo = new PBBase.CPBFieldInfo(2, "srv_open_day", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(CPBFldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            } // if 

            return gs_PBMsgInfo;
        }

        #endregion public

    }

    /// <summary>
    /// Two ints, with the same numbers, names and types as M2C_OPEACTIVE_GET_REWARD; only the
    /// message name and created type differ.
    /// </summary>
    public class C2M_OPEACTIVE_GET_REWARD : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        #region property

        public int ope_active_type
        {
            get { return _ope_active_type.Value; }
            set { _ope_active_type = value; }
        }
        public int ope_active_id
        {
            // Throws on read until a value has been set, like ope_active_type.
            get { return _ope_active_id.Value; }
            set { _ope_active_id = value; }
        }

        #endregion property

        #region all fld

        private int? _ope_active_type;
        private int? _ope_active_id;

        #endregion all fld

        #region public
        public C2M_OPEACTIVE_GET_REWARD()
        {
        }

        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo CPBFldInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackOpeActive";
                gs_PBMsgInfo.strMsgName = "C2M_OPEACTIVE_GET_REWARD";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_OPEACTIVE_GET_REWARD);

                // Field numbers 1 and 2 follow the order in which the fields are added.
                CPBFldInfo = new PBBase.CPBFieldInfo(1, "ope_active_type", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(CPBFldInfo);
                CPBFldInfo = new PBBase.CPBFieldInfo(2, "ope_active_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(CPBFldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            } // if 

            return gs_PBMsgInfo;
        }

        #endregion public

    }

    /// <summary>
    /// Mirrors C2M_OPEACTIVE_GET_REWARD field for field.
    /// </summary>
    public class M2C_OPEACTIVE_GET_REWARD : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        #region property

        public int ope_active_type
        {
            get { return _ope_active_type.Value; }
            set { _ope_active_type = value; }
        }
        public int ope_active_id
        {
            get { return _ope_active_id.Value; }
            set { _ope_active_id = value; }
        }

        #endregion property

        #region all fld

        private int? _ope_active_type;
        private int? _ope_active_id;

        #endregion all fld

        #region public
        public M2C_OPEACTIVE_GET_REWARD()
        {
        }

        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo CPBFldInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackOpeActive";
                gs_PBMsgInfo.strMsgName = "M2C_OPEACTIVE_GET_REWARD";
                // The message name and tpCreateMsg are the only descriptor entries that differ
                // from C2M_OPEACTIVE_GET_REWARD's.
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_OPEACTIVE_GET_REWARD);

                CPBFldInfo = new PBBase.CPBFieldInfo(1, "ope_active_type", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(CPBFldInfo);
                CPBFldInfo = new PBBase.CPBFieldInfo(2, "ope_active_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(CPBFldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            } // if 

            return gs_PBMsgInfo;
        }

        #endregion public

    }

    /// <summary>
    /// Holds a single string.
    /// </summary>
    public class M2C_OPEACTIVE_GET_GAME_UPDATE : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        #region property

        public string game_update_info
        {
            // There is no nullable wrapper, so reading never throws, but it returns null until a
            // value is assigned.
            get { return _game_update_info; }
            set { _game_update_info = value; }
        }

        #endregion property

        #region all fld

        private string _game_update_info;

        #endregion all fld

        #region public
        public M2C_OPEACTIVE_GET_GAME_UPDATE()
        {
        }

        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo CPBFldInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackOpeActive";
                gs_PBMsgInfo.strMsgName = "M2C_OPEACTIVE_GET_GAME_UPDATE";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_OPEACTIVE_GET_GAME_UPDATE);

                // The data-type code is PBDT_STRING, paired with typeof(string).
                CPBFldInfo = new PBBase.CPBFieldInfo(1, "game_update_info", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(CPBFldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            } // if 

            return gs_PBMsgInfo;
        }

        #endregion public

    }

}
