/*
 * Defines a nested message with three fields: a 32-bit integer at field 1, a string at field 2 and
 * another 32-bit integer at field 3. Its GetPBMsgInfo caches metadata in a static field and is
 * also called by PKM2C_TIANMO_TEAM_SIMPLE_INFO when that message describes its list elements, so
 * both share one metadata object.
 */
using PBBase;
using System;
using System.Runtime.CompilerServices;

namespace PackTianmo
{
    /// <summary>帮派封魔简略信息</summary>
    public class TeamSimpleInfo : IPBData
    {
        #region 协议字段定义
        /// <summary>帮派id</summary>
        private int? _team_id;

        /// <summary>团队昵称</summary>
        private string _caption_nick;

        /// <summary>团队实力</summary>
        private int? _fc;

        #endregion


        #region 类的自构方法
        /// <summary>构造函数</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TeamSimpleInfo()
        { }



        #endregion


        #region 获取协议结构定义元信息的方法

        /// <summary>获取字段信息</summary>
        /// <returns>字段信息</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Whichever caller comes first, this type's own or the list message's, triggers the
            // build; the other receives the cached object.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "TeamSimpleInfo";
                gs_PBMsgInfo.strPkgName = "PackTianmo";
                gs_PBMsgInfo.tpCreateMsg = typeof(TeamSimpleInfo);

                //team_id
                var fieldInfo_team_id = new CPBFieldInfo(1
                        , "team_id", false, false, null
                        , typeof (System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo_team_id);

                //caption_nick
                var fieldInfo_caption_nick = new CPBFieldInfo(2
                        , "caption_nick", false, false, null
                        , typeof (System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                // Field 2 uses System.String with PBDT_STRING, while the integer fields around it
                // use Int32 with PBDT_INT32.
                gs_PBMsgInfo.AddFldInfo(fieldInfo_caption_nick);

                //fc
                var fieldInfo_fc = new CPBFieldInfo(3
                        , "fc", false, false, null
                        , typeof (System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo_fc);

                // Called once, after all three fields have been added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }


            return gs_PBMsgInfo;
        }


        /// <summary>协议结构定义元信息对象</summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;
        #endregion


        #region 协议字段的属性访问方法

        /// <summary>帮派id字段的属性访问方法</summary>
        public int team_id
        {
            // Throws InvalidOperationException when team_id was never assigned.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _team_id.Value; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _team_id = value; }
        }


        /// <summary>团队昵称字段的属性访问方法</summary>
        public string caption_nick
        {
            // Unlike team_id and fc, this getter returns null instead of throwing when unset,
            // because the backing field is a plain string rather than a nullable value.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _caption_nick; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _caption_nick = value; }
        }


        /// <summary>团队实力字段的属性访问方法</summary>
        public int fc
        {
            // fc is Int32, so any value above 2,147,483,647 cannot be held.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _fc.Value; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _fc = value; }
        }


        #endregion


    }



}
