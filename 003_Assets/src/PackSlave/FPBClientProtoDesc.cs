// 协议的包名、消息名、字段名 (字段名即消息类的属性名)
namespace PackSlave
{
    public static class FPBClientProtoDesc
    {
        public const string ulsPB_C2M_SLAVE_ACCEPT_SLAVE = "C2M_SLAVE_ACCEPT_SLAVE";
        public const string ulsPB_C2M_SLAVE_ACCEPT_SLAVE1_FldName = "target_cid";
        public const string ulsPB_C2M_SLAVE_ACCEPT_SLAVE2_FldName = "is_use_gold";
        public const string ulsPB_C2M_SLAVE_CRY_HELP = "C2M_SLAVE_CRY_HELP";
        public const string ulsPB_C2M_SLAVE_CRY_HELP1_FldName = "target_cid";
        public const string ulsPB_M2C_SLAVE_ACCEPT_SLAVE = "M2C_SLAVE_ACCEPT_SLAVE";
        public const string ulsPB_M2C_SLAVE_ACCEPT_SLAVE10_FldName = "is_need_pk";
        public const string ulsPB_M2C_SLAVE_ACCEPT_SLAVE11_FldName = "opponent_arean_detail";
        public const string ulsPB_M2C_SLAVE_ACCEPT_SLAVE1_FldName = "target_cid";
        public const string ulsPB_M2C_SLAVE_ACCEPT_SLAVE2_FldName = "target_type";
        public const string ulsPB_M2C_SLAVE_ACCEPT_SLAVE3_FldName = "opponent_cid";
        public const string ulsPB_M2C_SLAVE_ACCEPT_SLAVE4_FldName = "opponent_nick";
        public const string ulsPB_M2C_SLAVE_ACCEPT_SLAVE5_FldName = "my_capacity";
        public const string ulsPB_M2C_SLAVE_ACCEPT_SLAVE6_FldName = "opponent_capapcity";
        public const string ulsPB_M2C_SLAVE_ACCEPT_SLAVE7_FldName = "slave_nick";
        public const string ulsPB_M2C_SLAVE_ACCEPT_SLAVE8_FldName = "is_win";
        public const string ulsPB_M2C_SLAVE_ACCEPT_SLAVE9_FldName = "is_use_gold";
        public const string ulsPB_M2C_SLAVE_PK_FINISH = "M2C_SLAVE_PK_FINISH";
        public const string ulsPB_M2C_SLAVE_PK_FINISH1_FldName = "target_cid";
        public const string ulsPB_M2C_SLAVE_PK_FINISH2_FldName = "target_type";
        public const string ulsPB_M2C_SLAVE_PK_FINISH3_FldName = "opponent_cid";
        public const string ulsPB_M2C_SLAVE_PK_FINISH4_FldName = "opponent_nick";
        public const string ulsPB_M2C_SLAVE_PK_FINISH5_FldName = "my_capacity";
        public const string ulsPB_M2C_SLAVE_PK_FINISH6_FldName = "opponent_capapcity";
        public const string ulsPB_M2C_SLAVE_PK_FINISH7_FldName = "slave_nick";
        public const string ulsPB_M2C_SLAVE_PK_FINISH8_FldName = "is_win";
        public const string ulsPB_PackSlaveMsgDot = "PackSlave";
    }
}
