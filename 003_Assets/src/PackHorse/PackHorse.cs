/*
 * Declares four messages. C2M_CH_HORSE_RIDE carries an is_ride byte, M2C_CH_HORSE_RIDE carries a
 * horse id plus that byte, C2M_CH_HORSE_RIDE_CHANGE carries only a horse id, and ChHorse carries a
 * horse id and seven integer stats. Every class follows one shape. A static descriptor is built on
 * the first GetPBMsgInfo call, its fields are added in ascending number and then sealed with
 * AddFldInfoFinished, and later calls reuse the cached object. Values live in nullable backing
 * fields. Properties typed int or byte read through .Value and throw until assigned, while
 * ChHorse's int? properties pass null through, so unset stays distinct from zero.
 */
namespace PackHorse
{
    public class C2M_CH_HORSE_RIDE : PBBase.IPBData
    {
        /// <summary>
        /// All instances share this descriptor, which stays null until GetPBMsgInfo first runs.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Stays null until is_ride is assigned. The nullable type is what lets an unset value be
        /// told apart from 0.
        /// </summary>
        private byte? _is_ride;

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo cPBFieldInfo = null;
            if (C2M_CH_HORSE_RIDE.gs_PBMsgInfo == null)
            {
                C2M_CH_HORSE_RIDE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                C2M_CH_HORSE_RIDE.gs_PBMsgInfo.strPkgName = "PackHorse";
                C2M_CH_HORSE_RIDE.gs_PBMsgInfo.strMsgName = "C2M_CH_HORSE_RIDE";
                C2M_CH_HORSE_RIDE.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_HORSE_RIDE);
                // A scalar field passes null for the nested descriptor. typeof(byte) matches the
                // public property type, not the byte? backing field.
                cPBFieldInfo = new PBBase.CPBFieldInfo(1, "is_ride", false, false, null, typeof(byte), 14, false, false);
                C2M_CH_HORSE_RIDE.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                C2M_CH_HORSE_RIDE.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2M_CH_HORSE_RIDE.gs_PBMsgInfo;
        }

        public byte is_ride
        {
            get
            {
                // Reading this before any assignment throws InvalidOperationException, because
                // .Value is taken on a null byte?.
                return this._is_ride.Value;
            }
            set
            {
                this._is_ride = new byte?(value);
            }
        }

