/*
 * Describes a message with two int fields, win_country_id and country_id, and a string list,
 * arr_nick. GetPBMsgInfo registers them on the static CPBMessageInfo as field numbers 1, 2 and 3,
 * in that order, and then calls AddFldInfoFinished. Every later call returns that same object.
 */
namespace PackWorldCup
{
    using System.Collections.Generic;
    using PBBase;

    public class B2C_WORLDCUP_CHAMPION_PREDICT_RESULT : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _win_country_id;
        private List<string> _arr_nick;
        private int? _country_id;

        public int win_country_id
        {
            // Throws InvalidOperationException if win_country_id was never assigned; country_id
            // behaves the same way.
            get => 
                this._win_country_id.Value;
            set => 
                this._win_country_id = new int?(value);
        }

        public List<string> arr_nick
        {
            // Returns the stored list reference itself, which stays null until a list is assigned.
            get => 
                this._arr_nick;
            set => 
                this._arr_nick = value;
        }

        public int country_id
        {
            get => 
                this._country_id.Value;
            set => 
                this._country_id = new int?(value);
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackWorldCup";
                gs_PBMsgInfo.strMsgName = "B2C_WORLDCUP_CHAMPION_PREDICT_RESULT";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_WORLDCUP_CHAMPION_PREDICT_RESULT);
                CPBFieldInfo item = new CPBFieldInfo(1, "win_country_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // arr_nick is the only entry here declared with typeof(List<string>) and with both
                // boolean arguments after its name set to true.
                item = new CPBFieldInfo(2, "arr_nick", true, true, null, typeof(List<string>), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(3, "country_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
