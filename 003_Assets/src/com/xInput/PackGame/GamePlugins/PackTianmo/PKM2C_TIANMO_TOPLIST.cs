/*
 * Defines a message whose field 1 is a repeated list of TeamTianmoInfo nested messages, with
 * metadata built on first request and cached statically.
 */
using PBBase;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PackTianmo
{
    /// <summary>帮派封魔列表队伍信息</summary>
    public class PKM2C_TIANMO_TOPLIST : IPBData
    {
        #region 协议字段定义
        /// <summary>帮派封魔列表队伍信息</summary>
        private List<TeamTianmoInfo> _arr_team;

        #endregion


        #region 类的自构方法
        /// <summary>构造函数</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKM2C_TIANMO_TOPLIST()
        { }



        #endregion


        #region 获取协议结构定义元信息的方法

        /// <summary>获取字段信息</summary>
        /// <returns>字段信息</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The null check makes setup run once; afterwards the cached object is returned
            // unchanged.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "PKM2C_TIANMO_TOPLIST";
                gs_PBMsgInfo.strPkgName = "PackTianmo";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_TIANMO_TOPLIST);

                //arr_team
                var fieldInfo_arr_team = new CPBFieldInfo(1
                        , "arr_team", true, true, TeamTianmoInfo.GetPBMsgInfo()
                        , typeof (List<TeamTianmoInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                // The field above calls TeamTianmoInfo.GetPBMsgInfo while being built, so the
                // element type's metadata exists before this message's metadata is completed.
                // PBDT_MESSAGE marks the elements as nested messages.
                gs_PBMsgInfo.AddFldInfo(fieldInfo_arr_team);

                gs_PBMsgInfo.AddFldInfoFinished();
            }


            return gs_PBMsgInfo;
        }


        /// <summary>协议结构定义元信息对象</summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;
        #endregion


        #region 协议字段的属性访问方法

        /// <summary>帮派封魔列表队伍信息字段的属性访问方法</summary>
        public List<TeamTianmoInfo> arr_team
        {
            // Returns null if no list was assigned, so callers iterating arr_team must handle that
            // case.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _arr_team; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _arr_team = value; }
        }


        #endregion


    }



}
