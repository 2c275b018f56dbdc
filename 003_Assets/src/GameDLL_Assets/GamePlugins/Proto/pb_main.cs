/*
 * Defines two fireworks-activity messages for the PBBase layer. Each pairs a lazily built static
 * CPBMessageInfo with nullable backing fields and non-nullable int properties.
 * B2C_FIREWORKS_ACTIVITY_FIRE carries four int32 fields and M2C_FIREWORKS_ROLE_SELF carries one,
 * all registered with the same flag values.
 */
using PBBase;
namespace PackFireworksActivity
{
    public class B2C_FIREWORKS_ACTIVITY_FIRE : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

    #region MessageElement Define
            /// <summary>
            /// All four fields start without a value, and the int getters cast them, so each must
            /// be set before it is read.
            /// </summary>
            private int? _fireworks_index = new int?();
            private int? _cur_score = new int?();
            private int? _add_score = new int?();
            private int? _cid = new int?();
    #endregion

            /// <summary>
            /// The first call registers fields 1 to 4 and calls AddFldInfoFinished; later calls
            /// return the cached table.
            /// </summary>
            public static CPBMessageInfo GetPBMsgInfo()
            {

            
                if(gs_PBMsgInfo == null)
                {	
                    gs_PBMsgInfo = new CPBMessageInfo();
                    gs_PBMsgInfo.strPkgName = "PackFireworksActivity";
                    gs_PBMsgInfo.strMsgName = "B2C_FIREWORKS_ACTIVITY_FIRE";
                    gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FIREWORKS_ACTIVITY_FIRE);

                    CPBFieldInfo fldInfo;
                    // Every entry here passes false as its fourth argument, unlike most entries of
                    // FriendsData, where only the identity and string fields do.
                    fldInfo = new CPBFieldInfo(1, "fireworks_index", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                    fldInfo = new CPBFieldInfo(2, "cur_score", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                    fldInfo = new CPBFieldInfo(3, "add_score", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                    fldInfo = new CPBFieldInfo(4, "cid", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                    gs_PBMsgInfo.AddFldInfoFinished();
                }

                return gs_PBMsgInfo;
            }

        #region Function
        #region Fields
        public int fireworks_index
        {
            // Throws InvalidOperationException when unset: a fresh message throws here, while
            // after fireworks_index = 3 it returns 3.
            get { return (int)_fireworks_index; }
            set { _fireworks_index = value; }
        }
        public int cur_score
        {
            get { return (int)_cur_score; }
            set { _cur_score = value; }
        }
        public int add_score
        {
            get { return (int)_add_score; }
            set { _add_score = value; }
        }
        public int cid
        {
            get { return (int)_cid; }
            set { _cid = value; }
        }
        #endregion

        #region Methods
        #endregion
        #endregion

    }

    /// <summary>
    /// Single-field message with its own schema cache, separate from the one in
    /// B2C_FIREWORKS_ACTIVITY_FIRE because each class declares its own static gs_PBMsgInfo.
    /// </summary>
    public class M2C_FIREWORKS_ROLE_SELF : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

    #region MessageElement Define
            private int? _rest_times = new int?();
    #endregion

            /// <summary>
            /// Registers rest_times as field 1 and finishes the table; strMsgName matches the class
            /// name, as in the other messages.
            /// </summary>
            public static CPBMessageInfo GetPBMsgInfo()
            {

            
                if(gs_PBMsgInfo == null)
                {	
                    gs_PBMsgInfo = new CPBMessageInfo();
                    gs_PBMsgInfo.strPkgName = "PackFireworksActivity";
                    gs_PBMsgInfo.strMsgName = "M2C_FIREWORKS_ROLE_SELF";
                    gs_PBMsgInfo.tpCreateMsg = typeof(M2C_FIREWORKS_ROLE_SELF);

                    CPBFieldInfo fldInfo;
                    fldInfo = new CPBFieldInfo(1, "rest_times", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                    gs_PBMsgInfo.AddFldInfoFinished();
                }

                return gs_PBMsgInfo;
            }

        #region Function
        #region Fields
        public int rest_times
        {
            // Like the other int getters, this cast throws until rest_times has been assigned, for
            // example through the setter below.
            get { return (int)_rest_times; }
            set { _rest_times = value; }
        }
        #endregion

        #region Methods
        #endregion
        #endregion

    }
}
