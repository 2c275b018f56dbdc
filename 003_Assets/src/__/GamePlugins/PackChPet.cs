/*
 * Describes a pet record to the PBBase serialization layer at run time and holds that record's
 * values. GetPBMsgInfo builds one shared CPBMessageInfo on its first call. It names the message
 * and package, points tpCreateMsg at ChPet and registers 44 fields, each with a wire number, name,
 * CLR type and PBMSG_DATATYPE code. Two of those fields take the descriptors of PetEffectsEx and
 * ChPetShengeItem, so those types' GetPBMsgInfo run during the build. Each registered name matches
 * a public property here, backed by a private field. Every scalar except id and pet_id is nullable
 * and reads back null until set, while the two lists start empty.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackChPet
{
    /// <summary>
    /// Holds one pet's values for the IPBData message layer. Apart from the constructor and
    /// GetPBMsgInfo, every member is a property over a private field with no checks in either
    /// accessor, so a getter returns exactly what was last assigned.
    /// </summary>
    public class ChPet : IPBData
    {
		/// <summary>
		/// Like every accessor in this class, this is marked NoInlining, so the JIT emits it as its
		/// own call. The body is empty, so a new instance has every nullable field null,
		/// rune_special_effects null, and both lists empty but not null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ChPet()
		{
		}

        #region Message Info

        /// <summary>
        /// Shared by every ChPet instance. It stays null until the first GetPBMsgInfo call assigns
        /// it, and that call's object is then returned by every later call.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Returns the shared field-layout descriptor, building it on first use. The build sets the
        /// message identity, then makes one CPBFieldInfo per field and passes it to AddFldInfo,
        /// then calls AddFldInfoFinished. A later call skips all of that and returns the same
        /// object, so the fields are added to it only once through this method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // One local is reused for all 44 field entries; each entry is handed to AddFldInfo
            // before the next one overwrites the variable.
            CPBFieldInfo _pbFieldInfo;
            CPBMessageInfo ret;
            // The null test is the only guard, so the registration block runs only while the
            // static is still unset.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();

                // The message name, the package name (which is also this file's namespace) and
                // tpCreateMsg, the ChPet type object, tie this descriptor to this class.
                // tpCreateMsg holds a Type, not an instance.
                gs_PBMsgInfo.strMsgName = "ChPet";
                gs_PBMsgInfo.strPkgName = "PackChPet";
                gs_PBMsgInfo.tpCreateMsg = typeof(ChPet);

                // Each CPBFieldInfo takes, in order, the field number, the name, two flags, an
                // optional nested descriptor, the CLR type, the PBMSG_DATATYPE code cast to int,
                // and two more flags. In this method the second flag is false only for id and
                // pet_id, which are also the only properties typed as plain int rather than
                // Nullable.
                _pbFieldInfo = new CPBFieldInfo(11, "id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                // pet_id has the same shape as id: number 12, both leading flags false, Int32
                // paired with PBDT_INT32. Its property also reads through Nullable.Value.
                _pbFieldInfo = new CPBFieldInfo(12, "pet_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                // level is registered as Byte with PBDT_UINT8, which allows 0 to 255. A wider
                // value must be cast before it is assigned; for example, (byte)300 becomes 44 in
                // an unchecked context before the descriptor ever sees it.
                _pbFieldInfo = new CPBFieldInfo(13, "level", false, true, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                // max_level uses the same Byte/UINT8 pairing as level. Nothing in this class
                // checks that level stays at or below max_level.
                _pbFieldInfo = new CPBFieldInfo(14, "max_level", false, true, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                // star is the only 16-bit field, an Int16 paired with PBDT_INT16, so it holds
                // -32768 to 32767.
                _pbFieldInfo = new CPBFieldInfo(15, "star", false, true, null, typeof(System.Int16), (int)PBBase.PBMSG_DATATYPE.PBDT_INT16, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                // Every entry in this method pairs its CLR type with one data-type code: Int32
                // with INT32, Byte with UINT8, Int16 with INT16, Int64 with INT64, Single with
                // FLOAT, and message types with MESSAGE. Keep that pairing when adding or changing
                // a field.
                _pbFieldInfo = new CPBFieldInfo(16, "exp", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                // The chaos_ entries, numbers 17 through 23, are all Int32 scalars with the second
                // flag true and no nested descriptor.
                _pbFieldInfo = new CPBFieldInfo(17, "chaos_num", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(18, "used_xo_num", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(19, "chaos_kill_force", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(20, "chaos_addi_harm", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(21, "chaos_attack", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(22, "chaos_luck", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(23, "chaos_douzhi", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                // The tchaos_ entries, numbers 24 through 28, repeat the names chaos_kill_force
                // through chaos_douzhi (numbers 19 through 23) with a t prefix and the same
                // Int32/INT32 pairing.
                _pbFieldInfo = new CPBFieldInfo(24, "tchaos_kill_force", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(25, "tchaos_addi_harm", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(26, "tchaos_attack", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(27, "tchaos_luck", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(28, "tchaos_douzhi", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                // chaos_is_replace is a Byte, so although the name reads like a yes/no value, this
                // layer carries any value from 0 to 255.
                _pbFieldInfo = new CPBFieldInfo(29, "chaos_is_replace", false, true, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                // Registration order differs from field-number order here: after number 29 the
                // list goes back to 1. AddFldInfo receives entries in the order written, and
                // nothing in this method sorts them.
                _pbFieldInfo = new CPBFieldInfo(1, "hp", false, true, null, typeof(System.Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                // speed is the only floating-point field, a Single paired with PBDT_FLOAT.
                _pbFieldInfo = new CPBFieldInfo(2, "speed", false, true, null, typeof(System.Single), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                // hp and max_hp are the two Int64 fields, so values above 2,147,483,647, such as
                // 3,000,000,000, fit without wrapping.
                _pbFieldInfo = new CPBFieldInfo(3, "max_hp", false, true, null, typeof(System.Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(4, "max_attack", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(5, "min_attack", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                // The numbers jump from 5 to 8, and no entry in this method uses 6 or 7. A new
                // field with one of those numbers would sit between min_attack and defence_phy by
                // number, but only where it is written by order.
                _pbFieldInfo = new CPBFieldInfo(8, "defence_phy", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(9, "defence_magic", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(10, "fight_capacity", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                // From douzhi the numbers run on from 30 without a gap up to 46, continuing after
                // the 11 to 29 block.
                _pbFieldInfo = new CPBFieldInfo(30, "douzhi", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(31, "critical_hit", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(32, "dodge", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(33, "parry", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(34, "addi_harm", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(35, "addi_harm_perc", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(36, "reduce_harm", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(37, "reduce_harm_perc", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(38, "kill_force", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(39, "luck", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                // huanhua_num and jieshu are Byte/UINT8 like level, while eat_pet_num between them
                // is Int32.
                _pbFieldInfo = new CPBFieldInfo(40, "huanhua_num", false, true, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(41, "eat_pet_num", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                _pbFieldInfo = new CPBFieldInfo(42, "jieshu", false, true, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                // This is the first entry with a nested descriptor. PetEffectsEx.GetPBMsgInfo() is
                // called here, so that type's descriptor is obtained partway through this one's
                // build. The CLR type is PetEffectsEx and the code is PBDT_MESSAGE, with the first
                // flag false, as for every single-valued field.
                _pbFieldInfo = new CPBFieldInfo(43, "rune_special_effects", false, true, PetEffectsEx.GetPBMsgInfo(), typeof(PetEffectsEx), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                // The first flag is true only here and for shenge_dress_orderbys, the two
                // List-typed fields. The CLR type is the list type, but the nested descriptor
                // passed is the element type's, ChPetShengeItem.GetPBMsgInfo().
                _pbFieldInfo = new CPBFieldInfo(44, "shenges", true, true, ChPetShengeItem.GetPBMsgInfo(), typeof(List<ChPetShengeItem>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                // This list of Int32 has no nested descriptor, and its data-type code is
                // PBDT_INT32. For a list field, the code names the element type rather than the
                // List itself.
                _pbFieldInfo = new CPBFieldInfo(45, "shenge_dress_orderbys", true, true, null, typeof(List<System.Int32>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                // shenge_id_hm, number 46, is the last entry added before the descriptor is
                // finished.
                _pbFieldInfo = new CPBFieldInfo(46, "shenge_id_hm", false, true, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(_pbFieldInfo);

                // AddFldInfoFinished is called once, after all 44 AddFldInfo calls. A field added
                // to the descriptor after this point would come after this call.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            // On the first call this is the object just built; on every later call it is the same
            // cached object.
            ret = gs_PBMsgInfo;
            return ret;
        }

        #endregion

        #region Field Properties
        /// <summary>
        /// The backing field is nullable even though the id property exposes a plain int, so the
        /// field can be in a "never set" state that the property cannot express.
        /// </summary>
        private System.Nullable<System.Int32> _id;

        /// <summary>
        /// The setter wraps the int into the Nullable field. The getter unwraps it with no
        /// fallback, so it returns a value only after id has been assigned at least once.
        /// </summary>
        public int id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._id = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reading id before any assignment throws InvalidOperationException from
                // Nullable<int>.Value; there is no default of 0.
                return this._id.Value;
            }
        }

        /// <summary>
        /// pet_id uses the same nullable-field, plain-int-property pattern as id, with the same
        /// behaviour when unset.
        /// </summary>
        private System.Nullable<System.Int32> _pet_id;

        public int pet_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._pet_id = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Like id, this throws InvalidOperationException if pet_id was never assigned.
                return this._pet_id.Value;
            }
        }

        private System.Nullable<System.Byte> _level;

        /// <summary>
        /// Returns null until assigned. A caller wanting a number can use
        /// level.GetValueOrDefault(), which gives 0 for an unset value, or check HasValue first.
        /// </summary>
        public System.Nullable<System.Byte> level
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._level = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._level;
            }
        }

        private System.Nullable<System.Byte> _max_level;

        /// <summary>
        /// Assigning null here returns the property to the unset state that a new instance starts
        /// in.
        /// </summary>
        public System.Nullable<System.Byte> max_level
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._max_level = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._max_level;
            }
        }

        private System.Nullable<System.Int16> _star;

        /// <summary>
        /// The property type is Int16, so assigning an int literal above 32767 fails to compile
        /// without an explicit cast.
        /// </summary>
        public System.Nullable<System.Int16> star
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._star = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._star;
            }
        }

        private System.Nullable<System.Int32> _exp;

        /// <summary>
        /// exp is stored as given; nothing in this class relates it to level or max_level.
        /// </summary>
        public System.Nullable<System.Int32> exp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._exp = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._exp;
            }
        }

        private System.Nullable<System.Int32> _chaos_num;

        /// <summary>
        /// This property and those that follow, up to shenge_id_hm, are plain nullable
        /// pass-throughs: the setter stores the value, including null, and the getter returns it
        /// unchanged.
        /// </summary>
        public System.Nullable<System.Int32> chaos_num
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._chaos_num = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._chaos_num;
            }
        }

        private System.Nullable<System.Int32> _used_xo_num;

        /// <summary>
        /// used_xo_num is an independent Int32; no code here relates it to chaos_num.
        /// </summary>
        public System.Nullable<System.Int32> used_xo_num
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._used_xo_num = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._used_xo_num;
            }
        }

        private System.Nullable<System.Int32> _chaos_kill_force;

        /// <summary>
        /// chaos_kill_force and the tchaos_kill_force property further down are separate fields,
        /// numbers 19 and 24, and setting one does not touch the other.
        /// </summary>
        public System.Nullable<System.Int32> chaos_kill_force
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._chaos_kill_force = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._chaos_kill_force;
            }
        }

        private System.Nullable<System.Int32> _chaos_addi_harm;

        public System.Nullable<System.Int32> chaos_addi_harm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._chaos_addi_harm = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._chaos_addi_harm;
            }
        }

        private System.Nullable<System.Int32> _chaos_attack;

        public System.Nullable<System.Int32> chaos_attack
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._chaos_attack = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._chaos_attack;
            }
        }

        private System.Nullable<System.Int32> _chaos_luck;

        public System.Nullable<System.Int32> chaos_luck
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._chaos_luck = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._chaos_luck;
            }
        }

        private System.Nullable<System.Int32> _chaos_douzhi;

        public System.Nullable<System.Int32> chaos_douzhi
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._chaos_douzhi = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._chaos_douzhi;
            }
        }

        private System.Nullable<System.Int32> _tchaos_kill_force;

        /// <summary>
        /// The tchaos_ properties do not derive from the chaos_ ones; each keeps its own backing
        /// field and is null until set.
        /// </summary>
        public System.Nullable<System.Int32> tchaos_kill_force
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._tchaos_kill_force = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._tchaos_kill_force;
            }
        }

        private System.Nullable<System.Int32> _tchaos_addi_harm;

        public System.Nullable<System.Int32> tchaos_addi_harm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._tchaos_addi_harm = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._tchaos_addi_harm;
            }
        }

        private System.Nullable<System.Int32> _tchaos_attack;

        public System.Nullable<System.Int32> tchaos_attack
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._tchaos_attack = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._tchaos_attack;
            }
        }

        private System.Nullable<System.Int32> _tchaos_luck;

        public System.Nullable<System.Int32> tchaos_luck
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._tchaos_luck = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._tchaos_luck;
            }
        }

        private System.Nullable<System.Int32> _tchaos_douzhi;

        public System.Nullable<System.Int32> tchaos_douzhi
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._tchaos_douzhi = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._tchaos_douzhi;
            }
        }

        private System.Nullable<System.Byte> _chaos_is_replace;

        /// <summary>
        /// Because this is a Nullable&lt;byte&gt;, there are three states: null for unset, 0, and
        /// any nonzero value from 1 to 255.
        /// </summary>
        public System.Nullable<System.Byte> chaos_is_replace
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._chaos_is_replace = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._chaos_is_replace;
            }
        }

        private System.Nullable<System.Int64> _hp;

        /// <summary>
        /// hp is a Nullable&lt;long&gt;, so hp = 5 stores 5L through the implicit int-to-long
        /// conversion.
        /// </summary>
        public System.Nullable<System.Int64> hp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._hp = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._hp;
            }
        }

        private System.Nullable<System.Single> _speed;

        /// <summary>
        /// speed is a Nullable&lt;float&gt;, so a double such as 1.5 needs an f suffix or a cast to
        /// be assigned.
        /// </summary>
        public System.Nullable<System.Single> speed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._speed = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._speed;
            }
        }

        private System.Nullable<System.Int64> _max_hp;

        /// <summary>
        /// No code here keeps hp at or below max_hp; both are stored independently.
        /// </summary>
        public System.Nullable<System.Int64> max_hp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._max_hp = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._max_hp;
            }
        }

        private System.Nullable<System.Int32> _max_attack;

        /// <summary>
        /// max_attack and min_attack are separate nullable fields, and nothing here enforces
        /// min_attack &lt;= max_attack.
        /// </summary>
        public System.Nullable<System.Int32> max_attack
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._max_attack = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._max_attack;
            }
        }

        private System.Nullable<System.Int32> _min_attack;

        public System.Nullable<System.Int32> min_attack
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._min_attack = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._min_attack;
            }
        }

        private System.Nullable<System.Int32> _defence_phy;

        /// <summary>
        /// defence_phy and defence_magic are independent Int32 fields; as with the others, null
        /// means never set or cleared.
        /// </summary>
        public System.Nullable<System.Int32> defence_phy
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._defence_phy = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._defence_phy;
            }
        }

        private System.Nullable<System.Int32> _defence_magic;

        public System.Nullable<System.Int32> defence_magic
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._defence_magic = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._defence_magic;
            }
        }

        private System.Nullable<System.Int32> _fight_capacity;

        /// <summary>
        /// fight_capacity is stored as given; no code in this class computes it from the other
        /// stats.
        /// </summary>
        public System.Nullable<System.Int32> fight_capacity
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._fight_capacity = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._fight_capacity;
            }
        }

        private System.Nullable<System.Int32> _douzhi;

        public System.Nullable<System.Int32> douzhi
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._douzhi = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._douzhi;
            }
        }

        private System.Nullable<System.Int32> _critical_hit;

        public System.Nullable<System.Int32> critical_hit
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._critical_hit = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._critical_hit;
            }
        }

        private System.Nullable<System.Int32> _dodge;

        public System.Nullable<System.Int32> dodge
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._dodge = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._dodge;
            }
        }

        private System.Nullable<System.Int32> _parry;

        public System.Nullable<System.Int32> parry
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._parry = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._parry;
            }
        }

        private System.Nullable<System.Int32> _addi_harm;

        public System.Nullable<System.Int32> addi_harm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._addi_harm = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._addi_harm;
            }
        }

        private System.Nullable<System.Int32> _addi_harm_perc;

        /// <summary>
        /// addi_harm_perc is a plain Int32 like addi_harm; nothing in this class scales or divides
        /// it.
        /// </summary>
        public System.Nullable<System.Int32> addi_harm_perc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._addi_harm_perc = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._addi_harm_perc;
            }
        }

        private System.Nullable<System.Int32> _reduce_harm;

        public System.Nullable<System.Int32> reduce_harm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._reduce_harm = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._reduce_harm;
            }
        }

        private System.Nullable<System.Int32> _reduce_harm_perc;

        /// <summary>
        /// reduce_harm_perc is stored as a raw Int32 in the same way, alongside reduce_harm.
        /// </summary>
        public System.Nullable<System.Int32> reduce_harm_perc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._reduce_harm_perc = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._reduce_harm_perc;
            }
        }

        private System.Nullable<System.Int32> _kill_force;

        public System.Nullable<System.Int32> kill_force
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._kill_force = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._kill_force;
            }
        }

        private System.Nullable<System.Int32> _luck;

        public System.Nullable<System.Int32> luck
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._luck = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._luck;
            }
        }

        private System.Nullable<System.Byte> _huanhua_num;

        /// <summary>
        /// huanhua_num is a Nullable&lt;byte&gt;, so an int count must be cast, and a value above
        /// 255 wraps when cast unchecked.
        /// </summary>
        public System.Nullable<System.Byte> huanhua_num
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._huanhua_num = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._huanhua_num;
            }
        }

        private System.Nullable<System.Int32> _eat_pet_num;

        public System.Nullable<System.Int32> eat_pet_num
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._eat_pet_num = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._eat_pet_num;
            }
        }

        private System.Nullable<System.Byte> _jieshu;

        /// <summary>
        /// jieshu is another Nullable&lt;byte&gt;, with the same 0 to 255 range as level.
        /// </summary>
        public System.Nullable<System.Byte> jieshu
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._jieshu = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._jieshu;
            }
        }

        /// <summary>
        /// The nested message starts null and is not created by the constructor.
        /// </summary>
        private PetEffectsEx _rune_special_effects;

        /// <summary>
        /// The setter stores the reference it is given, so later changes made through either
        /// reference are seen by both. The getter returns that same object, or null if nothing was
        /// assigned.
        /// </summary>
        public PetEffectsEx rune_special_effects
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._rune_special_effects = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._rune_special_effects;
            }
        }

        /// <summary>
        /// Starts as an empty list, so callers can Add to shenges on a new instance without
        /// assigning a list first.
        /// </summary>
        private List<ChPetShengeItem> _shenges = new List<ChPetShengeItem>();

        /// <summary>
        /// The setter replaces the list reference as given, with no null check, so after shenges =
        /// null the getter returns null instead of an empty list.
        /// </summary>
        public List<ChPetShengeItem> shenges
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._shenges = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._shenges;
            }
        }

        /// <summary>
        /// Like shenges, this list starts empty but non-null, and its setter swaps the reference
        /// directly.
        /// </summary>
        private List<System.Int32> _shenge_dress_orderbys = new List<System.Int32>();

        /// <summary>
        /// Nothing in this class ties the length or contents of shenge_dress_orderbys to shenges;
        /// the two lists are kept separately.
        /// </summary>
        public List<System.Int32> shenge_dress_orderbys
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._shenge_dress_orderbys = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._shenge_dress_orderbys;
            }
        }

        private System.Nullable<System.Byte> _shenge_id_hm;

        /// <summary>
        /// shenge_id_hm is a Nullable&lt;byte&gt; backing wire number 46, the last field registered
        /// in GetPBMsgInfo.
        /// </summary>
        public System.Nullable<System.Byte> shenge_id_hm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._shenge_id_hm = value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._shenge_id_hm;
            }
        }
        #endregion
    }
}
