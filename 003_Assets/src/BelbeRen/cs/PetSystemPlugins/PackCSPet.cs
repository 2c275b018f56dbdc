/*
 * Declares the message classes of the PackChPet package. Each implements PBBase.IPBData and
 * exposes its fields as plain get/set properties, plus a static GetPBMsgInfo that builds a
 * descriptor once per class and caches it. The descriptor lists every field with its number, name,
 * CLR type and PBDT data type. Descriptors whose fields hold ChPet values embed
 * ChPet.GetPBMsgInfo(), so the first call here also builds ChPet's descriptor. C2M_CH_PET_EAT and
 * M2C_CH_PET_EAT both carry ch_pet_id as field 1.
 */
namespace PackChPet
{
    public class M2C_CH_PET_DETAIL_GET : PBBase.IPBData
    {
        /// <summary>
        /// Builds the descriptor only when the cached static is null. Every later call, from any
        /// instance, gets that same object back.
        /// </summary>
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PBBase.CPBFieldInfo fldInfo;
                // Field 1 holds a List<ChPet> with PBDT_MESSAGE, so it needs ChPet's descriptor as
                // its nested message info. In this file, both boolean arguments after the name are
                // true for every List field.
                fldInfo = new PBBase.CPBFieldInfo(1, "arr_ch_pet", true, true, ChPet.GetPBMsgInfo(), typeof(System.Collections.Generic.List<ChPet>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // All AddFldInfo calls come before AddFldInfoFinished. The package name, message
                // name and create type are assigned only after that.
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.strPkgName = "PackChPet";
                gs_PBMsgInfo.strMsgName = "M2C_CH_PET_DETAIL_GET";
                // Records this class as the type the descriptor belongs to. A copied class that
                // kept another class's type here would point its descriptor at the wrong message.
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_DETAIL_GET);
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Shared by all instances of this class. Each class below has its own separate cache with
        /// the same name.
        /// </summary>
        static private PBBase.CPBMessageInfo gs_PBMsgInfo;


        /// <summary>
        /// Starts as null. The setter stores the caller's list reference as-is, so later changes to
        /// that list show through this property.
        /// </summary>
        private System.Collections.Generic.List<ChPet> _arr_ch_pet;
        public System.Collections.Generic.List<ChPet> arr_ch_pet
        {
            get
            {
                return _arr_ch_pet;
            }
            set
            {
                _arr_ch_pet = value;
            }
        }


    }


}


namespace PackChPet
{
    /// <summary>
    /// Holds a single ChPet rather than a list. Its field info therefore passes false for both
    /// boolean arguments and uses typeof(ChPet).
    /// </summary>
    public class M2C_CH_PET_ADD : PBBase.IPBData
    {
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PBBase.CPBFieldInfo fldInfo;
                // Field 1 again. Field numbers are per message, so reusing 1 across classes does
                // not clash.
                fldInfo = new PBBase.CPBFieldInfo(1, "ch_pet", false, false, ChPet.GetPBMsgInfo(), typeof(ChPet), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.strPkgName = "PackChPet";
                gs_PBMsgInfo.strMsgName = "M2C_CH_PET_ADD";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_ADD);
            }
            return gs_PBMsgInfo;
        }

        static private PBBase.CPBMessageInfo gs_PBMsgInfo;


        private ChPet _ch_pet;
        public ChPet ch_pet
        {
            get
            {
                return _ch_pet;
            }
            set
            {
                _ch_pet = value;
            }
        }


    }


}


namespace PackChPet
{
    /// <summary>
    /// Same layout as M2C_CH_PET_DETAIL_GET: field 1 is a List&lt;ChPet&gt;. Only the field name
    /// ch_pets and the message name differ.
    /// </summary>
    public class M2C_CH_PET_ADD_MULTI : PBBase.IPBData
    {
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PBBase.CPBFieldInfo fldInfo;
                fldInfo = new PBBase.CPBFieldInfo(1, "ch_pets", true, true, ChPet.GetPBMsgInfo(), typeof(System.Collections.Generic.List<ChPet>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.strPkgName = "PackChPet";
                gs_PBMsgInfo.strMsgName = "M2C_CH_PET_ADD_MULTI";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_ADD_MULTI);
            }
            return gs_PBMsgInfo;
        }

        static private PBBase.CPBMessageInfo gs_PBMsgInfo;


        private System.Collections.Generic.List<ChPet> _ch_pets;
        public System.Collections.Generic.List<ChPet> ch_pets
        {
            get
            {
                return _ch_pets;
            }
            set
            {
                _ch_pets = value;
            }
        }


    }


}


namespace PackChPet
{
    /// <summary>
    /// Field number, name and type match M2C_CH_PET_ADD exactly. The message name and tpCreateMsg
    /// below are what keep the two classes apart.
    /// </summary>
    public class M2C_CH_PET_UPDATE : PBBase.IPBData
    {
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PBBase.CPBFieldInfo fldInfo;
                fldInfo = new PBBase.CPBFieldInfo(1, "ch_pet", false, false, ChPet.GetPBMsgInfo(), typeof(ChPet), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.strPkgName = "PackChPet";
                gs_PBMsgInfo.strMsgName = "M2C_CH_PET_UPDATE";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_UPDATE);
            }
            return gs_PBMsgInfo;
        }

        static private PBBase.CPBMessageInfo gs_PBMsgInfo;


        private ChPet _ch_pet;
        public ChPet ch_pet
        {
            get
            {
                return _ch_pet;
            }
            set
            {
                _ch_pet = value;
            }
        }


    }


}


