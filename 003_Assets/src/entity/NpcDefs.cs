namespace entity
{
    public class NpcDefs
    {
        //**通用 类型
        public const int NPC_SORT_ID_NORMAL = 0;

        //**魅力美人汤 类型
        public const int NPC_SORT_ID_CHARM_ANGEL = 1;

        //**爱恋 结婚
        public const int NPC_SORT_ID_LOVERS_MARRY = 2;

        //**爱恋 离婚
        public const int NPC_SORT_ID_LOVERS_DIVORCE = 3;

    
        //**仓库 
        public const int NPC_SORT_ID_STORAGE = 4;

        //**属性分配 
        public const int NPC_SORT_ID_XINGXIANG = 5;

        //**外装更改
        public const int NPC_SORT_ID_AVATAR_DESIGNER = 6;

        //**结婚仪式 
        public const int NPC_ID_LOVERS_MARRY = 10075;
        //**离婚仪式 
        public const int NPC_ID_LOVERS_DIVORCE = 10076;
    }
}
