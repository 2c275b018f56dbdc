/*
 * Describes a "PW" message with one integer field, item_id, at field number 1. GetPBMsgInfo builds
 * the descriptor on its first call and returns the cached one after that, while each instance
 * keeps the value in a nullable backing field.
 */
namespace PackWedding
{
    using scg = global::System.Collections.Generic;
    public class C2B_WEDDING_WEDRING_BUY : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        public C2B_WEDDING_WEDRING_BUY()
        {
        }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PW";
                gs_PBMsgInfo.strMsgName = "C2B_WEDDING_WEDRING_BUY";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_WEDDING_WEDRING_BUY);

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

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            PBBase.CPBMessageInfo rs_Info = gs_PBMsgInfo;
            return rs_Info;
        }

        #region Fields
        /// <summary>
        /// Holds no value until item_id is assigned, which is how an unset field is told apart from
        /// 0.
        /// </summary>
        private System.Nullable<int> _item_id;
        #endregion

        #region Properties
        public int item_id
        {
            // Throws InvalidOperationException if read before it is set.
            get { return _item_id.Value; }
            set { _item_id = value; }
        }
        #endregion
    }
}
