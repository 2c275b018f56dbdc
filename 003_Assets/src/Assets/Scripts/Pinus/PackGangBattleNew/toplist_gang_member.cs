/*
 * Describes one member entry for the PBBase layer with five fields: a string nick, three int
 * values prof, gender and order_by, and head_id. GetPBMsgInfo builds the shared field list once
 * and caches it statically. gang_battle_info also calls it to describe its members list. The three
 * int properties throw when read before being set, while nick and head_id return null instead.
 */
using System;
using PBBase;


namespace PackGangBattleNew
{
    public class toplist_gang_member : IPBData
    {

        //消息对象信息
        private static CPBMessageInfo gs_PBMsgInfo = null;

        //域nick
        private string _nick = null;

        //域prof
        private int? _prof = null;

        //域gender
        private int? _gender = null;

        //域order_by
        private int? _order_by = null;

        //域head_id
        private int? _head_id = null;

        /// <summary>
        /// The constructor leaves every field unset, so nick and head_id read as null and the other
        /// three properties throw until assigned.
        /// </summary>
        public toplist_gang_member() {}

        //获取消息对象信息
        public static CPBMessageInfo GetPBMsgInfo()
        {
            //临时变量
            CPBFieldInfo           temp_PBFieldInfo   = null;
            CPBMessageInfo         temp_PBMsgInfo     = null;
            bool                   needInitMsgInfo    = false;

            //返回消息对象信息
            if (gs_PBMsgInfo == null)
                needInitMsgInfo = true;
           
            // Runs only while the static cache is null, so later calls return the same object
            // without adding fields again.
            if (needInitMsgInfo == true)
            {

                gs_PBMsgInfo = new CPBMessageInfo();

                //设置消息对象创建方式
                gs_PBMsgInfo.tpCreateMsg = typeof(toplist_gang_member);
                gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
                // The fields below take ids 0x01 to 0x05 in order. head_id (0x05) is the only one
                // whose second flag is true, and it is also the only int property exposed as int?.
                gs_PBMsgInfo.strMsgName = "toplist_gang_member";

                //创建field信息: 名称信息array域
                temp_PBFieldInfo = new CPBFieldInfo(
                                            0x01, "nick",
                                            false, false, null,
                                            typeof(string),
                                            (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);

                //加入到消息对象信息中
                gs_PBMsgInfo.AddFldInfo(temp_PBFieldInfo);

                //创建field信息: 名称信息array域
                temp_PBFieldInfo = new CPBFieldInfo(
                                            0x02, "prof",
                                            false, false, null,
                                            typeof(Int32),
                                            (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);

                //加入到消息对象信息中
                gs_PBMsgInfo.AddFldInfo(temp_PBFieldInfo);

                //创建field信息: 名称信息array域
                temp_PBFieldInfo = new CPBFieldInfo(
                                            0x03, "gender",
                                            false, false, null,
                                            typeof(Int32),
                                            (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);

                //加入到消息对象信息中
                gs_PBMsgInfo.AddFldInfo(temp_PBFieldInfo);

                //创建field信息: 名称信息array域
                temp_PBFieldInfo = new CPBFieldInfo(
                                            0x04, "order_by",
                                            false, false, null,
                                            typeof(Int32),
                                            (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);

                //加入到消息对象信息中
                gs_PBMsgInfo.AddFldInfo(temp_PBFieldInfo);

                //创建field信息: 名称信息array域
                temp_PBFieldInfo = new CPBFieldInfo(
                                            0x05, "head_id",
                                            false, true, null,
                                            typeof(Int32),
                                            (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);

                //加入到消息对象信息中
                gs_PBMsgInfo.AddFldInfo(temp_PBFieldInfo);

                // 结束添加field info
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            // Every caller gets this same cached instance, including gang_battle_info.GetPBMsgInfo
            // when it registers its members field.
            return gs_PBMsgInfo;
        }

        // 域nick的get属性
        public string nick
        {
            get
            {
                // Returns null when nick was never set, unlike the int properties, because string
                // is a reference type and uses no nullable wrapper.
                return _nick;
            }

            set
            {
                // Null and empty strings are both stored exactly as given; no check or trimming is
                // done.
                _nick = (string)value;
            }
        }
        // 域prof的get属性
        public int prof
        {
            get
            {
                // Throws InvalidOperationException until prof has been set. gender and order_by
                // behave the same way.
                return _prof.Value;
            }

            set
            {
                _prof = value;
            }
        }
        // 域gender的get属性
        public int gender
        {
            get
            {
                return _gender.Value;
            }

            set
            {
                _gender = value;
            }
        }
        // 域order_by的get属性
        public int order_by
        {
            get
            {
                return _order_by.Value;
            }

            set
            {
                _order_by = value;
            }
        }
        // 域head_id的get属性
        public int? head_id
        {
            get
            {
                // Returns the nullable value itself, so an unset head_id reads as null instead of
                // throwing. Callers must check HasValue before using it as an int.
                return _head_id;
            }

            set
            {
                // Assigning null puts head_id back into the unset state; any int value is stored
                // as given.
                _head_id = value;
            }
        }

    }


}
