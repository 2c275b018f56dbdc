/*
 * Defines five message types that share one package name, and gives each a cached CPBMessageInfo
 * describing its fields by number, name, value type and type code. WorldCupFinalGuessInfo is the
 * shared record. B2C_WORLDCUP_FINAL_GUESS_LIST carries a list of these records and
 * B2C_WORLDCUP_FINAL_GUESS_BET carries one. Both register the record's descriptor as a nested one
 * by calling WorldCupFinalGuessInfo.GetPBMsgInfo while building their own.
 * C2B_WORLDCUP_FINAL_GUESS_BET carries four ints, and C2B_WORLDCUP_FINAL_GUESS_RESULT carries no
 * fields. Values live in nullable backing fields, so an unset number can be told apart from zero.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using PBBase;
using JLSGUbWRWlHBPFk832;
using mVjiDBJbRPt2wl7USA;

namespace PackWorldCup
{
    /// <summary>
    /// One record with seven ints and one string. The two B2C messages in this namespace embed it,
    /// either as a list element or as a single value.
    /// </summary>
    public class WorldCupFinalGuessInfo : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WorldCupFinalGuessInfo()
        {
            UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        /// <summary>
        /// Builds the descriptor on the first call and returns that same cached instance on every
        /// later call. The nested descriptors of the list and bet messages come from here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo tmpFieldInfo;

            // Only the first call runs this block; gs_PBMsgInfo is static, so all instances of the
            // class share one descriptor.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                // Every class in this file passes the same id for the package name, so all five
                // messages register under one package.
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(195268);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(197662);
                gs_PBMsgInfo.tpCreateMsg = typeof(WorldCupFinalGuessInfo);

                // Field 1 is the only field of this record whose second flag is false. It is also
                // the only int property here whose getter reads .Value rather than returning the
                // nullable.
                tmpFieldInfo = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17526), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFieldInfo);
                // Fields 2 to 8 are added in ascending number order. Each int field uses type code
                // 12 and no nested descriptor.
                tmpFieldInfo = new CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22198), false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFieldInfo);
                tmpFieldInfo = new CPBFieldInfo(3, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(197710), false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFieldInfo);
                tmpFieldInfo = new CPBFieldInfo(4, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(197736), false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFieldInfo);
                tmpFieldInfo = new CPBFieldInfo(5, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16654), false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFieldInfo);
                tmpFieldInfo = new CPBFieldInfo(6, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(197762), false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFieldInfo);
                // The one string field uses type code 20, where the int fields use 12.
                tmpFieldInfo = new CPBFieldInfo(7, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(197124), false, true, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFieldInfo);
                tmpFieldInfo = new CPBFieldInfo(8, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(196032), false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFieldInfo);

                // Called once, after the last AddFldInfo, so the descriptor is complete before it
                // is cached and returned.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        /// <summary>
        /// The getter reads _order_by.Value, so reading it before any value is set throws
        /// InvalidOperationException instead of returning 0.
        /// </summary>
        public int order_by
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return this._order_by.Value;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {this._order_by = value;}
        }
        /// <summary>
        /// Returns the nullable as is; null means the field was never set, which differs from a set
        /// value of 0.
        /// </summary>
        public int? unique_key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return this._unique_key;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {this._unique_key = value;}
        }
        public int? country_id1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return this._country_id1;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {this._country_id1 = value;}
        }
        public int? country_id2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return this._country_id2;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {this._country_id2 = value;}
        }
        public int? equip_num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return this._equip_num;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {this._equip_num = value;}
        }
        public int? bet_country_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return this._bet_country_id;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {this._bet_country_id = value;}
        }
        /// <summary>
        /// Reference type, so null here plays the same unset role as null in the int? fields.
        /// </summary>
        public string ratio
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._ratio;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {this._ratio = value;}
        }
        public int? country_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return this._country_id;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {this._country_id = value;}
        }

        /// <summary>
        /// Shared by all instances and filled only by GetPBMsgInfo.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;
        private int? _order_by;
        private int? _unique_key;
        private int? _country_id1;
        private int? _country_id2;
        private int? _equip_num;
        private int? _bet_country_id;
        private string _ratio;
        private int? _country_id;
    }

    /// <summary>
    /// Wraps a list of WorldCupFinalGuessInfo records in a single message field.
    /// </summary>
    public class B2C_WORLDCUP_FINAL_GUESS_LIST : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_WORLDCUP_FINAL_GUESS_LIST()
        {
            UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo tmpFieldInfo;

            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(195268);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(197794);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_WORLDCUP_FINAL_GUESS_LIST);

                // Field 1 is the only field in the file with true for the first flag. It uses type
                // code 21 and embeds the record's descriptor, so that descriptor is built first if
                // it does not yet exist.
                tmpFieldInfo = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(77930), true, true, WorldCupFinalGuessInfo.GetPBMsgInfo(), typeof(List<WorldCupFinalGuessInfo>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Returns the stored list reference itself; the getter neither copies it nor creates an
        /// empty list when none was set.
        /// </summary>
        public List<WorldCupFinalGuessInfo> arr_data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._arr_data; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._arr_data = value; }
        }

        private static CPBMessageInfo gs_PBMsgInfo = null;
        private List<WorldCupFinalGuessInfo> _arr_data;
    }

    /// <summary>
    /// Four ints that all reuse the field-name ids of WorldCupFinalGuessInfo, but under different
    /// numbers. For example, the name id 22198 is field 2 in the record but field 1 here, and 17526
    /// is field 1 there but field 4 here.
    /// </summary>
    public class C2B_WORLDCUP_FINAL_GUESS_BET : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_WORLDCUP_FINAL_GUESS_BET()
        {
            UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo tmpFieldInfo;

            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(195268);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(197856);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_WORLDCUP_FINAL_GUESS_BET);

                // Every field here passes false for the second flag, and every property getter
                // below reads .Value. These two choices line up for all four fields.
                tmpFieldInfo = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22198), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFieldInfo);
                tmpFieldInfo = new CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(196032), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFieldInfo);
                tmpFieldInfo = new CPBFieldInfo(3, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16654), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFieldInfo);
                tmpFieldInfo = new CPBFieldInfo(4, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17526), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Exposes int rather than int?, so reading an unset field throws
        /// InvalidOperationException; setting it from an int stores a non-null value.
        /// </summary>
        public int unique_key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return this._unique_key.Value;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {this._unique_key = value;}
        }
        public int country_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return this._country_id.Value;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {this._country_id = value;}
        }
        public int equip_num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return this._equip_num.Value;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {this._equip_num = value;}
        }
        public int order_by
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return this._order_by.Value;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {this._order_by = value;}
        }

        private static CPBMessageInfo gs_PBMsgInfo = null;
        private int? _unique_key;
        private int? _country_id;
        private int? _equip_num;
        private int? _order_by;
    }
    
    /// <summary>
    /// Returns a single WorldCupFinalGuessInfo record rather than a list.
    /// </summary>
    public class B2C_WORLDCUP_FINAL_GUESS_BET : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_WORLDCUP_FINAL_GUESS_BET()
        {
            UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo tmpFieldInfo;

            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(195268);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(197916);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_WORLDCUP_FINAL_GUESS_BET);

                // Uses type code 21 and embeds the record descriptor, like the list message. Here
                // the value type is the record itself instead of a List, and the first flag is
                // false.
                tmpFieldInfo = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17304), false, false, WorldCupFinalGuessInfo.GetPBMsgInfo(), typeof(WorldCupFinalGuessInfo), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        public WorldCupFinalGuessInfo data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return this._data;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {this._data = value;}
        }

        private static CPBMessageInfo gs_PBMsgInfo = null;
        private WorldCupFinalGuessInfo _data;
    }
    
    /// <summary>
    /// Has a descriptor with a package and message name but no fields, so the descriptor holds no
    /// field entries.
    /// </summary>
    public class C2B_WORLDCUP_FINAL_GUESS_RESULT : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_WORLDCUP_FINAL_GUESS_RESULT()
        {
            UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(195268);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(197976);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_WORLDCUP_FINAL_GUESS_RESULT);

                // AddFldInfoFinished is still called even though no field was added, the same
                // finishing step every other descriptor in the file takes.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        private static CPBMessageInfo gs_PBMsgInfo = null;
    }
}
