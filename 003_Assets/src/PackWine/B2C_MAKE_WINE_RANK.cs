/*
 * Defines a message type carrying a list of PackChristmas.SnowmanRankInfo entries, an integer
 * score_my and a byte my_rank. One descriptor is built lazily by GetPBMsgInfo and shared through a
 * static field. The list can be read while unset and returns null, whereas the two scalar getters
 * throw until their values are assigned.
 */
using System.Collections.Generic;
namespace PackWine
{
    public class B2C_MAKE_WINE_RANK : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        private List<PackChristmas.SnowmanRankInfo> _rank_detail;
        private int? _score_my;
        /// <summary>
        /// A byte, so my_rank holds only 0 to 255; passing an int needs an explicit cast, and an
        /// unchecked cast of 300 stores 44.
        /// </summary>
        private byte? _my_rank;
        public B2C_MAKE_WINE_RANK()
        {
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "B2C_MAKE_WINE_RANK";
                gs_PBMsgInfo.strPkgName = "BtlProto";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_MAKE_WINE_RANK);
                PBBase.CPBFieldInfo item = new PBBase.CPBFieldInfo(1, "rank_detail", true, true, PackChristmas.SnowmanRankInfo.GetPBMsgInfo(), typeof(List<PackChristmas.SnowmanRankInfo>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new PBBase.CPBFieldInfo(2, "score_my", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Registered with typeof(byte) and a different code from the int fields, matching
                // the byte backing field.
                item = new PBBase.CPBFieldInfo(3, "my_rank", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public List<PackChristmas.SnowmanRankInfo> rank_detail
        {
            get
            {
                return this._rank_detail;
            }
            set
            {
                this._rank_detail = value;
            }
        }
        public int score_my
        {
            get
            {
                return this._score_my.Value;
            }
            set
            {
                this._score_my = new int?(value);
            }
        }
        public byte my_rank
        {
            get
            {
                // Throws InvalidOperationException if my_rank was never set.
                return this._my_rank.Value;
            }
            set
            {
                this._my_rank = new byte?(value);
            }
        }
    }
}
