/*
 * Declares a message with six fields: four ints held in nullable backing fields, and two nested
 * message fields, update_zhenfa of type Zhenfa and eated_effect of type PackChEquip.Effects.
 * GetPBMsgInfo builds the static descriptor on its first call. For the two nested fields it calls
 * Zhenfa.GetPBMsgInfo and PackChEquip.Effects.GetPBMsgInfo, so those descriptors are obtained
 * before this one is finished. Reading an int property that was never set throws, while reading an
 * unset nested property just returns null.
 */
using PBBase;

namespace PackSpirit
{
    #region Messages
    
    public class M2C_SPIRIT_EAT : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _zhenfa_id;
        private int? _equip_id;
        private int? _sort_id;
        /// <summary>
        /// Reference-typed, so update_zhenfa returns null until it is assigned rather than throwing
        /// like the int properties do.
        /// </summary>
        private Zhenfa _update_zhenfa;
        private PackChEquip.Effects _eated_effect;
        private int? _c_effect_id;
        
        #region Constructors and Destructors
        
        public M2C_SPIRIT_EAT()
        {
        }
        #endregion
        #region Properties
        
        public int zhenfa_id
        {
            get
            {
                return this._zhenfa_id.Value; 
            }
            
            set
            { 
                this._zhenfa_id = value; 
            }
        }
        
        public int equip_id
        {
            get
            {
                return this._equip_id.Value; 
            }
            
            set
            { 
                this._equip_id = value; 
            }
        }
        
        public int sort_id
        {
            get
            {
                return this._sort_id.Value; 
            }
            
            set
            { 
                this._sort_id = value; 
            }
        }
        
        public Zhenfa update_zhenfa
        {
            get
            {
                return this._update_zhenfa; 
            }
            
            set
            { 
                this._update_zhenfa = value; 
            }
        }
        
        public PackChEquip.Effects eated_effect
        {
            get
            {
                return this._eated_effect; 
            }
            
            set
            { 
                this._eated_effect = value; 
            }
        }
        
        public int c_effect_id
        {
            get
            {
                // Throws InvalidOperationException when _c_effect_id was never set, as do the
                // other int getters in this class.
                return this._c_effect_id.Value; 
            }
            
            set
            { 
                this._c_effect_id = value; 
            }
        }
        #endregion
        #region Methods
        
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "Pack_spirit";
                gs_PBMsgInfo.strMsgName = "M2C_SPIRIT_EAT";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SPIRIT_EAT);
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "zhenfa_id", false, false, null, typeof(int),
                        12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "equip_id", false, false, null, typeof(int),
                        12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, "sort_id", false, false, null, typeof(int),
                        12, false, false));
                // Unlike the int entries, which pass null, the nested entries pass the child
                // type's own descriptor. Building this descriptor therefore also triggers the
                // first build of the Zhenfa and PackChEquip.Effects descriptors, if that has not
                // already happened.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(4, "update_zhenfa", false, false, Zhenfa.GetPBMsgInfo(), typeof(Zhenfa),
                        21, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(5, "eated_effect", false, false, PackChEquip.Effects.GetPBMsgInfo(), typeof(PackChEquip.Effects),
                        21, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(6, "c_effect_id", false, false, null, typeof(int),
                        12, false, false));
                // Closes the descriptor only after all six entries have been added, numbered 1 to
                // 6 in the order they appear.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        #endregion
    }
    #endregion
}
