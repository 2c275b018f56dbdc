/*
 * Carries fifteen values for the PBBase message layer: six int, six uint, two bool, and a list of
 * toplist_gang_member records. On its first call, GetPBMsgInfo fills a static CPBMessageInfo. It
 * registers each field with its id, CLR type and PBMSG_DATATYPE, and pulls in
 * toplist_gang_member's own metadata for the list field. It then calls AddFldInfoFinished.
 * Instances only store values. Every scalar property wraps a nullable backing field, so reading an
 * unset scalar throws. The members property returns the list as stored, which may be null.
 */
using System;
using System.Collections.Generic;
using PBBase;


namespace PackGangBattleNew
{
    /// <summary>
    /// The properties do no validation or conversion, so whatever a setter receives is exactly what
    /// the message holds.
    /// </summary>
    public class gang_battle_info : IPBData
    {

        //消息对象信息
        private static CPBMessageInfo gs_PBMsgInfo = null;

        //域status
        private int? _status = null;

        //域baoming_num
        private int? _baoming_num = null;

        //域need_num
        private int? _need_num = null;

        //域score
        private int? _score = null;

        //域is_pk
        private bool? _is_pk = null;

        //域baoming_start
        private uint? _baoming_start = null;

        //域pipei_start
        private uint? _pipei_start = null;

        //域pipei_fin
        private uint? _pipei_fin = null;

        //域prepare_time
        private uint? _prepare_time = null;

        //域end_time
        private uint? _end_time = null;

        //域members
        private List<toplist_gang_member> _members = null;

        //域game_rank
        private int? _game_rank = null;

        //域pk_rank
        private int? _pk_rank = null;

        //域update_time
        private uint? _update_time = null;

        //域is_baoming
        private bool? _is_baoming = null;

        /// <summary>
        /// The parameterless constructor leaves every backing field null. Each scalar becomes
        /// readable only after its setter has run once.
        /// </summary>
        public gang_battle_info() {}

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
           
