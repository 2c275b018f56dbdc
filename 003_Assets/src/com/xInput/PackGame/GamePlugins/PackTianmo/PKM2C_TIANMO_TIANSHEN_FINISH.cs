/*
 * Defines a message carrying one optional 64-bit integer as field 1, typed PBDT_INT64, with
 * metadata built lazily and cached in a static field shared by all instances.
 */
using PBBase;
using System;
using System.Runtime.CompilerServices;

namespace PackTianmo
{
    /// <summary>天神降临结束</summary>
    public class PKM2C_TIANMO_TIANSHEN_FINISH : IPBData
    {
        #region 协议字段定义
        /// <summary>胜利的帮派</summary>
        private long? _win_team_id;

        #endregion


        #region 类的自构方法
        /// <summary>构造函数</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKM2C_TIANMO_TIANSHEN_FINISH()
        { }



        #endregion


        #region 获取协议结构定义元信息的方法

        /// <summary>获取字段信息</summary>
        /// <returns>字段信息</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // A null cache means no call has built the metadata yet; once set it is never reset,
            // so later calls skip this block.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "PKM2C_TIANMO_TIANSHEN_FINISH";
                gs_PBMsgInfo.strPkgName = "PackTianmo";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_TIANMO_TIANSHEN_FINISH);

                //win_team_id
                var fieldInfo_win_team_id = new CPBFieldInfo(1
                        , "win_team_id", false, false, null
                        , typeof (System.Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
                // The CLR type System.Int64 and the PBDT_INT64 code passed above must agree with
                // the long property below, so all three should change together.
                gs_PBMsgInfo.AddFldInfo(fieldInfo_win_team_id);

                gs_PBMsgInfo.AddFldInfoFinished();
            }


            return gs_PBMsgInfo;
        }


        /// <summary>协议结构定义元信息对象</summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;
        #endregion


        #region 协议字段的属性访问方法

        /// <summary>胜利的帮派字段的属性访问方法</summary>
        public long win_team_id
        {
            // Throws InvalidOperationException if read before being assigned.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _win_team_id.Value; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _win_team_id = value; }
        }


        #endregion


    }



}