        /// <summary>
        /// Leaves both backing fields null; no default value is written.
        /// </summary>
        public C2M_CH_HORSE_RIDE()
        {
        }
    }

    public class M2C_CH_HORSE_RIDE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Both fields start null and are set independently. Reading either property before its own
        /// setter has run throws.
        /// </summary>
        private int? _ride_horse_id;

        private byte? _is_ride;

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo cPBFieldInfo = null;
            if (M2C_CH_HORSE_RIDE.gs_PBMsgInfo == null)
            {
                M2C_CH_HORSE_RIDE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                M2C_CH_HORSE_RIDE.gs_PBMsgInfo.strPkgName = "PackHorse";
                M2C_CH_HORSE_RIDE.gs_PBMsgInfo.strMsgName = "M2C_CH_HORSE_RIDE";
                M2C_CH_HORSE_RIDE.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_HORSE_RIDE);
                // Each field is added right after it is built, and the descriptor is sealed only
                // after the second one.
                cPBFieldInfo = new PBBase.CPBFieldInfo(1, "ride_horse_id", false, false, null, typeof(int), 12, false, false);
                M2C_CH_HORSE_RIDE.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // This is the same is_ride definition as in the request, but here it is the second
                // field, since ride_horse_id takes the first.
                cPBFieldInfo = new PBBase.CPBFieldInfo(2, "is_ride", false, false, null, typeof(byte), 14, false, false);
                M2C_CH_HORSE_RIDE.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                M2C_CH_HORSE_RIDE.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return M2C_CH_HORSE_RIDE.gs_PBMsgInfo;
        }

        public int ride_horse_id
        {
            get
            {
                // Setting is_ride does not make this readable. Each property unwraps only its own
                // backing field.
                return this._ride_horse_id.Value;
            }
            set
            {
                this._ride_horse_id = new int?(value);
            }
        }

        public byte is_ride
        {
            get
            {
                return this._is_ride.Value;
            }
            set
            {
                this._is_ride = new byte?(value);
            }
        }

        public M2C_CH_HORSE_RIDE()
        {
        }
    }

    public class C2M_CH_HORSE_RIDE_CHANGE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Null until set. ride_horse_id below unwraps it with .Value.
        /// </summary>
        private int? _ride_horse_id;

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo cPBFieldInfo = null;
            if (C2M_CH_HORSE_RIDE_CHANGE.gs_PBMsgInfo == null)
            {
                C2M_CH_HORSE_RIDE_CHANGE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                C2M_CH_HORSE_RIDE_CHANGE.gs_PBMsgInfo.strPkgName = "PackHorse";
                C2M_CH_HORSE_RIDE_CHANGE.gs_PBMsgInfo.strMsgName = "C2M_CH_HORSE_RIDE_CHANGE";
                C2M_CH_HORSE_RIDE_CHANGE.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_HORSE_RIDE_CHANGE);
                // Identical to the ride_horse_id field of M2C_CH_HORSE_RIDE, including its first
                // position.
                cPBFieldInfo = new PBBase.CPBFieldInfo(1, "ride_horse_id", false, false, null, typeof(int), 12, false, false);
                C2M_CH_HORSE_RIDE_CHANGE.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                C2M_CH_HORSE_RIDE_CHANGE.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2M_CH_HORSE_RIDE_CHANGE.gs_PBMsgInfo;
        }

        public int ride_horse_id
        {
            get
            {
                // Throws InvalidOperationException if read before an id was assigned.
                return this._ride_horse_id.Value;
            }
            set
            {
                this._ride_horse_id = new int?(value);
            }
        }

        public C2M_CH_HORSE_RIDE_CHANGE()
        {
        }
    }

    /// <summary>
    /// One horse record made of an id and seven stats. Each stat is its own nullable, so a sparse
    /// record can leave any of them unset.
    /// </summary>
    public class ChHorse : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// id is the only backing field exposed as a non-nullable int. The other seven keep null
        /// visible to callers.
        /// </summary>
        private int? _id;

        private int? _fight_capacity;

        private int? _addi_harm;

        private int? _reduce_harm;

        private int? _fruit_addi_harm;

        private int? _fruit_reduce_harm;

        private int? _eat_fruit_num;

        private int? _evolve_failed_num;

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo cPBFieldInfo = null;
            if (ChHorse.gs_PBMsgInfo == null)
            {
                ChHorse.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                ChHorse.gs_PBMsgInfo.strPkgName = "PackHorse";
                ChHorse.gs_PBMsgInfo.strMsgName = "ChHorse";
                ChHorse.gs_PBMsgInfo.tpCreateMsg = typeof(ChHorse);
                // The fourth argument is false only for id, the one field whose property is
                // non-nullable. The seven following fields pass true and are all exposed as int?.
                cPBFieldInfo = new PBBase.CPBFieldInfo(1, "id", false, false, null, typeof(int), 12, false, false);
                ChHorse.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // Fields are added here as 2 through 8, an order that differs from the property
                // declarations below. The names passed here match the property names exactly.
                cPBFieldInfo = new PBBase.CPBFieldInfo(2, "fight_capacity", false, true, null, typeof(int), 12, false, false);
                ChHorse.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new PBBase.CPBFieldInfo(3, "addi_harm", false, true, null, typeof(int), 12, false, false);
                ChHorse.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new PBBase.CPBFieldInfo(4, "reduce_harm", false, true, null, typeof(int), 12, false, false);
                ChHorse.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new PBBase.CPBFieldInfo(5, "fruit_addi_harm", false, true, null, typeof(int), 12, false, false);
                ChHorse.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new PBBase.CPBFieldInfo(6, "fruit_reduce_harm", false, true, null, typeof(int), 12, false, false);
                ChHorse.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new PBBase.CPBFieldInfo(7, "eat_fruit_num", false, true, null, typeof(int), 12, false, false);
                ChHorse.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new PBBase.CPBFieldInfo(8, "evolve_failed_num", false, true, null, typeof(int), 12, false, false);
                ChHorse.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // Sealed only after all eight fields have been added.
                ChHorse.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return ChHorse.gs_PBMsgInfo;
        }

        public int id
        {
            get
            {
                // Throws until id has been set, unlike every other ChHorse property.
                return this._id.Value;
            }
            set
            {
                this._id = new int?(value);
            }
        }

        /// <summary>
        /// Returns null when never set, so callers should check HasValue rather than assume 0. The
        /// same holds for every other int? property in this class.
        /// </summary>
        public int? fruit_addi_harm
        {
            get
            {
                return this._fruit_addi_harm;
            }
            set
            {
                // Assigning null resets the value to unset.
                this._fruit_addi_harm = value;
            }
        }

        public int? fruit_reduce_harm
        {
            get
            {
                return this._fruit_reduce_harm;
            }
            set
            {
                this._fruit_reduce_harm = value;
            }
        }

        public int? eat_fruit_num
        {
            get
            {
                return this._eat_fruit_num;
            }
            set
            {
                this._eat_fruit_num = value;
            }
        }

        public int? evolve_failed_num
        {
            get
            {
                return this._evolve_failed_num;
            }
            set
            {
                this._evolve_failed_num = value;
            }
        }

        public int? fight_capacity
        {
            get
            {
                return this._fight_capacity;
            }
            set
            {
                this._fight_capacity = value;
            }
        }

        public int? addi_harm
        {
            get
            {
                return this._addi_harm;
            }
            set
            {
                this._addi_harm = value;
            }
        }

        public int? reduce_harm
        {
            get
            {
                return this._reduce_harm;
            }
            set
            {
                this._reduce_harm = value;
            }
        }

        /// <summary>
        /// A new ChHorse starts with all eight values null, and id must be assigned before it can
        /// be read.
        /// </summary>
        public ChHorse()
        {
        }
    }
}
