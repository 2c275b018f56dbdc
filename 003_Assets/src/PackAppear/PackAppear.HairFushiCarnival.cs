/*
 * Declares five PBAppear message classes, grouped in pairs whose names differ only in the C2M or
 * M2C prefix, plus C2M_APPERA_SUIT_FETCH. Each class implements IPBData and keeps one static
 * CPBMessageInfo. The first GetPBMsgInfo call builds it by adding each field entry in property
 * order and then calling AddFldInfoFinished. Values live in nullable backing fields. Properties
 * typed int unwrap with .Value and throw when unset, while properties typed int? pass null
 * through. M2C_APPEAR_SWITCH_HAIR_AND_FUSHI also nests a list of ShizhaungAppear, whose own
 * descriptor is fetched while its descriptor is built.
 */
namespace PackAppear
{
    /// <summary>
    /// Holds equip_id plus three optional int values. Its four descriptor entries are numbered 1 to
    /// 4 in the same order as the properties below.
    /// </summary>
    public class C2M_APPEAR_SWITCH_HAIR_AND_FUSHI : global::PBBase.IPBData
    {
        /// <summary>
        /// Shared by every instance of this class. It stays null until the first GetPBMsgInfo call
        /// fills it.
        /// </summary>
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Nullable storage lets an unset value be told apart from 0. Only equip_id's getter
        /// unwraps it, so only that property fails when unset.
        /// </summary>
        private int? _equip_id;
        private int? _hair_color;
        private int? _hairstyle;
        private int? _cloth_color;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2M_APPEAR_SWITCH_HAIR_AND_FUSHI()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The first call fills the descriptor. Later calls skip this block and return the
            // cached object, so changes to the field list take effect only through this block.
            if ((gs_PBMsgInfo == null))
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PBAppear";
                gs_PBMsgInfo.strMsgName = "C2M_APPEAR_SWITCH_HAIR_AND_FUSHI";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_APPEAR_SWITCH_HAIR_AND_FUSHI);
                // Each entry pairs a number with the property name and its type. equip_id passes
                // false as the fourth argument, while the three int? properties pass true, the
                // same split as their getters returning int versus int?.
                global::PBBase.CPBFieldInfo[] infoArray1 = new global::PBBase.CPBFieldInfo[] { new global::PBBase.CPBFieldInfo(1, "equip_id", false, false, null, typeof(int), 12, false, false), new global::PBBase.CPBFieldInfo(2, "hair_color", false, true, null, typeof(int), 12, false, false), new global::PBBase.CPBFieldInfo(3, "hairstyle", false, true, null, typeof(int), 12, false, false), new global::PBBase.CPBFieldInfo(4, "cloth_color", false, true, null, typeof(int), 12, false, false) };
                // Adds entries in array order, 1 to 4, before AddFldInfoFinished closes the list.
                for (int num1 = 0; num1 < infoArray1.Length; num1++)
                {
                    gs_PBMsgInfo.AddFldInfo(infoArray1[num1]);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }


