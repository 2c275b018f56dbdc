/*
 * Describes a message in package "PW" that carries two integer lists and one integer. GetPBMsgInfo
 * builds a shared field descriptor on its first call. It registers fields 1 to 3 by number, name,
 * CLR type and wire type, then closes the list with AddFldInfoFinished, and every later call
 * returns that same object. Each instance stores its values behind properties: the lists are
 * handed out by reference, and the integer is read through a nullable backing field.
 */
namespace PackWedding
{
    using scg = global::System.Collections.Generic;
    public class B2C_WEDDING_WEDRING_INFO : PBBase.IPBData
    {
        /// <summary>
        /// Shared by every instance and every caller, and stays null until GetPBMsgInfo first runs.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        public B2C_WEDDING_WEDRING_INFO()
        {
        }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PW";
                gs_PBMsgInfo.strMsgName = "B2C_WEDDING_WEDRING_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_WEDDING_WEDRING_INFO);

                PBBase.CPBFieldInfo fldInfo = null;
                // Fields 1 and 2 are the only fields here typed as List<int>, and the only ones
                // with both flags after the name set to true; field 3, a single int, has both set
                // to false.
                fldInfo = new PBBase.CPBFieldInfo(
                    1,
                    "had_buy_item",
                    true,
                    true,
                    null,
                    typeof(scg::List<int>),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
                    false,
                    false
                        );
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                fldInfo = new PBBase.CPBFieldInfo(
                    2,
                    "ring_ids",
                    true,
                    true,
                    null,
                    typeof(scg::List<int>),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
                    false,
                    false
                        );
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                fldInfo = new PBBase.CPBFieldInfo(
                    3,
                    "first_ring_costsilver",
                    false,
                    false,
                    null,
                    typeof(int),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
                    false,
                    false
                        );
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                // Called once, after the last AddFldInfo, so every field is added before the list
                // is closed.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            PBBase.CPBMessageInfo rs_Info = gs_PBMsgInfo;
            return rs_Info;
        }

        #region Fields
        /// <summary>
        /// Both lists start null and nothing here allocates them, so a reader must check for null
        /// before iterating.
        /// </summary>
        private scg::List<int> _had_buy_item;
        private scg::List<int> _ring_ids;
        private System.Nullable<int> _first_ring_costsilver;
        #endregion

        #region Properties
        public scg::List<int> had_buy_item
        {
            get { return _had_buy_item; }
            set { _had_buy_item = value; }
        }

        public scg::List<int> ring_ids
        {
            get { return _ring_ids; }
            set { _ring_ids = value; }
        }

        /// <summary>
        /// Reading this before any value is assigned throws InvalidOperationException from
        /// Nullable.Value; assigning 0 counts as set and reads back as 0.
        /// </summary>
        public int first_ring_costsilver
        {
            get { return _first_ring_costsilver.Value; }
            set { _first_ring_costsilver = value; }
        }
        #endregion
    }
}
