/*
 * Defines a message with one optional 32-bit integer and builds, on first request, the field
 * metadata that PBBase uses to describe it; that metadata is cached in a static field and shared
 * by every instance.
 */
using PBBase;
using System;
using System.Runtime.CompilerServices;

namespace PackTianmo
{
    public class C2PKB_TIANMO_BOSS_KILLER_GET : IPBData
    {
        #region 协议字段定义
        /// <summary>该次帮派封魔的id，不一定是gametypeid</summary>
        private int? _child_game_type_id;

        #endregion


        #region 类的自构方法
        /// <summary>构造函数</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2PKB_TIANMO_BOSS_KILLER_GET()
        { }



        #endregion


        #region 获取协议结构定义元信息的方法

        /// <summary>获取字段信息</summary>
        /// <returns>字段信息</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The metadata is built only while the cached field is still null, so the first call
            // pays the setup cost and every later call returns the same object.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "C2PKB_TIANMO_BOSS_KILLER_GET";
                gs_PBMsgInfo.strPkgName = "PackTianmo";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_TIANMO_BOSS_KILLER_GET);

                //child_game_type_id
                var fieldInfo_child_game_type_id = new CPBFieldInfo(1
                        , "child_game_type_id", false, false, null
                        , typeof (System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo_child_game_type_id);

                // Called after the last AddFldInfo; any new field must be added above this line,
                // not after it.
                gs_PBMsgInfo.AddFldInfoFinished();
            }


            return gs_PBMsgInfo;
        }


        /// <summary>协议结构定义元信息对象</summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;
        #endregion


        #region 协议字段的属性访问方法

        /// <summary>该次帮派封魔的id，不一定是gametypeid字段的属性访问方法</summary>
        public int child_game_type_id
        {
            // Reading this before a value has been assigned throws InvalidOperationException,
            // because the backing field is a nullable int and the getter uses .Value.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _child_game_type_id.Value; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _child_game_type_id = value; }
        }


        #endregion


    }



}
