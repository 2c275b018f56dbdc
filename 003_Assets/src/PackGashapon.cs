/*
 * Defines two message classes for the package "PackGashapon". The first, gashapon_equip, holds six
 * int fields. The second, gashapon_info, holds a list of gashapon_equip entries, three ints and a
 * bool. Each class builds its static field descriptor on the first GetPBMsgInfo call and returns
 * the cached object afterwards. Because gashapon_info's descriptor embeds gashapon_equip's,
 * building it calls gashapon_equip.GetPBMsgInfo(), which fills that cache if it is still empty.
 * Every scalar is kept in a Nullable backing field whose getter throws InvalidOperationException
 * until set, while the list reference simply reads as null.
 */
using System;

using System.Collections.Generic;



using System.Collections.Generic;


using PBBase;

namespace PackGashapon
{
    /// <summary>
    /// Six int fields numbered 1 to 6 in declaration order, all registered as PBDT_INT32.
    /// </summary>
    public class gashapon_equip : IPBData    
    {
        /// <summary>
        /// Descriptor cache shared by all instances. It stays null until the first GetPBMsgInfo
        /// call.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;

        /// <summary>
        /// Each of the six Nullable ints starts null. Its property getter throws until the setter
        /// stores a value, and 0 counts as a value.
        /// </summary>
        private System.Nullable<System.Int32> _id = null;

        private System.Nullable<System.Int32> _equip_id = null;

        private System.Nullable<System.Int32> _totel_times = null;

        private System.Nullable<System.Int32> _once_num = null;

        private System.Nullable<System.Int32> _is_gold = null;

        private System.Nullable<System.Int32> _order_by = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public gashapon_equip()
        {

        }

        /// <summary>
        /// Runs the build block only while the cache is null. It sets the package and message
        /// names, adds six PBDT_INT32 entries numbered 1 through 6, closes the list, then records
        /// this Type in tpCreateMsg. It has no nested descriptors, so it calls no other
        /// GetPBMsgInfo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gashapon_equip.gs_PBMsgInfo == null)
            {
                CPBFieldInfo lo_fld_info = null;
                gashapon_equip.gs_PBMsgInfo = new CPBMessageInfo();

                gashapon_equip.gs_PBMsgInfo.strPkgName = "PackGashapon";
                gashapon_equip.gs_PBMsgInfo.strMsgName = "gashapon_equip";
                lo_fld_info = new CPBFieldInfo( 1, "id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gashapon_equip.gs_PBMsgInfo.AddFldInfo(lo_fld_info);
                lo_fld_info = new CPBFieldInfo( 2, "equip_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gashapon_equip.gs_PBMsgInfo.AddFldInfo(lo_fld_info);
                // The name string "totel_times" equals the property name below. Renaming one
                // without the other would make them differ.
                lo_fld_info = new CPBFieldInfo( 3, "totel_times", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gashapon_equip.gs_PBMsgInfo.AddFldInfo(lo_fld_info);
                lo_fld_info = new CPBFieldInfo( 4, "once_num", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gashapon_equip.gs_PBMsgInfo.AddFldInfo(lo_fld_info);
                // is_gold is registered and stored as an int, not a bool, unlike is_use_gold in
                // gashapon_info.
                lo_fld_info = new CPBFieldInfo( 5, "is_gold", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gashapon_equip.gs_PBMsgInfo.AddFldInfo(lo_fld_info);
                lo_fld_info = new CPBFieldInfo( 6, "order_by", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gashapon_equip.gs_PBMsgInfo.AddFldInfo(lo_fld_info);
                gashapon_equip.gs_PBMsgInfo.AddFldInfoFinished();

                gashapon_equip.gs_PBMsgInfo.tpCreateMsg = typeof(gashapon_equip);
            }

            return gashapon_equip.gs_PBMsgInfo;
        }
        /// <summary>
        /// The getter returns _id.Value. For example, after id = 5 it returns 5, but on a fresh
        /// instance it throws InvalidOperationException.
        /// </summary>
        public int id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (int) this._id.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._id = value;
            }
        }

        public int equip_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (int) this._equip_id.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._equip_id = value;
            }
        }

        public int totel_times
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (int) this._totel_times.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._totel_times = value;
            }
        }