namespace PackChPet
{
    /// <summary>
    /// Carries four scalar fields numbered 1 to 4, added in number order. None of them uses a
    /// nested descriptor, so the fifth argument is null.
    /// </summary>
    public class M2C_CH_PET_OTHER_INFO_UPDATE : PBBase.IPBData
    {
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PBBase.CPBFieldInfo fldInfo;
                // Scalar fields whose fourth argument is true are exposed as Nullable<int>, so an
                // unset value stays null rather than 0.
                fldInfo = new PBBase.CPBFieldInfo(1, "fight_ch_pet_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // The one repeated field in this message: a List<int> of PBDT_INT32 values,
                // flagged the same way as the ChPet lists above.
                fldInfo = new PBBase.CPBFieldInfo(2, "heti_ch_pet_ids", true, true, null, typeof(System.Collections.Generic.List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo(3, "en_own_pet_num", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo(4, "chaos_num", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.strPkgName = "PackChPet";
                gs_PBMsgInfo.strMsgName = "M2C_CH_PET_OTHER_INFO_UPDATE";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_OTHER_INFO_UPDATE);
            }
            return gs_PBMsgInfo;
        }

        static private PBBase.CPBMessageInfo gs_PBMsgInfo;


        /// <summary>
        /// Null means no value has been assigned. A reader must check HasValue before using it.
        /// </summary>
        private System.Nullable<int> _fight_ch_pet_id;
        public System.Nullable<int> fight_ch_pet_id
        {
            get
            {
                return _fight_ch_pet_id;
            }
            set
            {
                _fight_ch_pet_id = value;
            }
        }


        private System.Collections.Generic.List<int> _heti_ch_pet_ids;
        public System.Collections.Generic.List<int> heti_ch_pet_ids
        {
            get
            {
                return _heti_ch_pet_ids;
            }
            set
            {
                _heti_ch_pet_ids = value;
            }
        }


        private System.Nullable<int> _en_own_pet_num;
        public System.Nullable<int> en_own_pet_num
        {
            get
            {
                return _en_own_pet_num;
            }
            set
            {
                _en_own_pet_num = value;
            }
        }


        private System.Nullable<int> _chaos_num;
        public System.Nullable<int> chaos_num
        {
            get
            {
                return _chaos_num;
            }
            set
            {
                _chaos_num = value;
            }
        }


    }


}


namespace PackChPet
{
    /// <summary>
    /// Groups a pet id, a Hashtable named exp_equip_id2num and a list of ints named ch_equip_ids in
    /// one message.
    /// </summary>
    public class C2M_CH_PET_EAT : PBBase.IPBData
    {
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PBBase.CPBFieldInfo fldInfo;
                // Unlike the scalars in M2C_CH_PET_OTHER_INFO_UPDATE, this field passes false as
                // its fourth argument. Its property is also a plain int, not Nullable<int>.
                fldInfo = new PBBase.CPBFieldInfo(1, "ch_pet_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // The only field in this file with the eighth argument set to true. It is also the
                // only one typed as System.Collections.Hashtable while still declaring PBDT_INT32.
                fldInfo = new PBBase.CPBFieldInfo(2, "exp_equip_id2num", false, true, null, typeof(System.Collections.Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo(3, "ch_equip_ids", true, true, null, typeof(System.Collections.Generic.List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.strPkgName = "PackChPet";
                gs_PBMsgInfo.strMsgName = "C2M_CH_PET_EAT";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_PET_EAT);
            }
            return gs_PBMsgInfo;
        }

        static private PBBase.CPBMessageInfo gs_PBMsgInfo;


        private System.Nullable<int> _ch_pet_id;
        /// <summary>
        /// The backing field is nullable, but the property exposes plain int. The getter's .Value
        /// throws InvalidOperationException if ch_pet_id was never set.
        /// </summary>
        public int ch_pet_id
        {
            get
            {
                return _ch_pet_id.Value;
            }
            set
            {
                // Wraps the value, so after any assignment, including 0, the backing field has a
                // value and the getter no longer throws.
                _ch_pet_id = new System.Nullable<int>(value);
            }
        }


        /// <summary>
        /// A non-generic Hashtable, so the compiler does not check the types of its keys and
        /// values. Whatever is stored must match what the descriptor's PBDT_INT32 setting expects.
        /// </summary>
        private System.Collections.Hashtable _exp_equip_id2num;
        public System.Collections.Hashtable exp_equip_id2num
        {
            get
            {
                return _exp_equip_id2num;
            }
            set
            {
                _exp_equip_id2num = value;
            }
        }


        private System.Collections.Generic.List<int> _ch_equip_ids;
        public System.Collections.Generic.List<int> ch_equip_ids
        {
            get
            {
                return _ch_equip_ids;
            }
            set
            {
                _ch_equip_ids = value;
            }
        }


    }


}


namespace PackChPet
{
    /// <summary>
    /// Carries only ch_pet_id, with the same number, name and flags as field 1 of C2M_CH_PET_EAT.
    /// </summary>
    public class M2C_CH_PET_EAT : PBBase.IPBData
    {
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PBBase.CPBFieldInfo fldInfo;
                fldInfo = new PBBase.CPBFieldInfo(1, "ch_pet_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.strPkgName = "PackChPet";
                gs_PBMsgInfo.strMsgName = "M2C_CH_PET_EAT";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_EAT);
            }
            return gs_PBMsgInfo;
        }

        static private PBBase.CPBMessageInfo gs_PBMsgInfo;


        private System.Nullable<int> _ch_pet_id;
        public int ch_pet_id
        {
            get
            {
                // Throws InvalidOperationException if read before any value was assigned through
                // the setter below.
                return _ch_pet_id.Value;
            }
            set
            {
                _ch_pet_id = new System.Nullable<int>(value);
            }
        }


    }


}
