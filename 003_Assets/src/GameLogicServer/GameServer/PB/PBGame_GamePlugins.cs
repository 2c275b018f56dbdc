/*
 * Declares message data classes that each describe their own field layout to the PBBase
 * serialization layer through a static GetPBMsgInfo method. On the first call, each class builds a
 * CPBMessageInfo and caches it in a static field. Later calls return that same instance. The
 * descriptor holds a package name, a message name, the concrete type to create, and one
 * CPBFieldInfo per property, added in order before AddFldInfoFinished is called. Properties are
 * plain get/set wrappers. Value-type properties are stored in nullable fields, so reading one that
 * was never assigned throws InvalidOperationException instead of returning zero.
 */
using System.Text;
using PBBase;
using System.Runtime.CompilerServices;
namespace PackHorse
{
    /// <summary>
    /// Carries a single nested ChHorseSimple value. It is the only class here whose field refers to
    /// another message descriptor.
    /// </summary>
    public class M2C_CH_HORSE_SIMPLE_INFO : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_CH_HORSE_SIMPLE_INFO()
        {
            
        }
        
        /// <summary>
        /// Stays null until the first GetPBMsgInfo call. After that it holds the one descriptor
        /// shared by every instance of this class.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call builds the descriptor. Every later call skips this block and
            // returns the cached object, so edits inside it take effect only on that first build.
            bool flag = gs_PBMsgInfo == null;
            if (flag)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                // Every class in this file passes key 110652 for the package name, so they all
                // share one package string. Each class passes its own key for the message name.
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(110652);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(111546);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_HORSE_SIMPLE_INFO);
                // Passing ChHorseSimple.GetPBMsgInfo() here means that building this descriptor
                // also builds the ChHorseSimple descriptor (or fetches its cached copy) first.
                // This nested field passes 21 together with typeof(ChHorseSimple), where the int
                // fields in this file pass 12 with typeof(int).
                CPBFieldInfo field_info = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(111184), false, false, ChHorseSimple.GetPBMsgInfo(), typeof(ChHorseSimple), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(field_info);
                // AddFldInfoFinished comes after the last AddFldInfo. Any new field must be added
                // before this call, not after it.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            
            CPBMessageInfo return_value = gs_PBMsgInfo;
            return return_value;
        }
        
        /// <summary>
        /// Unlike the int fields below, this reference field is not wrapped in a nullable. Reading
        /// ch_horse before it is set returns null rather than throwing.
        /// </summary>
        private ChHorseSimple _ch_horse;
        
        public ChHorseSimple ch_horse
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get{return _ch_horse;}
        [MethodImpl(MethodImplOptions.NoInlining)]
        set{_ch_horse = value;}
        }
    }
    
    /// <summary>
    /// Holds two int values, horse_id and eat_fruit_num. M2C_CH_HORSE_EAT below registers the same
    /// two name keys, in the same order and with the same arguments, so the two layouts match field
    /// for field.
    /// </summary>
    public class C2M_CH_HORSE_EAT : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_CH_HORSE_EAT()
        {
            
        }
        
        private static CPBMessageInfo gs_PBMsgInfo;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            bool flag = gs_PBMsgInfo == null;
            if (flag)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(110652);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(111598);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_HORSE_EAT);
                // The leading argument counts up in the order fields are added: 1 here, 2 for the
                // next field. Name key 100720 fills the horse_id slot in every two-field or
                // three-field class in this file.
                CPBFieldInfo field_info = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100720), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(field_info);
                field_info = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(110910), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(field_info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            
            CPBMessageInfo return_value = gs_PBMsgInfo;
            return return_value;
        }
        
        /// <summary>
        /// Because Nullable.Value throws when empty, new C2M_CH_HORSE_EAT().horse_id throws
        /// InvalidOperationException. After horse_id = 0, the same read returns 0.
        /// </summary>
        private int? _horse_id;
        
        public int horse_id
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get{return _horse_id.Value;}
        [MethodImpl(MethodImplOptions.NoInlining)]
        set{_horse_id = value;}
        }
        
        /// <summary>
        /// Follows the same rule: reading eat_fruit_num before it is assigned throws, and any
        /// assigned value, including zero, reads back unchanged.
        /// </summary>
        private int? _eat_fruit_num;
        
        public int eat_fruit_num
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get{return _eat_fruit_num.Value;}
        [MethodImpl(MethodImplOptions.NoInlining)]
        set{_eat_fruit_num = value;}
        }
    }
    
    /// <summary>
    /// Built exactly like C2M_CH_HORSE_EAT, differing only in its message-name key and its own type
    /// passed as tpCreateMsg.
    /// </summary>
    public class M2C_CH_HORSE_EAT : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_CH_HORSE_EAT()
        {
            
        }
        
        private static CPBMessageInfo gs_PBMsgInfo;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            bool flag = gs_PBMsgInfo == null;
            if (flag)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(110652);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(111634);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_HORSE_EAT);
                CPBFieldInfo field_info = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100720), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(field_info);
                field_info = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(110910), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(field_info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            
            CPBMessageInfo return_value = gs_PBMsgInfo;
            return return_value;
        }
        
        /// <summary>
        /// This backing field is separate from the one in C2M_CH_HORSE_EAT. Each class has its own
        /// fields and its own cached descriptor.
        /// </summary>
        private int? _horse_id;
        
        public int horse_id
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get{return _horse_id.Value;}
        [MethodImpl(MethodImplOptions.NoInlining)]
        set{_horse_id = value;}
        }
        
        private int? _eat_fruit_num;
        
        public int eat_fruit_num
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get{return _eat_fruit_num.Value;}
        [MethodImpl(MethodImplOptions.NoInlining)]
        set{_eat_fruit_num = value;}
        }
    }
    
    /// <summary>
    /// Has the same shape as the eat pair, but field 2 uses name key 111712 and backs evolve_num
    /// instead of eat_fruit_num.
    /// </summary>
    public class C2M_CH_HORSE_EVOLVE : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_CH_HORSE_EVOLVE()
        {
            
        }
        
        private static CPBMessageInfo gs_PBMsgInfo;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            bool flag = gs_PBMsgInfo == null;
            if (flag)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(110652);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(111670);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_HORSE_EVOLVE);
                CPBFieldInfo field_info = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100720), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(field_info);
                field_info = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(111712), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(field_info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            
            CPBMessageInfo return_value = gs_PBMsgInfo;
            return return_value;
        }
        
        private int? _horse_id;
        
        public int horse_id
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get{return _horse_id.Value;}
        [MethodImpl(MethodImplOptions.NoInlining)]
        set{_horse_id = value;}
        }
        
        /// <summary>
        /// Reading evolve_num before assignment throws, exactly as with horse_id.
        /// </summary>
        private int? _evolve_num;
        
        public int evolve_num
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get{return _evolve_num.Value;}
        [MethodImpl(MethodImplOptions.NoInlining)]
        set{_evolve_num = value;}
        }
    }
    
    /// <summary>
    /// Extends the C2M_CH_HORSE_EVOLVE layout with a third field. Fields 1 and 2 use the same keys
    /// and types, so the first two slots line up between the pair.
    /// </summary>
    public class M2C_CH_HORSE_EVOLVE : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_CH_HORSE_EVOLVE()
        {
            
        }
        
        private static CPBMessageInfo gs_PBMsgInfo;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            bool flag = gs_PBMsgInfo == null;
            if (flag)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(110652);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(111736);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_HORSE_EVOLVE);
                CPBFieldInfo field_info = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100720), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(field_info);
                field_info = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(111712), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(field_info);
                // This is the only byte field in the file. It pairs typeof(byte) with 14 and takes
                // position 3, after the two int fields.
                field_info = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(111778), false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(field_info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            
            CPBMessageInfo return_value = gs_PBMsgInfo;
            return return_value;
        }
        
        private int? _horse_id;
        
        public int horse_id
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get{return _horse_id.Value;}
        [MethodImpl(MethodImplOptions.NoInlining)]
        set{_horse_id = value;}
        }
        
        private int? _evolve_num;
        
        public int evolve_num
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get{return _evolve_num.Value;}
        [MethodImpl(MethodImplOptions.NoInlining)]
        set{_evolve_num = value;}
        }
        
        /// <summary>
        /// Stored as a nullable byte, so reading is_evolve_sucess before it is assigned throws
        /// InvalidOperationException, just as the int properties do.
        /// </summary>
        private byte? _is_evolve_sucess;
        
        public byte is_evolve_sucess
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get{return _is_evolve_sucess.Value;}
        [MethodImpl(MethodImplOptions.NoInlining)]
        set{_is_evolve_sucess = value;}
        }
    }
    
    /// <summary>
    /// Has a single int field under name key 111870. Unlike the other request classes here, it has
    /// no horse_id slot.
    /// </summary>
    public class C2M_CH_HORSE_SPPED_UPGRADE : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_CH_HORSE_SPPED_UPGRADE()
        {
            
        }
        
        private static CPBMessageInfo gs_PBMsgInfo;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            bool flag = gs_PBMsgInfo == null;
            if (flag)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(110652);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(111814);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_HORSE_SPPED_UPGRADE);
                // Being the only field, it takes position 1, and AddFldInfoFinished follows
                // immediately.
                CPBFieldInfo field_info = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(111870), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(field_info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            
            CPBMessageInfo return_value = gs_PBMsgInfo;
            return return_value;
        }
        
        /// <summary>
        /// Reading eat_equip_num before it is assigned throws InvalidOperationException. Once
        /// assigned, it returns the stored value.
        /// </summary>
        private int? _eat_equip_num;
        
        public int eat_equip_num
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get{return _eat_equip_num.Value;}
        [MethodImpl(MethodImplOptions.NoInlining)]
        set{_eat_equip_num = value;}
        }
    }
}
