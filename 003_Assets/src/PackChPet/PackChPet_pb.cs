/*
 * Declares message classes in the PackChPet package, each implementing IPBData, that hold pet
 * values in nullable backing fields and describe their own field layout to the PBBase code through
 * CPBMessageInfo. Each class builds its CPBMessageInfo on the first GetPBMsgInfo call: package
 * name, message name, the class type to create, then one CPBFieldInfo per field in field-number
 * order, closed by AddFldInfoFinished and cached in that class's own static gs_PBMsgInfo. The
 * public properties only read and write the backing fields. The C2M and M2C classes named HUANHUA
 * share one field layout, as do the two named SET_HETI_PET.
 */
namespace PackChPet
{
    using PBBase;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Three numbered fields: ch_pet_id (1, int), huanhua_type (2, byte) and cl_ch_pet_id (3, int).
    /// Only the third is exposed as int?, so it can be left null.
    /// </summary>
    public class C2M_CH_PET_HUANHUA : IPBData
    {
        /// <summary>
        /// Static, so all instances of this class share one descriptor. It stays null until
        /// GetPBMsgInfo first runs, and each message class keeps its own.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Every backing field is nullable, so an instance starts with no value in any field until
        /// a setter assigns one.
        /// </summary>
        private int? _ch_pet_id;
        private byte? _huanhua_type;
        private int? _cl_ch_pet_id;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_CH_PET_HUANHUA()
        {
        }

        /// <summary>
        /// Builds the descriptor once and returns the cached one on every later call. Later calls
        /// skip the whole block, so fields are never added twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo item = null;
            bool flag = gs_PBMsgInfo == null;
            if (flag)
            {
                // The descriptor is assigned to the static field before its fields are added and
                // before AddFldInfoFinished runs.
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChPet";
                gs_PBMsgInfo.strMsgName = "C2M_CH_PET_HUANHUA";
                // Records the concrete class type, so the descriptor can be used to create new
                // instances of this message.
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_PET_HUANHUA);
                // Arguments give the field number, the name matching the property, and the element
                // type. Throughout this file, int fields pass 12 and byte fields pass 14 in the
                // seventh position; the numbers and names must stay in step with the properties
                // below.
                item = new CPBFieldInfo(1, "ch_pet_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(2, "huanhua_type", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Differs from fields 1 and 2 only in its second boolean, which is true. It is the
                // one field whose property is int? rather than a plain value type.
                item = new CPBFieldInfo(3, "cl_ch_pet_id", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Called once, after the last AddFldInfo, so every field is registered before the
                // descriptor is returned.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int ch_pet_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reading .Value on an unset nullable throws InvalidOperationException. Reading
                // ch_pet_id before it has been assigned therefore fails instead of returning 0.
                return this._ch_pet_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ch_pet_id = value;
            }
        }

