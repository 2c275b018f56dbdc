/*
 * Defines pkm2c_global_arena_pk_finish, a message with eleven fields tagged 1 to 11. It carries
 * passive_arena_id, the bool flags is_win, is_changed, is_need_pk, is_uprank and is_score_change,
 * and the int values reward_equip_id, reward_equip_num, reward_honour, score and rank.
 * GetPBMsgInfo builds the description once, adding each field in tag order before calling
 * AddFldInfoFinished, and returns the cached static on later calls. Each value sits in a Nullable
 * backing field, so an unset field is distinct from false or zero, and its getter throws until the
 * field is assigned.
 */
using System;
namespace PackGlobalArena
{
    // C++定义pkm2c_global_arena_pk_finish
    public class PKM2C_GLOBAL_ARENA_PK_FINISH : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The first call creates and caches the description. gs_PBMsgInfo is assigned before
            // the fields are added, and the else branch returns that same object without
            // rebuilding it.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGlobalArena";
                gs_PBMsgInfo.strMsgName = "pkm2c_global_arena_pk_finish";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_GLOBAL_ARENA_PK_FINISH);
                //[1] = passive_arena_id
                PBBase.CPBFieldInfo fldinfo_passive_arena_id = new PBBase.CPBFieldInfo(1,"passive_arena_id",false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo_passive_arena_id);
                //[2] = is_win
                PBBase.CPBFieldInfo fldinfo_is_win = new PBBase.CPBFieldInfo(2,"is_win",false,false,null,typeof(bool),(int)PBBase.PBMSG_DATATYPE.PBDT_BOOL,false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo_is_win);
                //[3] = is_changed
                PBBase.CPBFieldInfo fldinfo_is_changed = new PBBase.CPBFieldInfo(3,"is_changed",false,false,null,typeof(bool),(int)PBBase.PBMSG_DATATYPE.PBDT_BOOL,false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo_is_changed);
                //[4] = is_need_pk
                PBBase.CPBFieldInfo fldinfo_is_need_pk = new PBBase.CPBFieldInfo(4,"is_need_pk",false,false,null,typeof(bool),(int)PBBase.PBMSG_DATATYPE.PBDT_BOOL,false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo_is_need_pk);
                //[5] = reward_equip_id
                PBBase.CPBFieldInfo fldinfo_reward_equip_id = new PBBase.CPBFieldInfo(5,"reward_equip_id",false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo_reward_equip_id);
                //[6] = reward_equip_num
                PBBase.CPBFieldInfo fldinfo_reward_equip_num = new PBBase.CPBFieldInfo(6,"reward_equip_num",false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo_reward_equip_num);
                //[7] = reward_honour
                PBBase.CPBFieldInfo fldinfo_reward_honour = new PBBase.CPBFieldInfo(7,"reward_honour",false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo_reward_honour);
                //[8] = is_uprank
                PBBase.CPBFieldInfo fldinfo_is_uprank = new PBBase.CPBFieldInfo(8,"is_uprank",false,false,null,typeof(bool),(int)PBBase.PBMSG_DATATYPE.PBDT_BOOL,false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo_is_uprank);
                //[9] = score
                PBBase.CPBFieldInfo fldinfo_score = new PBBase.CPBFieldInfo(9,"score",false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo_score);
                //[10] = is_score_change
                PBBase.CPBFieldInfo fldinfo_is_score_change = new PBBase.CPBFieldInfo(10,"is_score_change",false,false,null,typeof(bool),(int)PBBase.PBMSG_DATATYPE.PBDT_BOOL,false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo_is_score_change);
                //[11] = rank
                PBBase.CPBFieldInfo fldinfo_rank = new PBBase.CPBFieldInfo(11,"rank",false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo_rank);
                // Finishing happens only on the building call, after tag 11 has been added.
                gs_PBMsgInfo.AddFldInfoFinished();
                return gs_PBMsgInfo;
            }
            else
            {
                return gs_PBMsgInfo;
            }
        }
        #region 属性定义
        //passive_arena_id 字段的属性.
        private System.Nullable<int> _passive_arena_id = null;
        public int passive_arena_id
        {
            get { return _passive_arena_id.Value; }
            set { _passive_arena_id = value;}
         }//is_win 字段的属性.
        private System.Nullable<bool> _is_win = null;
        public bool is_win
        {
            get { return _is_win.Value; }
            set { _is_win = value;}
         }//is_changed 字段的属性.
        private System.Nullable<bool> _is_changed = null;
        public bool is_changed
        {
            get { return _is_changed.Value; }
            set { _is_changed = value;}
         }//is_need_pk 字段的属性.
        private System.Nullable<bool> _is_need_pk = null;
        public bool is_need_pk
        {
            get { return _is_need_pk.Value; }
            set { _is_need_pk = value;}
         }//reward_equip_id 字段的属性.
        private System.Nullable<int> _reward_equip_id = null;
        public int reward_equip_id
        {
            get { return _reward_equip_id.Value; }
            set { _reward_equip_id = value;}
         }//reward_equip_num 字段的属性.
        private System.Nullable<int> _reward_equip_num = null;
        public int reward_equip_num
        {
            get { return _reward_equip_num.Value; }
            set { _reward_equip_num = value;}
         }//reward_honour 字段的属性.
        private System.Nullable<int> _reward_honour = null;
        public int reward_honour
        {
            get { return _reward_honour.Value; }
            set { _reward_honour = value;}
         }//is_uprank 字段的属性.
        private System.Nullable<bool> _is_uprank = null;
        public bool is_uprank
        {
            get { return _is_uprank.Value; }
            set { _is_uprank = value;}
         }//score 字段的属性.
        /// <summary>
        /// score is an int here as in ArenaPKLog, but it sits at a different tag (9 here, 2 there).
        /// </summary>
        private System.Nullable<int> _score = null;
        public int score
        {
            get { return _score.Value; }
            set { _score = value;}
         }//is_score_change 字段的属性.
        private System.Nullable<bool> _is_score_change = null;
        public bool is_score_change
        {
            get { return _is_score_change.Value; }
            set { _is_score_change = value;}
         }//rank 字段的属性.
        /// <summary>
        /// rank is the last field. A new instance from the constructor has all eleven fields unset.
        /// </summary>
        private System.Nullable<int> _rank = null;
        public int rank
        {
            get { return _rank.Value; }
            set { _rank = value;}
         }
        #endregion
        //构造函数
        public  PKM2C_GLOBAL_ARENA_PK_FINISH()
        {
        }
    }
}
