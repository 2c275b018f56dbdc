/*
 * Declares Appear, an IPBData message in the PackDianjiang namespace with one int field, prof.
 * GetPBMsgInfo builds its message info on the first call and caches it for later calls.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;
using JLSGUbWRWlHBPFk832;
namespace PackDianjiang
{
 ///<summary>
/// Appear
///</summary>
 public class Appear : IPBData
{
    

        #region 构造函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Appear()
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
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(65040);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20316);
                gs_PBMsgInfo.tpCreateMsg = typeof(Appear);

                CPBFieldInfo fldInfo = default(CPBFieldInfo);

                // prof is registered as field number 1 with type int. This is the only field added
                // before AddFldInfoFinished.
                fldInfo = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22938), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// Null means prof has not been assigned. The getter uses .Value, so reading prof first
        /// throws InvalidOperationException.
        /// </summary>
        private Nullable<int> _prof = null;
        public int prof
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _prof.Value;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _prof = value;
            }
        }
        #endregion
    }
}
