/*
 * Declares three PBBase message types for character effects: two hold optional float percentages
 * and one holds a list of integer ids. Each class pairs a lazily built static descriptor, returned
 * by GetPBMsgInfo, with properties over private backing fields. The descriptor names the package
 * and message, records the class's own Type and adds one field entry per property with a number,
 * name and Type. It then closes the list with AddFldInfoFinished. The classes share no state and
 * do not reference each other.
 */
using System.Collections.Generic;
using PBBase;
using UnityEngine;

namespace PackCharacter
{
    /// <summary>
    /// Holds three optional float values registered as fields 1 to 3. Each backing field is a
    /// nullable float, so null marks a value that was never set and stays distinct from 0.
    /// </summary>
    public class EffectsExShenji : IPBData
    {
        /// <summary>
        /// Shared by every instance of the class, and null until the first GetPBMsgInfo call.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        private float? _shenji_lianji_add_harm_perc;
        private float? _shenji_bt_unit_add_harm_perc;
        private float? _shenji_good_buf_add_harm_perc;

        public EffectsExShenji()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call, which sees null, fills the descriptor. The three entries are
            // added in field order 1, 2, 3, and AddFldInfoFinished follows the last of them.
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "EffectsExShenji";
                gs_PBMsgInfo.strPkgName = "PackCharacter";
                gs_PBMsgInfo.tpCreateMsg = typeof(EffectsExShenji);
                // Each entry passes the field number, the name matching the property, two
                // booleans, a null nested descriptor because the value is a plain float, the CLR
                // type, a numeric code and two more booleans. The three entries here differ only
                // in number and name.
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, "shenji_lianji_add_harm_perc", false, true, null, typeof(float), 18, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(2, "shenji_bt_unit_add_harm_perc", false, true, null, typeof(float), 18, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(3, "shenji_good_buf_add_harm_perc", false, true, null, typeof(float), 18, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Getter and setter pass the nullable value through unchanged, and assigning null clears
        /// it.
        /// </summary>
        public float? shenji_lianji_add_harm_perc
        {
            get
            {
                return this._shenji_lianji_add_harm_perc;
            }
            set
            {
                this._shenji_lianji_add_harm_perc = value;
            }
        }

        public float? shenji_bt_unit_add_harm_perc
        {
            get
            {
                return this._shenji_bt_unit_add_harm_perc;
            }
            set
            {
                this._shenji_bt_unit_add_harm_perc = value;
            }
        }

        public float? shenji_good_buf_add_harm_perc
        {
            get
            {
                return this._shenji_good_buf_add_harm_perc;
            }
            set
            {
                this._shenji_good_buf_add_harm_perc = value;
            }
        }
    }
    /// <summary>
    /// Follows the same pattern as EffectsExShenji with thirteen optional float percentages,
    /// registered as fields 1 to 13 in the order the backing fields are declared.
    /// </summary>
    public class EffectsExDragonStamp : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private float? _hp_perc;
        private float? _attack_perc;
        private float? _defence_perc;
        private float? _dodge_perc;
        private float? _parry_perc;
        private float? _critical_perc;
        private float? _zhiming_perc;
        private float? _renxin_perc;
        private float? _addi_harm_perc;
        private float? _reduce_harm_perc;
        private float? _dodge_rate_perc;
        private float? _parry_rate_perc;
        private float? _critical_rate_perc;

        /// <summary>
        /// The empty public constructor leaves every backing field null, so values exist only once
        /// the setters assign them.
        /// </summary>
        public EffectsExDragonStamp()
        {
        }

        /// <summary>
        /// Every entry is built with the same arguments apart from number and name. Adding a value
        /// means a new backing field, a property and one more AddFldInfo call with the next number
        /// (14), placed before AddFldInfoFinished.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "EffectsExDragonStamp";
                gs_PBMsgInfo.strPkgName = "PackCharacter";
                gs_PBMsgInfo.tpCreateMsg = typeof(EffectsExDragonStamp);
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, "hp_perc", false, true, null, typeof(float), 18, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(2, "attack_perc", false, true, null, typeof(float), 18, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(3, "defence_perc", false, true, null, typeof(float), 18, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(4, "dodge_perc", false, true, null, typeof(float), 18, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(5, "parry_perc", false, true, null, typeof(float), 18, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(6, "critical_perc", false, true, null, typeof(float), 18, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(7, "zhiming_perc", false, true, null, typeof(float), 18, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(8, "renxin_perc", false, true, null, typeof(float), 18, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(9, "addi_harm_perc", false, true, null, typeof(float), 18, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(10, "reduce_harm_perc", false, true, null, typeof(float), 18, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(11, "dodge_rate_perc", false, true, null, typeof(float), 18, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(12, "parry_rate_perc", false, true, null, typeof(float), 18, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(13, "critical_rate_perc", false, true, null, typeof(float), 18, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Like every property in this class, this returns null when the value was never assigned,
        /// so callers that need a number must handle that case. For example, hp_perc ?? 0f yields 0
        /// when unset and 0.5 after hp_perc = 0.5f.
        /// </summary>
        public float? hp_perc
        {
            get
            {
                return this._hp_perc;
            }
            set
            {
                this._hp_perc = value;
            }
        }

        public float? attack_perc
        {
            get
            {
                return this._attack_perc;
            }
            set
            {
                this._attack_perc = value;
            }
        }

        public float? defence_perc
        {
            get
            {
                return this._defence_perc;
            }
            set
            {
                this._defence_perc = value;
            }
        }

        public float? dodge_perc
        {
            get
            {
                return this._dodge_perc;
            }
            set
            {
                this._dodge_perc = value;
            }
        }

        public float? parry_perc
        {
            get
            {
                return this._parry_perc;
            }
            set
            {
                this._parry_perc = value;
            }
        }

        public float? critical_perc
        {
            get
            {
                return this._critical_perc;
            }
            set
            {
                this._critical_perc = value;
            }
        }

        public float? zhiming_perc
        {
            get
            {
                return this._zhiming_perc;
            }
            set
            {
                this._zhiming_perc = value;
            }
        }

        public float? renxin_perc
        {
            get
            {
                return this._renxin_perc;
            }
            set
            {
                this._renxin_perc = value;
            }
        }

        public float? addi_harm_perc
        {
            get
            {
                return this._addi_harm_perc;
            }
            set
            {
                this._addi_harm_perc = value;
            }
        }

        public float? reduce_harm_perc
        {
            get
            {
                return this._reduce_harm_perc;
            }
            set
            {
                this._reduce_harm_perc = value;
            }
        }

        public float? dodge_rate_perc
        {
            get
            {
                return this._dodge_rate_perc;
            }
            set
            {
                this._dodge_rate_perc = value;
            }
        }

        public float? parry_rate_perc
        {
            get
            {
                return this._parry_rate_perc;
            }
            set
            {
                this._parry_rate_perc = value;
            }
        }

        public float? critical_rate_perc
        {
            get
            {
                return this._critical_rate_perc;
            }
            set
            {
                this._critical_rate_perc = value;
            }
        }
    }

    /// <summary>
    /// Holds a single field, the list of stamp ids, registered as field 1.
    /// </summary>
    public class EffectsDragonStamp : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private List<int> _stamp_ids;

        public EffectsDragonStamp()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "EffectsDragonStamp";
                gs_PBMsgInfo.strPkgName = "PackCharacter";
                gs_PBMsgInfo.tpCreateMsg = typeof(EffectsDragonStamp);
                // This is the only entry in the file whose third argument is true, and its Type is
                // List<int> rather than a scalar type.
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, "stamp_ids", true, true, null, typeof(List<int>), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// The backing field starts null, and the setter stores the list reference itself, so the
        /// getter hands back that same list. Adding to it changes this message's contents, and
        /// changes made elsewhere to a list shared with other code show up here too.
        /// </summary>
        public List<int> stamp_ids
        {
            get
            {
                return this._stamp_ids;
            }
            set
            {
                this._stamp_ids = value;
            }
        }
    }

}
