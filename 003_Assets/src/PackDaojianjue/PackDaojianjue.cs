/*
 * Declares five message classes in the PackDaojianjue namespace: two with no fields, a week-info
 * reply with an int and a list of ints, and a fetch-week-reward request and reply, each with an
 * int id. Each class implements IPBData and has a static GetPBMsgInfo. On its first call,
 * GetPBMsgInfo builds a CPBMessageInfo with the package name, message name and type to create. It
 * then adds each field by number and type, calls AddFldInfoFinished and caches the result. Int
 * fields are stored as Nullable<int>, so reading one that was never assigned throws. The reward
 * reply embeds a week-info reply, so its info builds that class's info first.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PBBase;
using JLSGUbWRWlHBPFk832;
namespace PackDaojianjue
{
 ///<summary>
/// C2PKM_DJJ_GUAJI_LEAVE
///</summary>
 public class C2PKM_DJJ_GUAJI_LEAVE : IPBData
{
    

        #region 构造函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2PKM_DJJ_GUAJI_LEAVE()
        {
        }
        #endregion
        #region 获取消息类信息(ID,名称,处理类信息)
        /// <summary>
        /// Holds the message info for this class once it is built. It stays at its default until
        /// the first GetPBMsgInfo call, and later calls return the same instance.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The info is built only while the cached value still equals its default, so building
            // and the AddFldInfoFinished call happen at most once per successful build.
            if(gs_PBMsgInfo == default(CPBMessageInfo))
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                // All five classes here pass the same argument, 64146, so they share one package
                // name and differ only in message name and type.
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(64146);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(64756);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKM_DJJ_GUAJI_LEAVE);

            // AddFldInfoFinished is still called when no field was added, so classes with fields
            // and classes without them follow the same build steps.
            gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion
    }
}
namespace PackDaojianjue
{
 ///<summary>
/// C2M_DJJ_GET_WEEK_INFO
///</summary>
 public class C2M_DJJ_GET_WEEK_INFO : IPBData
{
    

        #region 构造函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_DJJ_GET_WEEK_INFO()
        {
        }
        #endregion
        #region 获取消息类信息(ID,名称,处理类信息)
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == default(CPBMessageInfo))
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(64146);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(64802);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_DJJ_GET_WEEK_INFO);

            gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion
    }
}
namespace PackDaojianjue
{
 ///<summary>
/// M2C_DJJ_GET_WEEK_INFO
///</summary>
 public class M2C_DJJ_GET_WEEK_INFO : IPBData
{
    

        #region 构造函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_DJJ_GET_WEEK_INFO()
        {
        }
        #endregion
        #region 获取消息类信息(ID,名称,处理类信息)
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == default(CPBMessageInfo))
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(64146);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(64848);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_DJJ_GET_WEEK_INFO);

                CPBFieldInfo fldInfo = default(CPBFieldInfo);

                // Field number 1 is a plain int. Its remaining arguments match those of the other
                // int fields in this namespace.
                fldInfo = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15020), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Field number 2 is a List<int>. It is the only field here whose two boolean
                // arguments are both true, which sets it apart from the single-int fields.
                fldInfo = new CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(64894), true, true, null, typeof(System.Collections.Generic.List<int>), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// Null means no score has been assigned. The getter reads .Value, so reading score before
        /// setting it throws InvalidOperationException instead of returning 0.
        /// </summary>
        private Nullable<int> _score = null;
        public int score
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _score.Value;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _score = value;
            }
        }
        /// <summary>
        /// Starts as null, not as an empty list, so a caller that reads fetched_ids before any
        /// assignment gets null.
        /// </summary>
        private List<int> _fetched_ids = default(List<int>);
        public List<int> fetched_ids
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _fetched_ids;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _fetched_ids = value;
            }
        }
        #endregion
    }
}
namespace PackDaojianjue
{
 ///<summary>
/// C2M_DJJ_FETCH_WEEK_REWARD
///</summary>
 public class C2M_DJJ_FETCH_WEEK_REWARD : IPBData
{
    

        #region 构造函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_DJJ_FETCH_WEEK_REWARD()
        {
        }
        #endregion
        #region 获取消息类信息(ID,名称,处理类信息)
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == default(CPBMessageInfo))
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(64146);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(64920);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_DJJ_FETCH_WEEK_REWARD);

                CPBFieldInfo fldInfo = default(CPBFieldInfo);

                // Uses the same name argument, 13122, as field 1 of M2C_DJJ_FETCH_WEEK_REWARD, so
                // the request and the reply name their id field the same way.
                fldInfo = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// Until id is assigned, this stays null and the getter's .Value throws.
        /// </summary>
        private Nullable<int> _id = null;
        public int id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _id.Value;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _id = value;
            }
        }
        #endregion
    }
}
namespace PackDaojianjue
{
 ///<summary>
/// M2C_DJJ_FETCH_WEEK_REWARD
///</summary>
 public class M2C_DJJ_FETCH_WEEK_REWARD : IPBData
{
    

        #region 构造函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_DJJ_FETCH_WEEK_REWARD()
        {
        }
        #endregion
        #region 获取消息类信息(ID,名称,处理类信息)
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == default(CPBMessageInfo))
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(64146);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(64974);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_DJJ_FETCH_WEEK_REWARD);

                CPBFieldInfo fldInfo = default(CPBFieldInfo);

                fldInfo = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Field number 2 holds a nested M2C_DJJ_GET_WEEK_INFO. Calling that class's
                // GetPBMsgInfo here builds and caches its info before it is passed in, so the
                // nested info exists before this message's info is finished.
                fldInfo = new CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(65028), false, false, M2C_DJJ_GET_WEEK_INFO.GetPBMsgInfo(), typeof(M2C_DJJ_GET_WEEK_INFO), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        private Nullable<int> _id = null;
        public int id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _id.Value;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _id = value;
            }
        }
        /// <summary>
        /// Defaults to null, so a reply whose info was never set gives null here instead of an
        /// empty week-info object.
        /// </summary>
        private M2C_DJJ_GET_WEEK_INFO _info = default(M2C_DJJ_GET_WEEK_INFO);
        public M2C_DJJ_GET_WEEK_INFO info
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _info;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _info = value;
            }
        }
        #endregion
    }
}
