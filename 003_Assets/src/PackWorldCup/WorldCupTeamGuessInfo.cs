/*
 * Describes one record with five fields, unique_key, country_id, equip_num, is_win and ratio,
 * numbered 1 to 5. GetPBMsgInfo builds the static CPBMessageInfo once with an entry for each field
 * and reuses it afterward. Only unique_key is unwrapped on read; the other four properties hand
 * back their stored value, null included.
 */
namespace PackWorldCup
{
    using PBBase;

    public class WorldCupTeamGuessInfo : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _unique_key;
        private int? _country_id;
        private int? _equip_num;
        private bool? _is_win;
        private string _ratio;

        public int unique_key
        {
            // Throws InvalidOperationException when unique_key was never set, unlike the four
            // properties below.
            get => 
                this._unique_key.Value;
            set => 
                this._unique_key = new int?(value);
        }

        public int? country_id
        {
            // Returns the int? as it is, so callers must check HasValue or compare with null
            // before using it; equip_num works the same way.
            get => 
                this._country_id;
            set => 
                this._country_id = value;
        }

        public int? equip_num
        {
            get => 
                this._equip_num;
            set => 
                this._equip_num = value;
        }

        public bool? is_win
        {
            // Has three states: true, false, or null when never set.
            get => 
                this._is_win;
            set => 
                this._is_win = value;
        }

        public string ratio
        {
            get => 
                this._ratio;
            set => 
                this._ratio = value;
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackWorldCup";
                gs_PBMsgInfo.strMsgName = "WorldCupTeamGuessInfo";
                gs_PBMsgInfo.tpCreateMsg = typeof(WorldCupTeamGuessInfo);
                CPBFieldInfo item = new CPBFieldInfo(1, "unique_key", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // The fourth constructor argument is true for fields 2 to 5, whose properties
                // expose their stored value unchanged, and false for unique_key, whose getter
                // unwraps it.
                item = new CPBFieldInfo(2, "country_id", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(3, "equip_num", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(4, "is_win", false, true, null, typeof(bool), 0x11, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(5, "ratio", false, true, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
