/*
 * Defines a two-field message, equip_id and equip_num, both unsigned 32-bit, for the PBBase
 * message layer. GetPBMsgInfo builds the field description on its first call and keeps it in a
 * static cache, so every equip_reward instance shares it. Instances only hold values: each
 * property wraps a nullable backing field, so reading a field before it is set throws.
 */
using System;
using PBBase;


namespace PackGangBattleNew
{
    public class equip_reward : IPBData
    {

        //消息对象信息
        private static CPBMessageInfo gs_PBMsgInfo = null;

        //域equip_id
        private uint? _equip_id = null;

        //域equip_num
        private uint? _equip_num = null;

        public equip_reward() {}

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
           
            if (needInitMsgInfo == true)
            {

                // This block runs only while the static cache is null, so the field list is built
                // once and every later call returns the same CPBMessageInfo.
                gs_PBMsgInfo = new CPBMessageInfo();

                //设置消息对象创建方式
                gs_PBMsgInfo.tpCreateMsg = typeof(equip_reward);
                gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
                gs_PBMsgInfo.strMsgName = "equip_reward";

                //创建field信息: 名称信息array域
                temp_PBFieldInfo = new CPBFieldInfo(
                                            0x01, "equip_id",
                                            false, false, null,
                                            typeof(UInt32),
                                            (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);

                //加入到消息对象信息中
                gs_PBMsgInfo.AddFldInfo(temp_PBFieldInfo);

                //创建field信息: 名称信息array域
                temp_PBFieldInfo = new CPBFieldInfo(
                                            0x02, "equip_num",
                                            false, false, null,
                                            typeof(UInt32),
                                            (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);

                //加入到消息对象信息中
                gs_PBMsgInfo.AddFldInfo(temp_PBFieldInfo);

                // 结束添加field info
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        // 域equip_id的get属性
        public uint equip_id
        {
            get
            {
                // Reading equip_id before it is assigned throws InvalidOperationException, because
                // the nullable backing field is still null; equip_num behaves the same way.
                return _equip_id.Value;
            }

            set
            {
                _equip_id = value;
            }
        }
        // 域equip_num的get属性
        public uint equip_num
        {
            get
            {
                return _equip_num.Value;
            }

            set
            {
                _equip_num = value;
            }
        }

    }


}
