/*
 * Describes a "PW" message that pairs two integers, item_id as field 1 and item_num as field 2.
 * GetPBMsgInfo builds the shared descriptor on first use, adds both fields in number order and
 * closes the list, and later calls return the cached descriptor. Each instance keeps both values
 * in nullable backing fields, which are read through plain int properties.
 */
namespace PackWedding
{
    using scg = global::System.Collections.Generic;
    public class WeddingReward : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        public WeddingReward()
        {
        }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PW";
                gs_PBMsgInfo.strMsgName = "WeddingReward";
                gs_PBMsgInfo.tpCreateMsg = typeof(WeddingReward);

                PBBase.CPBFieldInfo fldInfo = null;
                fldInfo = new PBBase.CPBFieldInfo(
                    1,
                    "item_id",
                    false,
                    false,
                    null,
                    typeof(int),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
                    false,
                    false
                        );
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                fldInfo = new PBBase.CPBFieldInfo(
                    2,
                    "item_num",
                    false,
                    false,
                    null,
                    typeof(int),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
                    false,
                    false
                        );
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            PBBase.CPBMessageInfo rs_Info = gs_PBMsgInfo;
            return rs_Info;
        }

        #region Fields
        /// <summary>
        /// Both start without a value, so a new instance has neither field set.
        /// </summary>
        private System.Nullable<int> _item_id;
        private System.Nullable<int> _item_num;
        #endregion

        #region Properties
        public int item_id
        {
            // Throws InvalidOperationException when read before item_id is assigned.
            get { return _item_id.Value; }
            set { _item_id = value; }
        }

        public int item_num
        {
            // Follows the same rule as item_id: item_num must be set before it can be read, and
            // assigning 0 counts as set.
            get { return _item_num.Value; }
            set { _item_num = value; }
        }
        #endregion
    }
}
