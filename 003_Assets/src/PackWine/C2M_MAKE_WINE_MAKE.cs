/*
 * Defines a message type with two integer fields, num and style_id, registered as fields 1 and 2
 * in a descriptor. GetPBMsgInfo builds that descriptor on its first call and then returns it from
 * a static cache. Instances only hold values, and both getters throw until their setters have run.
 */
namespace PackWine
{
    public class C2M_MAKE_WINE_MAKE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Nullable so that an unset num differs from a num set to 0; the getter needs a prior set.
        /// </summary>
        private int? _num;
        private int? _style_id;
        public C2M_MAKE_WINE_MAKE()
        {
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "C2M_MAKE_WINE_MAKE";
                gs_PBMsgInfo.strPkgName = "BtlProto";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_MAKE_WINE_MAKE);
                PBBase.CPBFieldInfo item = new PBBase.CPBFieldInfo(1, "num", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new PBBase.CPBFieldInfo(2, "style_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public int num
        {
            get
            {
                return this._num.Value;
            }
            set
            {
                this._num = new int?(value);
            }
        }
        public int style_id
        {
            get
            {
                // Throws InvalidOperationException when style_id was never assigned.
                return this._style_id.Value;
            }
            set
            {
                this._style_id = new int?(value);
            }
        }
    }
}
