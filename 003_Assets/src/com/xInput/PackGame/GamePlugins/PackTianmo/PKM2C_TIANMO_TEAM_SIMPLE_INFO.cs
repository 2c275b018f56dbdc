/*
 * Defines a message whose only field, number 1, is a repeated list of TeamSimpleInfo entries. Its
 * metadata is built lazily and embeds TeamSimpleInfo's metadata as the description of each list
 * element.
 */
using PBBase;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PackTianmo
{
    /// <summary>活动已经开始</summary>
    public class PKM2C_TIANMO_TEAM_SIMPLE_INFO : IPBData
    {
        #region 协议字段定义
        /// <summary>所有参与帮派的战力</summary>
        private List<TeamSimpleInfo> _arr_team_simple;

        #endregion


        #region 类的自构方法
        /// <summary>构造函数</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKM2C_TIANMO_TEAM_SIMPLE_INFO()
        { }



        #endregion


        #region 获取协议结构定义元信息的方法

        /// <summary>获取字段信息</summary>
        /// <returns>字段信息</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Built once; later calls return the cached instance.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "PKM2C_TIANMO_TEAM_SIMPLE_INFO";
                gs_PBMsgInfo.strPkgName = "PackTianmo";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_TIANMO_TEAM_SIMPLE_INFO);

                //arr_team_simple
                var fieldInfo_arr_team_simple = new CPBFieldInfo(1
                        , "arr_team_simple", true, true, TeamSimpleInfo.GetPBMsgInfo()
                        , typeof (List<TeamSimpleInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                // Unlike the scalar fields in this package, the field created above passes true
                // for both flags after the name, the element type's metadata and PBDT_MESSAGE,
                // because each list item is itself a nested message. Calling
                // TeamSimpleInfo.GetPBMsgInfo while building it also forces that type's metadata
                // to be created first.
                gs_PBMsgInfo.AddFldInfo(fieldInfo_arr_team_simple);

                gs_PBMsgInfo.AddFldInfoFinished();
            }


            return gs_PBMsgInfo;
        }


        /// <summary>协议结构定义元信息对象</summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;
        #endregion


        #region 协议字段的属性访问方法

        /// <summary>所有参与帮派的战力字段的属性访问方法</summary>
        public List<TeamSimpleInfo> arr_team_simple
        {
            // Returns null when no list has been assigned, unlike the scalar properties in this
            // package, which throw.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _arr_team_simple; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _arr_team_simple = value; }
        }


        #endregion


    }



}