        public int once_num
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (int) this._once_num.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._once_num = value;
            }
        }

        public int is_gold
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (int) this._is_gold.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._is_gold = value;
            }
        }

        public int order_by
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (int) this._order_by.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._order_by = value;
            }
        }

    }

    /// <summary>
    /// Five fields numbered 1 to 5: item_id, the equips list, equip_id, equip_num and the
    /// is_use_gold flag.
    /// </summary>
    public class gashapon_info : IPBData    
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        private System.Nullable<System.Int32> _item_id = null;

        /// <summary>
        /// Null until a list is assigned. The property returns this same List instance, so edits to
        /// it show through the message.
        /// </summary>
        private System.Collections.Generic.List<gashapon_equip> _equips = null;

        private System.Nullable<System.Int32> _equip_id = null;

        private System.Nullable<System.Int32> _equip_num = null;

        /// <summary>
        /// The bool is kept as Nullable so an unset flag differs from false. The is_use_gold getter
        /// throws while this is null.
        /// </summary>
        private System.Nullable<System.Boolean> _is_use_gold = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public gashapon_info()
        {

        }

        /// <summary>
        /// Same one-time build. Field 2 needs gashapon_equip's descriptor, so the first call here
        /// may also build and cache that one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gashapon_info.gs_PBMsgInfo == null)
            {
                CPBFieldInfo lo_fld_info = null;
                gashapon_info.gs_PBMsgInfo = new CPBMessageInfo();

                gashapon_info.gs_PBMsgInfo.strPkgName = "PackGashapon";
                gashapon_info.gs_PBMsgInfo.strMsgName = "gashapon_info";
                lo_fld_info = new CPBFieldInfo( 1, "item_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gashapon_info.gs_PBMsgInfo.AddFldInfo(lo_fld_info);
                // The only entry in this file that passes true for the third and fourth
                // constructor arguments. It pairs the List<gashapon_equip> type with PBDT_MESSAGE
                // and the element descriptor.
                lo_fld_info = new CPBFieldInfo( 2, "equips", true, true, gashapon_equip.GetPBMsgInfo(), typeof(System.Collections.Generic.List<gashapon_equip>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gashapon_info.gs_PBMsgInfo.AddFldInfo(lo_fld_info);
                lo_fld_info = new CPBFieldInfo( 3, "equip_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gashapon_info.gs_PBMsgInfo.AddFldInfo(lo_fld_info);
                lo_fld_info = new CPBFieldInfo( 4, "equip_num", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gashapon_info.gs_PBMsgInfo.AddFldInfo(lo_fld_info);
                // Field 5 pairs System.Boolean with PBDT_BOOL, matching the bool property.
                lo_fld_info = new CPBFieldInfo( 5, "is_use_gold", false, false, null, typeof(System.Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
                gashapon_info.gs_PBMsgInfo.AddFldInfo(lo_fld_info);
                // Called after all five entries, so any new field's AddFldInfo goes before this
                // line.
                gashapon_info.gs_PBMsgInfo.AddFldInfoFinished();

                // Records gashapon_info's Type only after the field list is closed.
                gashapon_info.gs_PBMsgInfo.tpCreateMsg = typeof(gashapon_info);
            }

            return gashapon_info.gs_PBMsgInfo;
        }
        public int item_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (int) this._item_id.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._item_id = value;
            }
        }

        /// <summary>
        /// Pass-through with no checks, so null or an empty list can be stored and read back as is.
        /// </summary>
        public System.Collections.Generic.List<gashapon_equip> equips
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return  this._equips;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._equips = value;
            }
        }

        public int equip_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (int) this._equip_id.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._equip_id = value;
            }
        }

        public int equip_num
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (int) this._equip_num.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._equip_num = value;
            }
        }

        /// <summary>
        /// Unwraps the Nullable bool: false after is_use_gold = false, true after true, and
        /// InvalidOperationException if never set.
        /// </summary>
        public bool is_use_gold
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (bool) this._is_use_gold.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._is_use_gold = value;
            }
        }

    }
}
