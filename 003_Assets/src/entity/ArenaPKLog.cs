namespace entity
{
    ///竞技场pk详情(最新30条);
    public class ArenaPKLog
    {
        /// <summary> 
        ///我的cid 
        ///</summary>  
        public int cid;
        /// <summary> 
        ///我的排名 
        ///</summary>  
        public int rank;
        /// <summary> 
        ///我的昵称 
        ///</summary>  
        public string nick;
        /// <summary> 
        ///我的战力 
        ///</summary>  
        public int fight_capacity;
        /// <summary> 
        ///对手cid 
        ///</summary>  
        public int passive_pk_cid;
        /// <summary> 
        ///对手排名 
        ///</summary>  
        public int passive_pk_rank;
        /// <summary> 
        ///对手昵称 
        ///</summary>  
        public string passive_pk_nick;
        /// <summary> 
        ///对手战力 
        ///</summary>  
        public int passive_fight_capacity;
        /// <summary> 
        ///是否胜利
        ///</summary>  
        public int is_win;
        /// <summary> 
        ///是否上升 
        ///</summary>  
        public int is_uprank;
        /// <summary> 
        ///pk发生时间 
        ///</summary>  
        public string created;
    }
}
