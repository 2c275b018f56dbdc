/*
 * Describes one pet entry of an arena message for the PBBase serializer and holds its values.
 * GetPBMsgInfo builds a static CPBMessageInfo on its first call, mapping each wire tag to a field
 * name, a CLR type and a PBMSG_DATATYPE, and hands that same object back on every later call. Each
 * scalar value sits in a nullable backing field that stays null until its setter runs. The one
 * nested field refers to a PackChPet.PetEffectsEx message, and that type's own metadata is built
 * while this description is being filled.
 */
using PBBase;

namespace PackArena
{
    /// <summary>
    /// Implements IPBData so it can be handled as a message. The public parameterless constructor
    /// is the only way the class offers to create an instance of the type recorded in tpCreateMsg.
    /// </summary>
    public class ChPetArena : IPBData
    {
        /// <summary>
        /// Shared cache of the message description. Null means it has not been built yet; once
        /// assigned it is never replaced, so all instances share one description.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// The local msgInfo and the inited flag only mirror the static. Both the first call and
        /// every later call return the same gs_PBMsgInfo object.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBMessageInfo msgInfo = null;
            CPBFieldInfo fldInfo = null;
            bool inited = (gs_PBMsgInfo != null);
            if (!inited)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                // The message and package names are kept as ASCII byte arrays and turned into
                // strings by StringHelper.ASCIIBytesToString. The package name bytes are identical
                // to those used in ChSkillArena.
                gs_PBMsgInfo.strMsgName = StringHelper.ASCIIBytesToString(new byte[]{0x43,0x68,0x50,0x65,0x74,0x41,0x72,0x65,0x6E,0x61});
                gs_PBMsgInfo.strPkgName = StringHelper.ASCIIBytesToString(new byte[]{0x50,0x61,0x63,0x6B,0x41,0x72,0x65,0x6E,0x61});
                // Records ChPetArena as the type tied to this message description.
                gs_PBMsgInfo.tpCreateMsg = typeof(ChPetArena);
                // Each entry pairs a wire tag with a name, the CLR type of the matching property
                // and its PBMSG_DATATYPE. Tag 2 is the only PBDT_FLOAT entry and tag 3 the only
                // PBDT_INT64 entry, matching the single float and single long property below.
                fldInfo = new CPBFieldInfo(2, StringHelper.ASCIIBytesToString(new byte[]{0x73,0x70,0x65,0x65,0x64}), false, false, null, typeof(float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(3, StringHelper.ASCIIBytesToString(new byte[]{0x6D,0x61,0x78,0x5F,0x68,0x70}), false, false, null, typeof(long), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(4, StringHelper.ASCIIBytesToString(new byte[]{0x6D,0x61,0x78,0x5F,0x61,0x74,0x74,0x61,0x63,0x6B}), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(5, StringHelper.ASCIIBytesToString(new byte[]{0x6D,0x69,0x6E,0x5F,0x61,0x74,0x74,0x61,0x63,0x6B}), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Tags 6, 7 and 14 are never registered, so those numbers have no field in this
                // message.
                fldInfo = new CPBFieldInfo(8, StringHelper.ASCIIBytesToString(new byte[]{0x64,0x65,0x66,0x65,0x6E,0x63,0x65,0x5F,0x70,0x68,0x79}), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(9, StringHelper.ASCIIBytesToString(new byte[]{0x64,0x65,0x66,0x65,0x6E,0x63,0x65,0x5F,0x6D,0x61,0x67,0x69,0x63}), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(10, StringHelper.ASCIIBytesToString(new byte[]{0x66,0x69,0x67,0x68,0x74,0x5F,0x63,0x61,0x70,0x61,0x63,0x69,0x74,0x79}), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Tags 30 to 39 are added before tags 11 to 16, so the registration order does not
                // follow numeric tag order.
                fldInfo = new CPBFieldInfo(30, StringHelper.ASCIIBytesToString(new byte[]{0x64,0x6F,0x75,0x7A,0x68,0x69}), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(31, StringHelper.ASCIIBytesToString(new byte[]{0x63,0x72,0x69,0x74,0x69,0x63,0x61,0x6C,0x5F,0x68,0x69,0x74}), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(32, StringHelper.ASCIIBytesToString(new byte[]{0x64,0x6F,0x64,0x67,0x65}), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(33, StringHelper.ASCIIBytesToString(new byte[]{0x70,0x61,0x72,0x72,0x79}), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(34, StringHelper.ASCIIBytesToString(new byte[]{0x61,0x64,0x64,0x69,0x5F,0x68,0x61,0x72,0x6D}), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(35, StringHelper.ASCIIBytesToString(new byte[]{0x61,0x64,0x64,0x69,0x5F,0x68,0x61,0x72,0x6D,0x5F,0x70,0x65,0x72,0x63}), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(36, StringHelper.ASCIIBytesToString(new byte[]{0x72,0x65,0x64,0x75,0x63,0x65,0x5F,0x68,0x61,0x72,0x6D}), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(37, StringHelper.ASCIIBytesToString(new byte[]{0x72,0x65,0x64,0x75,0x63,0x65,0x5F,0x68,0x61,0x72,0x6D,0x5F,0x70,0x65,0x72,0x63}), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(38, StringHelper.ASCIIBytesToString(new byte[]{0x6B,0x69,0x6C,0x6C,0x5F,0x66,0x6F,0x72,0x63,0x65}), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(39, StringHelper.ASCIIBytesToString(new byte[]{0x6C,0x75,0x63,0x6B}), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(11, StringHelper.ASCIIBytesToString(new byte[]{0x69,0x64}), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(12, StringHelper.ASCIIBytesToString(new byte[]{0x70,0x65,0x74,0x5F,0x69,0x64}), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Tags 13 and 15 use byte with PBDT_UINT8, so their properties hold only 0 to 255;
                // a value such as 300 does not fit.
                fldInfo = new CPBFieldInfo(13, StringHelper.ASCIIBytesToString(new byte[]{0x6C,0x65,0x76,0x65,0x6C}), false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(15, StringHelper.ASCIIBytesToString(new byte[]{0x73,0x74,0x61,0x72}), false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Tag 16 is the only nested message. Unlike every other entry, it passes true as
                // the fourth argument, passes PackChPet.PetEffectsEx.GetPBMsgInfo() as the child
                // description and uses PBDT_MESSAGE. Calling that method here builds the child's
                // metadata before this entry is added.
                fldInfo = new CPBFieldInfo(16, StringHelper.ASCIIBytesToString(new byte[]{0x72,0x75,0x6E,0x65,0x5F,0x73,0x70,0x65,0x63,0x69,0x61,0x6C,0x5F,0x65,0x66,0x66,0x65,0x63,0x74,0x73}), false, true, PackChPet.PetEffectsEx.GetPBMsgInfo(), typeof(PackChPet.PetEffectsEx), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Runs once, after the last AddFldInfo, so the description is complete before it
                // is cached and returned.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            msgInfo = gs_PBMsgInfo;
            return msgInfo;
        }

        /// <summary>
        /// A new instance has every nullable backing field null and rune_special_effects null.
        /// </summary>
        public ChPetArena() {
        }

        /// <summary>
        /// Backing fields are nullable so that an unset value differs from zero. _speed stays null
        /// until the setter assigns it.
        /// </summary>
        private float? _speed;
        public float speed
        {
            set { _speed = value; }
            // Casting a null float? throws InvalidOperationException. Reading speed on a fresh
            // instance therefore throws instead of returning 0, and every value property below
            // follows this same pattern.
            get { return (float)_speed; }
        }

        private long? _max_hp;
        public long max_hp
        {
            set { _max_hp = value; }
            // Both field and property are long, matching the int64 tag. A value like 5000000000
            // reads back unchanged once it has been set.
            get { return (long)_max_hp; }
        }

        private int? _max_attack;
        public int max_attack
        {
            set { _max_attack = value; }
            get { return (int)_max_attack; }
        }

        private int? _min_attack;
        public int min_attack
        {
            set { _min_attack = value; }
            get { return (int)_min_attack; }
        }

        private int? _defence_phy;
        public int defence_phy
        {
            set { _defence_phy = value; }
            get { return (int)_defence_phy; }
        }

        private int? _defence_magic;
        public int defence_magic
        {
            set { _defence_magic = value; }
            get { return (int)_defence_magic; }
        }

        private int? _fight_capacity;
        public int fight_capacity
        {
            set { _fight_capacity = value; }
            get { return (int)_fight_capacity; }
        }

        private int? _douzhi;
        public int douzhi
        {
            set { _douzhi = value; }
            get { return (int)_douzhi; }
        }

        private int? _critical_hit;
        public int critical_hit
        {
            set { _critical_hit = value; }
            get { return (int)_critical_hit; }
        }

        private int? _dodge;
        public int dodge
        {
            set { _dodge = value; }
            get { return (int)_dodge; }
        }

        private int? _parry;
        public int parry
        {
            set { _parry = value; }
            get { return (int)_parry; }
        }

        private int? _addi_harm;
        public int addi_harm
        {
            set { _addi_harm = value; }
            get { return (int)_addi_harm; }
        }

        private int? _addi_harm_perc;
        public int addi_harm_perc
        {
            set { _addi_harm_perc = value; }
            get { return (int)_addi_harm_perc; }
        }

        private int? _reduce_harm;
        public int reduce_harm
        {
            set { _reduce_harm = value; }
            get { return (int)_reduce_harm; }
        }

        private int? _reduce_harm_perc;
        public int reduce_harm_perc
        {
            set { _reduce_harm_perc = value; }
            get { return (int)_reduce_harm_perc; }
        }

        private int? _kill_force;
        public int kill_force
        {
            set { _kill_force = value; }
            get { return (int)_kill_force; }
        }

        private int? _luck;
        public int luck
        {
            set { _luck = value; }
            get { return (int)_luck; }
        }

        private int? _id;
        public int id
        {
            set { _id = value; }
            get { return (int)_id; }
        }

        private int? _pet_id;
        public int pet_id
        {
            set { _pet_id = value; }
            get { return (int)_pet_id; }
        }

        private byte? _level;
        public byte level
        {
            set { _level = value; }
            // The byte cast behaves like the others. After level = 5 the getter returns 5, and
            // before any set it throws.
            get { return (byte)_level; }
        }

        private byte? _star;
        public byte star
        {
            set { _star = value; }
            get { return (byte)_star; }
        }

        /// <summary>
        /// Unlike the value fields this is a plain reference that starts null. Its getter returns
        /// null when unset rather than throwing.
        /// </summary>
        private PackChPet.PetEffectsEx _rune_special_effects = null;
        public PackChPet.PetEffectsEx rune_special_effects
        {
            set { _rune_special_effects = value; }
            get { return _rune_special_effects; }
        }
    }
}
