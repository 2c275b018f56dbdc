/*
 * Holds six int values named id, fight_capacity, addi_harm, reduce_harm, add_speed and
 * speed_level, and describes them to the PBBase layer through a lazily built static
 * CPBMessageInfo. On its first call, GetPBMsgInfo registers fields 1 to 6 in number order and then
 * seals the list with AddFldInfoFinished. The first four properties unwrap their nullable fields
 * and throw when unset. add_speed and speed_level instead pass the int? through, so callers can
 * see null.
 */
using PBBase;
namespace PackViewCharacter
{
    public class ChHorseSimple : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _id;
        private int? _fight_capacity;
        private int? _addi_harm;
        private int? _reduce_harm;
        private int? _add_speed;
        private int? _speed_level;
        public ChHorseSimple()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call builds the metadata. The AddFldInfo calls follow the field
            // numbers 1 through 6, and AddFldInfoFinished comes after the last one.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "ChHorseSimple";
                gs_PBMsgInfo.strPkgName = "PackViewCharacter";
                gs_PBMsgInfo.tpCreateMsg = typeof(ChHorseSimple);
                CPBFieldInfo cPBFieldInfo_1 = new CPBFieldInfo(1, "id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo_1);
                CPBFieldInfo cPBFieldInfo_2 = new CPBFieldInfo(2, "fight_capacity", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo_2);
                CPBFieldInfo cPBFieldInfo_3 = new CPBFieldInfo(3, "addi_harm", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo_3);
                CPBFieldInfo cPBFieldInfo_4 = new CPBFieldInfo(4, "reduce_harm", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo_4);
                // Fields 5 and 6 differ from fields 1 to 4 only in that the fourth argument is
                // true, and they are the two properties exposed as int? below.
                CPBFieldInfo cPBFieldInfo_5 = new CPBFieldInfo(5, "add_speed", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo_5);
                CPBFieldInfo cPBFieldInfo_6 = new CPBFieldInfo(6, "speed_level", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo_6);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            CPBMessageInfo result = gs_PBMsgInfo;
            return result;
        }

        public int id
        {
            get
            {
                // Reading id before it has been set throws InvalidOperationException, and the same
                // holds for fight_capacity, addi_harm and reduce_harm.
                return this._id.Value;
            }
            set
            {
                this._id = new int?(value);
            }
        }

        public int fight_capacity
        {
            get
            {
                return this._fight_capacity.Value;
            }
            set
            {
                this._fight_capacity = new int?(value);
            }
        }

        public int addi_harm
        {
            get
            {
                return this._addi_harm.Value;
            }
            set
            {
                this._addi_harm = new int?(value);
            }
        }

        public int reduce_harm
        {
            get
            {
                return this._reduce_harm.Value;
            }
            set
            {
                this._reduce_harm = new int?(value);
            }
        }

        public int? add_speed
        {
            get
            {
                // Returns null when add_speed was never set or was set to null, so callers should
                // check HasValue rather than expect an exception.
                return this._add_speed;
            }
            set
            {
                this._add_speed = value;
            }
        }

        public int? speed_level
        {
            get
            {
                // Like add_speed, this can be null, and assigning null clears a value that was set
                // earlier.
                return this._speed_level;
            }
            set
            {
                this._speed_level = value;
            }
        }
    }
}