            // Once the cache is set, later calls skip this whole block and go straight to the
            // return with the existing object.
            if (needInitMsgInfo == true)
            {

                // The new CPBMessageInfo goes directly into the static field shared by all
                // gang_battle_info instances. Each field is then added with AddFldInfo, and
                // AddFldInfoFinished comes last, after the final field.
                gs_PBMsgInfo = new CPBMessageInfo();

                //设置消息对象创建方式
                gs_PBMsgInfo.tpCreateMsg = typeof(gang_battle_info);
                gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
                // The field ids below run in ascending order from 0x01 to 0x10, with 0x05 absent,
                // so a field's id is not its position in the list. members (0x0c) is the only
                // field with both flags true, a nested CPBMessageInfo and PBDT_MESSAGE.
                // Registering it calls toplist_gang_member.GetPBMsgInfo, so building this metadata
                // also builds and caches that type's metadata.
                gs_PBMsgInfo.strMsgName = "gang_battle_info";

                //创建field信息: 名称信息array域
                temp_PBFieldInfo = new CPBFieldInfo(
                                            0x01, "status",
                                            false, false, null,
                                            typeof(Int32),
                                            (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);

                //加入到消息对象信息中
                gs_PBMsgInfo.AddFldInfo(temp_PBFieldInfo);

                //创建field信息: 名称信息array域
                temp_PBFieldInfo = new CPBFieldInfo(
                                            0x02, "baoming_num",
                                            false, false, null,
                                            typeof(Int32),
                                            (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);

                //加入到消息对象信息中
                gs_PBMsgInfo.AddFldInfo(temp_PBFieldInfo);

                //创建field信息: 名称信息array域
                temp_PBFieldInfo = new CPBFieldInfo(
                                            0x03, "need_num",
                                            false, false, null,
                                            typeof(Int32),
                                            (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);

                //加入到消息对象信息中
                gs_PBMsgInfo.AddFldInfo(temp_PBFieldInfo);

                //创建field信息: 名称信息array域
                temp_PBFieldInfo = new CPBFieldInfo(
                                            0x04, "score",
                                            false, false, null,
                                            typeof(Int32),
                                            (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);

                //加入到消息对象信息中
                gs_PBMsgInfo.AddFldInfo(temp_PBFieldInfo);

                //创建field信息: 名称信息array域
                temp_PBFieldInfo = new CPBFieldInfo(
                                            0x06, "is_pk",
                                            false, false, null,
                                            typeof(bool),
                                            (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);

                //加入到消息对象信息中
                gs_PBMsgInfo.AddFldInfo(temp_PBFieldInfo);

                //创建field信息: 名称信息array域
                temp_PBFieldInfo = new CPBFieldInfo(
                                            0x07, "baoming_start",
                                            false, false, null,
                                            typeof(UInt32),
                                            (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);

                //加入到消息对象信息中
                gs_PBMsgInfo.AddFldInfo(temp_PBFieldInfo);

                //创建field信息: 名称信息array域
                temp_PBFieldInfo = new CPBFieldInfo(
                                            0x08, "pipei_start",
                                            false, false, null,
                                            typeof(UInt32),
                                            (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);

                //加入到消息对象信息中
                gs_PBMsgInfo.AddFldInfo(temp_PBFieldInfo);

                //创建field信息: 名称信息array域
                temp_PBFieldInfo = new CPBFieldInfo(
                                            0x09, "pipei_fin",
                                            false, false, null,
                                            typeof(UInt32),
                                            (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);

                //加入到消息对象信息中
                gs_PBMsgInfo.AddFldInfo(temp_PBFieldInfo);

                //创建field信息: 名称信息array域
                temp_PBFieldInfo = new CPBFieldInfo(
                                            0x0a, "prepare_time",
                                            false, false, null,
                                            typeof(UInt32),
                                            (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);

                //加入到消息对象信息中
                gs_PBMsgInfo.AddFldInfo(temp_PBFieldInfo);

                //创建field信息: 名称信息array域
                temp_PBFieldInfo = new CPBFieldInfo(
                                            0x0b, "end_time",
                                            false, false, null,
                                            typeof(UInt32),
                                            (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);

                //加入到消息对象信息中
                gs_PBMsgInfo.AddFldInfo(temp_PBFieldInfo);

                //创建field信息: 名称信息array域
                temp_PBFieldInfo = new CPBFieldInfo(
                                            0x0c, "members",
                                            true, true, toplist_gang_member.GetPBMsgInfo(),
                                            typeof(List<toplist_gang_member> ),
                                            (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);

                //加入到消息对象信息中
                gs_PBMsgInfo.AddFldInfo(temp_PBFieldInfo);

                //创建field信息: 名称信息array域
                temp_PBFieldInfo = new CPBFieldInfo(
                                            0x0d, "game_rank",
                                            false, false, null,
                                            typeof(Int32),
                                            (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);

                //加入到消息对象信息中
                gs_PBMsgInfo.AddFldInfo(temp_PBFieldInfo);

                //创建field信息: 名称信息array域
                temp_PBFieldInfo = new CPBFieldInfo(
                                            0x0e, "pk_rank",
                                            false, false, null,
                                            typeof(Int32),
                                            (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);

                //加入到消息对象信息中
                gs_PBMsgInfo.AddFldInfo(temp_PBFieldInfo);

                //创建field信息: 名称信息array域
                temp_PBFieldInfo = new CPBFieldInfo(
                                            0x0f, "update_time",
                                            false, false, null,
                                            typeof(UInt32),
                                            (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);

                //加入到消息对象信息中
                gs_PBMsgInfo.AddFldInfo(temp_PBFieldInfo);

                //创建field信息: 名称信息array域
                temp_PBFieldInfo = new CPBFieldInfo(
                                            0x10, "is_baoming",
                                            false, false, null,
                                            typeof(bool),
                                            (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);

                //加入到消息对象信息中
                gs_PBMsgInfo.AddFldInfo(temp_PBFieldInfo);

                // 结束添加field info
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            // Every caller gets the same instance, whether it was built on this call or earlier.
            // Any change made to it affects all later uses of gang_battle_info metadata.
            return gs_PBMsgInfo;
        }

        // 域status的get属性
        public int status
        {
            get
            {
                // Throws InvalidOperationException if status was never set, because _status is
                // still null. The same holds for every int, uint and bool property here; members
                // is the exception.
                return _status.Value;
            }

            set
            {
                // Any int is stored, negative values included. No range check is made here or in
                // the other int setters.
                _status = value;
            }
        }
        // 域baoming_num的get属性
        public int baoming_num
        {
            get
            {
                // Like status, this throws on read until baoming_num has been assigned at least
                // once.
                return _baoming_num.Value;
            }

            set
            {
                _baoming_num = value;
            }
        }
        // 域need_num的get属性
        public int need_num
        {
            get
            {
                return _need_num.Value;
            }

            set
            {
                _need_num = value;
            }
        }
        // 域score的get属性
        public int score
        {
            get
            {
                return _score.Value;
            }

            set
            {
                _score = value;
            }
        }
        // 域is_pk的get属性
        public bool is_pk
        {
            get
            {
                // The bool? backing field keeps "never set" apart from false. The getter does not
                // fall back to false; it throws when the field is unset.
                return _is_pk.Value;
            }

            set
            {
                _is_pk = value;
            }
        }
        // 域baoming_start的get属性
        public uint baoming_start
        {
            get
            {
                // The uint properties read the same way: an unset value throws instead of reading
                // as 0.
                return _baoming_start.Value;
            }

            set
            {
                _baoming_start = value;
            }
        }
        // 域pipei_start的get属性
        public uint pipei_start
        {
            get
            {
                return _pipei_start.Value;
            }

            set
            {
                _pipei_start = value;
            }
        }
        // 域pipei_fin的get属性
        public uint pipei_fin
        {
            get
            {
                return _pipei_fin.Value;
            }

            set
            {
                // Each uint setter stores its value on its own. No relation between these values
                // is checked, so for example pipei_fin can hold a value below pipei_start.
                _pipei_fin = value;
            }
        }
        // 域prepare_time的get属性
        public uint prepare_time
        {
            get
            {
                return _prepare_time.Value;
            }

            set
            {
                _prepare_time = value;
            }
        }
        // 域end_time的get属性
        public uint end_time
        {
            get
            {
                return _end_time.Value;
            }

            set
            {
                _end_time = value;
            }
        }
        // 域members的get属性
        public List<toplist_gang_member> members
        {
            get
            {
                // Returns the list reference itself. It is null until assigned, and adding or
                // removing items through it changes this message's list directly.
                return _members;
            }

            set
            {
                // Stores the caller's List reference without copying it. Later changes the caller
                // makes to that list therefore show up in this message too.
                _members = value;
            }
        }
        // 域game_rank的get属性
        public int game_rank
        {
            get
            {
                // Throws on read until game_rank has been set. pk_rank below follows the same
                // rule.
                return _game_rank.Value;
            }

            set
            {
                _game_rank = value;
            }
        }
        // 域pk_rank的get属性
        public int pk_rank
        {
            get
            {
                return _pk_rank.Value;
            }

            set
            {
                _pk_rank = value;
            }
        }
        // 域update_time的get属性
        public uint update_time
        {
            get
            {
                // update_time is a uint like the other stored values above, and it throws on read
                // while unset.
                return _update_time.Value;
            }

            set
            {
                _update_time = value;
            }
        }
        // 域is_baoming的get属性
        public bool is_baoming
        {
            get
            {
                // Like is_pk, reading this while it is unset throws rather than returning false.
                return _is_baoming.Value;
            }

            set
            {
                _is_baoming = value;
            }
        }

    }


}