        public byte huanhua_type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._huanhua_type.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._huanhua_type = value;
            }
        }

        /// <summary>
        /// Unlike the other two properties, this one passes the nullable through unchanged.
        /// Assigning null clears it, and reading it never throws.
        /// </summary>
        public int? cl_ch_pet_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._cl_ch_pet_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._cl_ch_pet_id = value;
            }
        }
    }

    /// <summary>
    /// One numbered field, ch_pet_id (1, int), with the same lazy descriptor pattern as the class
    /// above.
    /// </summary>
    public class C2M_CH_PET_SET_FIGHT_PET : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _ch_pet_id;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_CH_PET_SET_FIGHT_PET()
        {
        }

        /// <summary>
        /// Same build-once logic. The descriptor holds a single field entry before
        /// AddFldInfoFinished.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo item = null;
            bool flag = gs_PBMsgInfo == null;
            if (flag)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChPet";
                gs_PBMsgInfo.strMsgName = "C2M_CH_PET_SET_FIGHT_PET";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_PET_SET_FIGHT_PET);
                // Field number 1 and type int must match the ch_pet_id property. Changing the
                // number alone would make the descriptor disagree with other code that uses the
                // same message name.
                item = new CPBFieldInfo(1, "ch_pet_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int ch_pet_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if read before being set, since the backing
                // int? starts null.
                return this._ch_pet_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ch_pet_id = value;
            }
        }
    }

    /// <summary>
    /// Two numbered fields, order_by (1, byte) and ch_pet_id (2, int). Here the byte field comes
    /// first, the reverse of the HUANHUA classes.
    /// </summary>
    public class C2M_CH_PET_SET_HETI_PET : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private byte? _order_by;
        private int? _ch_pet_id;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_CH_PET_SET_HETI_PET()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo item = null;
            bool flag = gs_PBMsgInfo == null;
            if (flag)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChPet";
                gs_PBMsgInfo.strMsgName = "C2M_CH_PET_SET_HETI_PET";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_PET_SET_HETI_PET);
                // order_by is registered first with number 1. The registration order follows the
                // field numbers 1 then 2.
                item = new CPBFieldInfo(1, "order_by", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(2, "ch_pet_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public byte order_by
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if order_by was never assigned, rather than
                // yielding 0.
                return this._order_by.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._order_by = value;
            }
        }

        public int ch_pet_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ch_pet_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ch_pet_id = value;
            }
        }
    }

    /// <summary>
    /// Two numbered fields, ch_pet_id (1, int) and is_replace (2, byte). Both are exposed as plain
    /// value types backed by nullables.
    /// </summary>
    public class M2C_CH_PET_CHAOS_CONFIRM : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _ch_pet_id;
        private byte? _is_replace;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_CH_PET_CHAOS_CONFIRM()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo item = null;
            bool flag = gs_PBMsgInfo == null;
            if (flag)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChPet";
                gs_PBMsgInfo.strMsgName = "M2C_CH_PET_CHAOS_CONFIRM";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_CHAOS_CONFIRM);
                // Same int entry as the other classes use for ch_pet_id; only the message name and
                // type differ.
                item = new CPBFieldInfo(1, "ch_pet_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(2, "is_replace", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int ch_pet_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ch_pet_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ch_pet_id = value;
            }
        }

        public byte is_replace
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // is_replace is a byte, not a bool, so any value from 0 to 255 can be stored.
                // Reading it unset throws InvalidOperationException.
                return this._is_replace.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._is_replace = value;
            }
        }
    }

    /// <summary>
    /// Field for field, the same layout as C2M_CH_PET_HUANHUA: the same three numbers, names, types
    /// and flags. Only the message name and created type differ.
    /// </summary>
    public class M2C_CH_PET_HUANHUA : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _ch_pet_id;
        private byte? _huanhua_type;
        private int? _cl_ch_pet_id;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_CH_PET_HUANHUA()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo item = null;
            bool flag = gs_PBMsgInfo == null;
            if (flag)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChPet";
                gs_PBMsgInfo.strMsgName = "M2C_CH_PET_HUANHUA";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_HUANHUA);
                item = new CPBFieldInfo(1, "ch_pet_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(2, "huanhua_type", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // As in C2M_CH_PET_HUANHUA, field 3 alone passes true as its second boolean,
                // matching the int? property below.
                item = new CPBFieldInfo(3, "cl_ch_pet_id", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int ch_pet_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ch_pet_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ch_pet_id = value;
            }
        }

        public byte huanhua_type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._huanhua_type.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._huanhua_type = value;
            }
        }

        /// <summary>
        /// Returns the stored nullable directly, so a message in which field 3 was never set reads
        /// as null here.
        /// </summary>
        public int? cl_ch_pet_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._cl_ch_pet_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._cl_ch_pet_id = value;
            }
        }
    }

    /// <summary>
    /// Same two-field layout as C2M_CH_PET_SET_HETI_PET, order_by (1, byte) then ch_pet_id (2,
    /// int), under its own name and cached descriptor.
    /// </summary>
    public class M2C_CH_PET_SET_HETI_PET : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private byte? _order_by;
        private int? _ch_pet_id;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_CH_PET_SET_HETI_PET()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo item = null;
            bool flag = gs_PBMsgInfo == null;
            if (flag)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChPet";
                gs_PBMsgInfo.strMsgName = "M2C_CH_PET_SET_HETI_PET";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_SET_HETI_PET);
                // The field numbers and types match C2M_CH_PET_SET_HETI_PET exactly. A change to
                // either class's layout leaves the two out of step unless both are changed.
                item = new CPBFieldInfo(1, "order_by", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(2, "ch_pet_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public byte order_by
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._order_by.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._order_by = value;
            }
        }

        public int ch_pet_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Unwraps with .Value, so reading ch_pet_id before it is assigned throws
                // InvalidOperationException.
                return this._ch_pet_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ch_pet_id = value;
            }
        }
    }
}
