/*
 * Defines a message type holding three integers and two lists of PackChristmas.DayAwardInfo
 * entries. On the first call, GetPBMsgInfo builds one descriptor that lists these five fields by
 * number, name and type. The descriptor is cached in a static field and returned on every later
 * call, while each instance only stores values through its properties. Reading an integer property
 * before it is set throws, because its getter takes Value of an empty nullable.
 */
using System.Collections.Generic;
namespace PackWine
{
    public class B2C_MAKE_WINE_INFO : PBBase.IPBData
    {
        /// <summary>
        /// Null until the first GetPBMsgInfo call, then holds the single descriptor shared by all
        /// instances.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Nullable so that an unset value is told apart from zero; the getter needs a prior set.
        /// </summary>
        private int? _step_id;
        private int? _score_has;
        private int? _score_upgrade;
        private List<PackChristmas.DayAwardInfo> _award_random;
        private List<PackChristmas.DayAwardInfo> _award_fixed;
        public B2C_MAKE_WINE_INFO()
        {
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "B2C_MAKE_WINE_INFO";
                gs_PBMsgInfo.strPkgName = "BtlProto";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_MAKE_WINE_INFO);
                // Fields are added in number order, 1 to 5, and each name string equals the
                // matching property name.
                PBBase.CPBFieldInfo item = new PBBase.CPBFieldInfo(1, "step_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new PBBase.CPBFieldInfo(2, "score_has", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new PBBase.CPBFieldInfo(3, "score_upgrade", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // DayAwardInfo.GetPBMsgInfo runs here, so the nested descriptor exists before this
                // field is registered.
                item = new PBBase.CPBFieldInfo(4, "award_random", true, true, PackChristmas.DayAwardInfo.GetPBMsgInfo(), typeof(List<PackChristmas.DayAwardInfo>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new PBBase.CPBFieldInfo(5, "award_fixed", true, true, PackChristmas.DayAwardInfo.GetPBMsgInfo(), typeof(List<PackChristmas.DayAwardInfo>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Runs once, after all five fields have been added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public int step_id
        {
            get
            {
                // Throws InvalidOperationException on a fresh instance whose step_id was never
                // assigned.
                return this._step_id.Value;
            }
            set
            {
                this._step_id = new int?(value);
            }
        }
        public int score_has
        {
            get
            {
                return this._score_has.Value;
            }
            set
            {
                this._score_has = new int?(value);
            }
        }
        public int score_upgrade
        {
            get
            {
                return this._score_upgrade.Value;
            }
            set
            {
                this._score_upgrade = new int?(value);
            }
        }
        public List<PackChristmas.DayAwardInfo> award_random
        {
            get
            {
                // Returns the stored list reference itself, which is null until assigned.
                return this._award_random;
            }
            set
            {
                this._award_random = value;
            }
        }
        public List<PackChristmas.DayAwardInfo> award_fixed
        {
            get
            {
                return this._award_fixed;
            }
            set
            {
                this._award_fixed = value;
            }
        }
    }
}
