/*
 * Declares five message classes that implement IPBData. Each class has a static method that builds
 * a CPBMessageInfo descriptor once. The descriptor records the package name, the message name and
 * a numbered list of fields, and tpCreateMsg records the class it describes. Each field entry
 * gives the field's number, its name, its CLR type and a PBMSG_DATATYPE value. Field values sit in
 * nullable backing fields, so a field stays unset until its property is assigned. Each class
 * caches its descriptor in its own static field, so no two classes share state.
 */
using PBBase;
namespace PackHorse
{
    #region M2C_CH_HORSE_XUNHUA
    /// <summary>
    /// Five backing fields of type int? or byte? are set only through their properties. Reading a
    /// property whose field is still null throws InvalidOperationException, because the getter
    /// reads Nullable.Value.
    /// </summary>
    public class M2C_CH_HORSE_XUNHUA : IPBData
    {
        #region fields
        /// <summary>
        /// Holds the descriptor shared by every instance of this class. It stays null until
        /// GetPBMsgInfo first runs.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;
        private int? _horse_id = null;
        private int? _sort_id = null;
        private int? _baoji_multi = null;
        private int? _add_exp = null;
        private byte? _xunhua_times = null;
        #endregion
        public M2C_CH_HORSE_XUNHUA() { }
        /// <summary>
        /// Returns the cached descriptor when one exists. Otherwise it builds the descriptor,
        /// stores it in gs_PBMsgInfo and returns it, so every later call gets that same object.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo pfi;
            bool bFirstRun = gs_PBMsgInfo == null;
            if (!bFirstRun)
            {
                return gs_PBMsgInfo;
            }
            // The static field is assigned before any field entry is added. Until this method
            // returns, it holds a descriptor that is still being filled.
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = PackHorse.Properties.Resources.HorseString_0;//"PackHorse";
            gs_PBMsgInfo.strMsgName = PackHorse.Properties.Resources.HorseString_1;//"M2C_CH_HORSE_XUNHUA";
            // Field numbers run from 1 to 5 in the order the properties are declared. The name
            // string and the typeof match the property of the same name, and int is paired with
            // PBDT_INT32.
            pfi = new CPBFieldInfo(1, "horse_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pfi);

            pfi = new CPBFieldInfo(2, "sort_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pfi);

            pfi = new CPBFieldInfo(3, "baoji_multi", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pfi);

            pfi = new CPBFieldInfo(4, "add_exp", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pfi);

            // xunhua_times is the only byte field and is described as PBDT_UINT8, so its values
            // range from 0 to 255.
            pfi = new CPBFieldInfo(5, "xunhua_times", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
            gs_PBMsgInfo.AddFldInfo(pfi);

            // Records the class this descriptor belongs to. It is set after all field entries have
            // been added.
            gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_HORSE_XUNHUA);
            // Called only after every AddFldInfo, the same order used in all five classes, so a
            // new field entry belongs above this call.
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;

        }
        #region M2C_CH_HORSE_XUNHUA的属性
        public int horse_id
        {
            // Returns the stored value. It throws InvalidOperationException if horse_id was never
            // set, for example on an instance fresh from the parameterless constructor.
            get { return _horse_id.Value; }
            set { _horse_id = value; }
        }

        public int sort_id
        {
            get { return _sort_id.Value; }
            set { _sort_id = value; }
        }

        public int baoji_multi
        {
            get { return _baoji_multi.Value; }
            set { _baoji_multi = value; }
        }

        public int add_exp
        {
            get { return _add_exp.Value; }
            set { _add_exp = value; }
        }

        /// <summary>
        /// The property type is byte, so any value assigned here already fits the 0 to 255 range of
        /// its PBDT_UINT8 entry.
        /// </summary>
        public byte xunhua_times
        {
            get { return _xunhua_times.Value; }
            set { _xunhua_times = value; }
        }
        #endregion
    }
    #endregion
    #region C2M_CH_HORSE_XUNHUA_RONGHUI
    /// <summary>
    /// Follows the same pattern with a single field, horse_id, numbered 1.
    /// </summary>
    public class C2M_CH_HORSE_XUNHUA_RONGHUI : IPBData
    {
        #region fields
        private static CPBMessageInfo gs_PBMsgInfo = null;
        private int? _horse_id = null;
        #endregion
        public C2M_CH_HORSE_XUNHUA_RONGHUI() { }
        /// <summary>
        /// Builds or returns this class's own descriptor. The package name comes from
        /// HorseString_0, which all five classes use, while each class uses a different message
        /// name resource.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo pfi;
            bool bFirstRun = gs_PBMsgInfo == null;
            if (!bFirstRun)
            {
                return gs_PBMsgInfo;
            }
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = PackHorse.Properties.Resources.HorseString_0;//"PackHorse";
            gs_PBMsgInfo.strMsgName = PackHorse.Properties.Resources.HorseString_2;//"C2M_CH_HORSE_XUNHUA_RONGHUI";
            // The only field entry, so this descriptor lists exactly one field.
            pfi = new CPBFieldInfo(1, "horse_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pfi);

            gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_HORSE_XUNHUA_RONGHUI);
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;

        }
        #region C2M_CH_HORSE_XUNHUA_RONGHUI的属性
        /// <summary>
        /// Like the other getters, it throws if horse_id is read before being set.
        /// </summary>
        public int horse_id
        {
            get { return _horse_id.Value; }
            set { _horse_id = value; }
        }
        #endregion
    }
    #endregion
    #region M2C_CH_HORSE_XUNHUA_RONGHUI
    /// <summary>
    /// Carries the same single horse_id field as C2M_CH_HORSE_XUNHUA_RONGHUI. It keeps its own
    /// cached descriptor, uses HorseString_3 for the message name and sets its own tpCreateMsg.
    /// </summary>
    public class M2C_CH_HORSE_XUNHUA_RONGHUI : IPBData
    {
        #region fields
        private static CPBMessageInfo gs_PBMsgInfo = null;
        private int? _horse_id = null;
        #endregion
        public M2C_CH_HORSE_XUNHUA_RONGHUI() { }
        /// <summary>
        /// The bFirstRun check keeps this descriptor apart from the one in
        /// C2M_CH_HORSE_XUNHUA_RONGHUI, since each class tests only its own static field.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo pfi;
            bool bFirstRun = gs_PBMsgInfo == null;
            if (!bFirstRun)
            {
                return gs_PBMsgInfo;
            }
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = PackHorse.Properties.Resources.HorseString_0;//"PackHorse";
            gs_PBMsgInfo.strMsgName = PackHorse.Properties.Resources.HorseString_3;//"M2C_CH_HORSE_XUNHUA_RONGHUI";
            pfi = new CPBFieldInfo(1, "horse_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pfi);

            gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_HORSE_XUNHUA_RONGHUI);
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;

        }
        #region M2C_CH_HORSE_XUNHUA_RONGHUI的属性
        public int horse_id
        {
            get { return _horse_id.Value; }
            set { _horse_id = value; }
        }
        #endregion
    }
    #endregion
    #region C2M_CH_HORSE_SCORETOP_EAT
    /// <summary>
    /// Holds two int fields: lanmei_num numbered 1 and jinhuagu_num numbered 2.
    /// </summary>
    public class C2M_CH_HORSE_SCORETOP_EAT : IPBData
    {
        #region fields
        private static CPBMessageInfo gs_PBMsgInfo = null;
        private int? _lanmei_num = null;
        private int? _jinhuagu_num = null;
        #endregion
        public C2M_CH_HORSE_SCORETOP_EAT() { }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo pfi;
            bool bFirstRun = gs_PBMsgInfo == null;
            if (!bFirstRun)
            {
                return gs_PBMsgInfo;
            }
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = PackHorse.Properties.Resources.HorseString_0;//"PackHorse";
            gs_PBMsgInfo.strMsgName = PackHorse.Properties.Resources.HorseString_4;//"C2M_CH_HORSE_SCORETOP_EAT";
            // Both entries are int with PBDT_INT32, numbered in the order the properties are
            // declared.
            pfi = new CPBFieldInfo(1, "lanmei_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pfi);

            pfi = new CPBFieldInfo(2, "jinhuagu_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pfi);

            gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_HORSE_SCORETOP_EAT);
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;

        }
        #region C2M_CH_HORSE_SCORETOP_EAT的属性
        /// <summary>
        /// Throws if read before a value has been assigned, even though 0 is a valid int.
        /// </summary>
        public int lanmei_num
        {
            get { return _lanmei_num.Value; }
            set { _lanmei_num = value; }
        }

        public int jinhuagu_num
        {
            get { return _jinhuagu_num.Value; }
            set { _jinhuagu_num = value; }
        }
        #endregion
    }
    #endregion
    #region M2C_CH_HORSE_SCORETOP_EAT
    /// <summary>
    /// Has the same two fields and numbers as C2M_CH_HORSE_SCORETOP_EAT, with its own cached
    /// descriptor and HorseString_5 as the message name resource.
    /// </summary>
    public class M2C_CH_HORSE_SCORETOP_EAT : IPBData
    {
        #region fields
        private static CPBMessageInfo gs_PBMsgInfo = null;
        private int? _lanmei_num = null;
        private int? _jinhuagu_num = null;
        #endregion
        public M2C_CH_HORSE_SCORETOP_EAT() { }
        /// <summary>
        /// Builds this descriptor only once per class. Later calls return the stored object without
        /// adding the field entries again.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo pfi;
            bool bFirstRun = gs_PBMsgInfo == null;
            if (!bFirstRun)
            {
                return gs_PBMsgInfo;
            }
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = PackHorse.Properties.Resources.HorseString_0;//"PackHorse";
            gs_PBMsgInfo.strMsgName = PackHorse.Properties.Resources.HorseString_5;//"M2C_CH_HORSE_SCORETOP_EAT";
            pfi = new CPBFieldInfo(1, "lanmei_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pfi);

            pfi = new CPBFieldInfo(2, "jinhuagu_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pfi);

            gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_HORSE_SCORETOP_EAT);
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;

        }
        #region M2C_CH_HORSE_SCORETOP_EAT的属性
        /// <summary>
        /// Throws InvalidOperationException when lanmei_num is read before it has been assigned.
        /// </summary>
        public int lanmei_num
        {
            get { return _lanmei_num.Value; }
            set { _lanmei_num = value; }
        }

        /// <summary>
        /// Throws when read before jinhuagu_num has been assigned, so both fields must be set
        /// before both can be read.
        /// </summary>
        public int jinhuagu_num
        {
            get { return _jinhuagu_num.Value; }
            set { _jinhuagu_num = value; }
        }
        #endregion
    }
    #endregion
}
