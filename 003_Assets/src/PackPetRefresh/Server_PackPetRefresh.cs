/*
 * Declares message classes for the GameMessage package. Client-to-server requests are paired with
 * server-to-client replies for pet refresh results, the jitan refresh info, jitan exchange and
 * jitan refresh. Each class implements PBBase.IPBData and keeps one static CPBMessageInfo that
 * GetPBMsgInfo builds on its first call: it sets the package name, message name and creatable
 * type, adds one CPBFieldInfo per field with its number, name and CLR type, and then calls
 * AddFldInfoFinished. Descriptors that embed other messages call those types' GetPBMsgInfo while
 * building, so the nested descriptors are built first. Scalar values live in nullable backing
 * fields, so reading a scalar before it is set throws, while list and message fields return null
 * until assigned.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackPetRefresh
{
    //战宠神炉灵核刷新情况返回
    public class M2C_CH_PET_REFRESH_PET : PBBase.IPBData 
    {
        //消息的描述器，用于寻址
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        //构造函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_CH_PET_REFRESH_PET()
        {
        }
        //返回消息描述器
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Builds the descriptor only while the static cache is null. Every later call skips
            // this block and returns the same instance, so the field list is registered once
            // rather than on every call.
            if (M2C_CH_PET_REFRESH_PET.gs_PBMsgInfo == null)
            {
                M2C_CH_PET_REFRESH_PET.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "GameMessage";
                gs_PBMsgInfo.strMsgName = "M2C_CH_PET_REFRESH_PET";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_REFRESH_PET);
                PBBase.CPBFieldInfo fieldInfo;
                // Field 1 is a single byte and passes false for the two flags after the name,
                // whereas the list-typed fields below pass true for both.
                fieldInfo = new PBBase.CPBFieldInfo(1, "egg_type", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // PetData.GetPBMsgInfo() runs before this descriptor is finished, so PetData's own
                // descriptor is built and cached first and that instance is what field 2 refers
                // to. HitLog on field 3 works the same way.
                fieldInfo = new PBBase.CPBFieldInfo(2, "arr_pet", true, true, PetData.GetPBMsgInfo(), typeof(List<PetData>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(3, "arr_hit_log", true, true, HitLog.GetPBMsgInfo(), typeof(List<HitLog>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // auto_xianji_types is a list of plain ints, so it has no nested descriptor and
                // passes null in that slot.
                fieldInfo = new PBBase.CPBFieldInfo(4, "auto_xianji_types", true, true, null, typeof(List<int>), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // Called once, after the last AddFldInfo. Before it, the fields are added in
                // ascending field-number order from 1 to 4.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            PBBase.CPBMessageInfo result = M2C_CH_PET_REFRESH_PET.gs_PBMsgInfo;
            return result;
        }

        #region Getter / Setter

        /// <summary>
        /// The backing field is nullable so that an unset value can be told apart from a stored 0,
        /// while the public property exposes a plain byte.
        /// </summary>
        private byte? _egg_type;
        public byte egg_type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reading .Value on an empty nullable throws InvalidOperationException, so
                // egg_type must be assigned before it is read.
                return this._egg_type.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Any byte, including 0, marks the field as set. This property offers no way to
                // clear it back to null.
                this._egg_type = new byte?(value);
            }
        }


        /// <summary>
        /// This reference-typed field has no nullable wrapper: it stays null until assigned, and
        /// the getter then returns null rather than an empty list.
        /// </summary>
        private List<PetData> _arr_pet;
        public List<PetData> arr_pet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._arr_pet;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Stores the caller's list reference as is, so later changes made to that same
                // list are visible through arr_pet.
                this._arr_pet = value;
            }
        }


        private List<HitLog> _arr_hit_log;
        public List<HitLog> arr_hit_log
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._arr_hit_log;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._arr_hit_log = value;
            }
        }


        private List<int> _auto_xianji_types;
        public List<int> auto_xianji_types
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._auto_xianji_types;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._auto_xianji_types = value;
            }
        }


        #endregion
    }

    //探灵｜获取仙玉池,缘五池刷新时间
    public class C2M_CH_PET_GET_JITAN_REFRESH_INFO : PBBase.IPBData 
    {
        //消息的描述器，用于寻址
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        //构造函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_CH_PET_GET_JITAN_REFRESH_INFO()
        {
        }
        //返回消息描述器
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The request carries no fields, so its descriptor holds only the package name,
            // message name and type before being finished.
            if (C2M_CH_PET_GET_JITAN_REFRESH_INFO.gs_PBMsgInfo == null)
            {
                C2M_CH_PET_GET_JITAN_REFRESH_INFO.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "GameMessage";
                gs_PBMsgInfo.strMsgName = "C2M_CH_PET_GET_JITAN_REFRESH_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_PET_GET_JITAN_REFRESH_INFO);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            PBBase.CPBMessageInfo result = C2M_CH_PET_GET_JITAN_REFRESH_INFO.gs_PBMsgInfo;
            return result;
        }
    }

    //探灵｜获取仙玉池,缘五池刷新时间
    public class M2C_CH_PET_GET_JITAN_REFRESH_INFO : PBBase.IPBData 
    {
        //消息的描述器，用于寻址
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        //构造函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_CH_PET_GET_JITAN_REFRESH_INFO()
        {
        }
        //返回消息描述器
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Uses the same lazy build as the other classes. The unqualified gs_PBMsgInfo below is
            // the same static field as the qualified one tested here.
            if (M2C_CH_PET_GET_JITAN_REFRESH_INFO.gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "GameMessage";
                gs_PBMsgInfo.strMsgName = "M2C_CH_PET_GET_JITAN_REFRESH_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_GET_JITAN_REFRESH_INFO);
                PBBase.CPBFieldInfo fieldInfo;
                // Field 1 is a single embedded JitanRefreshLog, not a list: both flags are false,
                // but a nested descriptor is still supplied. JitanRefreshLog.GetPBMsgInfo() builds
                // that descriptor first if it is not already cached.
                fieldInfo = new PBBase.CPBFieldInfo(1, "jitan_refresh_log", false, false, JitanRefreshLog.GetPBMsgInfo(), typeof(JitanRefreshLog), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // is_refresh is registered under number 3; this message registers numbers 1 and 3
                // and uses no field number 2.
                fieldInfo = new PBBase.CPBFieldInfo(3, "is_refresh", false, false, null, typeof(bool), 17, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            // Returns the cached field directly instead of through a local result variable, with
            // the same effect as the other classes.
            return M2C_CH_PET_GET_JITAN_REFRESH_INFO.gs_PBMsgInfo;
        }

        #region Getter / Setter

        private JitanRefreshLog _jitan_refresh_log;
        public JitanRefreshLog jitan_refresh_log
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._jitan_refresh_log;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._jitan_refresh_log = value;
            }
        }


        private bool? _is_refresh;
        /// <summary>
        /// As with egg_type, the getter throws if is_refresh was never set, so a false read here
        /// means false was stored.
        /// </summary>
        public bool is_refresh
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._is_refresh.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._is_refresh = new bool?(value);
            }
        }


        #endregion
    }

    //探灵兑换
    public class C2M_CH_PET_JITAN_EXCHANGE : PBBase.IPBData 
    {
        //消息的描述器，用于寻址
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        //构造函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_CH_PET_JITAN_EXCHANGE()
        {
        }
        //返回消息描述器
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (C2M_CH_PET_JITAN_EXCHANGE.gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "GameMessage";
                gs_PBMsgInfo.strMsgName = "C2M_CH_PET_JITAN_EXCHANGE";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_PET_JITAN_EXCHANGE);
                PBBase.CPBFieldInfo fieldInfo;
                // res_id and order_by are both int fields, numbered 1 and 2 and registered in that
                // order.
                fieldInfo = new PBBase.CPBFieldInfo(1, "res_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(2, "order_by", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            PBBase.CPBMessageInfo result = C2M_CH_PET_JITAN_EXCHANGE.gs_PBMsgInfo;
            return result;
        }

        #region Getter / Setter

        /// <summary>
        /// Both request fields use nullable ints, so 0 is a valid stored value, and reading res_id
        /// or order_by before assigning it throws.
        /// </summary>
        private int? _res_id;
        public int res_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._res_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._res_id = new int?(value);
            }
        }


        private int? _order_by;
        public int order_by
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._order_by.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._order_by = new int?(value);
            }
        }


        #endregion
    }

    //探灵兑换
    public class M2C_CH_PET_JITAN_EXCHANGE : PBBase.IPBData 
    {
        //消息的描述器，用于寻址
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        //构造函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_CH_PET_JITAN_EXCHANGE()
        {
        }
        //返回消息描述器
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (M2C_CH_PET_JITAN_EXCHANGE.gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "GameMessage";
                gs_PBMsgInfo.strMsgName = "M2C_CH_PET_JITAN_EXCHANGE";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_JITAN_EXCHANGE);
                PBBase.CPBFieldInfo fieldInfo;
                // The reply numbers its fields 1 to 3. order_by is field 2 in the request but
                // field 3 here, so the same name does not share a field number across the pair.
                fieldInfo = new PBBase.CPBFieldInfo(1, "id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(2, "is_exchange", false, false, null, typeof(bool), 17, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(3, "order_by", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            PBBase.CPBMessageInfo result = M2C_CH_PET_JITAN_EXCHANGE.gs_PBMsgInfo;
            return result;
        }

        #region Getter / Setter

        /// <summary>
        /// id is a separate field from the request's res_id, and nothing in this class copies one
        /// into the other.
        /// </summary>
        private int? _id;
        public int id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._id = new int?(value);
            }
        }


        /// <summary>
        /// is_exchange follows the same nullable pattern: a stored false reads back as false, and
        /// an unset value throws on read.
        /// </summary>
        private bool? _is_exchange;
        public bool is_exchange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._is_exchange.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._is_exchange = new bool?(value);
            }
        }


        private int? _order_by;
        public int order_by
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._order_by.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._order_by = new int?(value);
            }
        }


        #endregion
    }

    //探灵请求刷新
    public class C2M_CH_PET_JITAN_REFRESH : PBBase.IPBData 
    {
        //消息的描述器，用于寻址
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        //构造函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_CH_PET_JITAN_REFRESH()
        {
        }
        //返回消息描述器
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // This is an empty request: the descriptor only names the message and its type, and
            // GetPBMsgInfo caches it like the others.
            if (C2M_CH_PET_JITAN_REFRESH.gs_PBMsgInfo == null)
            {
                C2M_CH_PET_JITAN_REFRESH.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "GameMessage";
                gs_PBMsgInfo.strMsgName = "C2M_CH_PET_JITAN_REFRESH";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_PET_JITAN_REFRESH);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            PBBase.CPBMessageInfo result = C2M_CH_PET_JITAN_REFRESH.gs_PBMsgInfo;
            return result;
        }
    }

    //探灵请求刷新记录
    public class M2C_CH_PET_JITAN_REFRESH : PBBase.IPBData 
    {
        //消息的描述器，用于寻址
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        //构造函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_CH_PET_JITAN_REFRESH()
        {
        }
        //返回消息描述器
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (M2C_CH_PET_JITAN_REFRESH.gs_PBMsgInfo == null)
            {
                M2C_CH_PET_JITAN_REFRESH.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "GameMessage";
                gs_PBMsgInfo.strMsgName = "M2C_CH_PET_JITAN_REFRESH";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_JITAN_REFRESH);
                // Like its request, the reply registers no fields before finishing, so an instance
                // carries nothing beyond its message type.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            PBBase.CPBMessageInfo result = M2C_CH_PET_JITAN_REFRESH.gs_PBMsgInfo;
            return result;
        }
    }
}
