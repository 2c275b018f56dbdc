/*
 * Declares a message holding an x and y integer pair, described by a lazily cached CPBMessageInfo
 * with fields numbered 1 and 2 in that order.
 */
namespace PackOutdoor
{
    using PBBase;

    public class M2C_OUTDOOR_TREASURE_POS : IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Both coordinates start unset; a zero assigned through the setter still counts as set,
        /// since the nullable records presence apart from value.
        /// </summary>
        private int? _x;
        private int? _y;

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackOutdoor";
                gs_PBMsgInfo.strMsgName = "M2C_OUTDOOR_TREASURE_POS";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_OUTDOOR_TREASURE_POS);
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "x", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "y", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int x
        {
            get
            {
                // Throws InvalidOperationException if x was never assigned, so readers must know
                // the field is present; y behaves the same.
                return this._x.Value;
            }
            set
            {
                this._x = new int?(value);
                return;
            }
        }

        public int y
        {
            get
            {
                return this._y.Value;
            }
            set
            {
                this._y = new int?(value);
                return;
            }
        }
    }
}