        public int equip_id
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reading equip_id before any assignment throws InvalidOperationException, because
                // the backing field is still null.
                return this._equip_id.Value;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Wrapping the value makes a later read see HasValue. Assigning 0 still counts as
                // set.
                this._equip_id = new int?(value);
            }
        }

        public int? hair_color
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Returns null when hair_color was never set, so callers check HasValue before
                // using the number.
                return this._hair_color;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Assigning null returns hair_color to the unset state.
                this._hair_color = value;
            }
        }

        public int? hairstyle
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._hairstyle;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._hairstyle = value;
            }
        }

        public int? cloth_color
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._cloth_color;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._cloth_color = value;
            }
        }

    }

    /// <summary>
    /// Carries the same four values as C2M_APPEAR_SWITCH_HAIR_AND_FUSHI plus a fifth field, a list
    /// of ShizhaungAppear entries.
    /// </summary>
    public class M2C_APPEAR_SWITCH_HAIR_AND_FUSHI : global::PBBase.IPBData
    {
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        private int? _equip_id;
        private int? _hair_color;
        private int? _hairstyle;
        private int? _cloth_color;
        /// <summary>
        /// Stays null until assigned, since nothing here creates an empty list.
        /// </summary>
        private global::System.Collections.Generic.List<ShizhaungAppear> _yf_appear_list;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_APPEAR_SWITCH_HAIR_AND_FUSHI()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if ((gs_PBMsgInfo == null))
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PBAppear";
                gs_PBMsgInfo.strMsgName = "M2C_APPEAR_SWITCH_HAIR_AND_FUSHI";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_APPEAR_SWITCH_HAIR_AND_FUSHI);
                // Same four entries as the C2M class, built one by one instead of from an array.
                // The AddFldInfo calls below keep them in order 1 to 4.
                global::PBBase.CPBFieldInfo info1 = new global::PBBase.CPBFieldInfo(1, "equip_id", false, false, null, typeof(int), 12, false, false);
                global::PBBase.CPBFieldInfo info2 = new global::PBBase.CPBFieldInfo(2, "hair_color", false, true, null, typeof(int), 12, false, false);
                global::PBBase.CPBFieldInfo info3 = new global::PBBase.CPBFieldInfo(3, "hairstyle", false, true, null, typeof(int), 12, false, false);
                global::PBBase.CPBFieldInfo info4 = new global::PBBase.CPBFieldInfo(4, "cloth_color", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(info1);
                gs_PBMsgInfo.AddFldInfo(info2);
                gs_PBMsgInfo.AddFldInfo(info3);
                gs_PBMsgInfo.AddFldInfo(info4);
                // The list entry passes true as the third argument, where every int entry passes
                // false. It also passes ShizhaungAppear's own descriptor, uses the generic List
                // type and uses 21 where the int entries use 12. Calling
                // ShizhaungAppear.GetPBMsgInfo here builds that descriptor first if it is not yet
                // cached.
                global::PBBase.CPBFieldInfo info5 = new global::PBBase.CPBFieldInfo(5, "yf_appear_list", true, true, ShizhaungAppear.GetPBMsgInfo(), typeof(global::System.Collections.Generic.List<ShizhaungAppear>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(info5);
                // Runs only after all five entries, the list included, have been added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }


        public int equip_id
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._equip_id.Value;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._equip_id = new int?(value);
            }
        }

        public int? hair_color
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._hair_color;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._hair_color = value;
            }
        }

        public int? hairstyle
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._hairstyle;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._hairstyle = value;
            }
        }

        public int? cloth_color
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._cloth_color;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._cloth_color = value;
            }
        }

        public global::System.Collections.Generic.List<ShizhaungAppear> yf_appear_list
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Returns the stored list object itself, so edits made through it change this
                // message. The result is null if the list was never assigned.
                return this._yf_appear_list;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._yf_appear_list = value;
            }
        }

    }

    /// <summary>
    /// Holds only equip_id, so its descriptor has a single entry.
    /// </summary>
    public class C2M_APPEAR_CARNIVAL : global::PBBase.IPBData
    {
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        private int? _equip_id;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2M_APPEAR_CARNIVAL()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if ((gs_PBMsgInfo == null))
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PBAppear";
                gs_PBMsgInfo.strMsgName = "C2M_APPEAR_CARNIVAL";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_APPEAR_CARNIVAL);
                // The loop below runs once, adding the single equip_id entry numbered 1.
                global::PBBase.CPBFieldInfo[] infoArray1 = new global::PBBase.CPBFieldInfo[] { new global::PBBase.CPBFieldInfo(1, "equip_id", false, false, null, typeof(int), 12, false, false) };
                for (int num1 = 0; num1 < infoArray1.Length; num1++)
                {
                    gs_PBMsgInfo.AddFldInfo(infoArray1[num1]);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }


        public int equip_id
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException when equip_id was never set.
                return this._equip_id.Value;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._equip_id = new int?(value);
            }
        }

    }

    /// <summary>
    /// Holds equip_id and ch_equip_id, both exposed as plain int.
    /// </summary>
    public class M2C_APPEAR_CARNIVAL : global::PBBase.IPBData
    {
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        private int? _equip_id;
        private int? _ch_equip_id;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_APPEAR_CARNIVAL()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if ((gs_PBMsgInfo == null))
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PBAppear";
                gs_PBMsgInfo.strMsgName = "M2C_APPEAR_CARNIVAL";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_APPEAR_CARNIVAL);
                // Both entries pass false as the fourth argument, matching both getters unwrapping
                // with .Value.
                global::PBBase.CPBFieldInfo[] infoArray1 = new global::PBBase.CPBFieldInfo[] { new global::PBBase.CPBFieldInfo(1, "equip_id", false, false, null, typeof(int), 12, false, false), new global::PBBase.CPBFieldInfo(2, "ch_equip_id", false, false, null, typeof(int), 12, false, false) };
                for (int num1 = 0; num1 < infoArray1.Length; num1++)
                {
                    gs_PBMsgInfo.AddFldInfo(infoArray1[num1]);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }


        public int equip_id
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._equip_id.Value;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._equip_id = new int?(value);
            }
        }

        public int ch_equip_id
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // As with equip_id, reading ch_equip_id before setting it throws, so code that
                // reads both needs both assigned.
                return this._ch_equip_id.Value;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._ch_equip_id = new int?(value);
            }
        }

    }

    /// <summary>
    /// Holds suit_id and reach_num, both plain int properties backed by nullable fields.
    /// </summary>
    public class C2M_APPERA_SUIT_FETCH : global::PBBase.IPBData
    {
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        private int? _suit_id;
        private int? _reach_num;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2M_APPERA_SUIT_FETCH()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if ((gs_PBMsgInfo == null))
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PBAppear";
                gs_PBMsgInfo.strMsgName = "C2M_APPERA_SUIT_FETCH";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_APPERA_SUIT_FETCH);
                // Entries are built as locals and then gathered into an array, so the loop adds
                // suit_id before reach_num, numbered 1 and 2.
                global::PBBase.CPBFieldInfo info1 = new global::PBBase.CPBFieldInfo(1, "suit_id", false, false, null, typeof(int), 12, false, false);
                global::PBBase.CPBFieldInfo info2 = new global::PBBase.CPBFieldInfo(2, "reach_num", false, false, null, typeof(int), 12, false, false);
                global::PBBase.CPBFieldInfo[] infoArray1 = new global::PBBase.CPBFieldInfo[] { info1, info2 };
                for (int num1 = 0; num1 < infoArray1.Length; num1++)
                {
                    gs_PBMsgInfo.AddFldInfo(infoArray1[num1]);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }


        public int suit_id
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if suit_id was never assigned.
                return this._suit_id.Value;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._suit_id = new int?(value);
            }
        }

        public int reach_num
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if reach_num was never assigned. Assigning 0
                // counts as set.
                return this._reach_num.Value;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._reach_num = new int?(value);
            }
        }
    }
}
