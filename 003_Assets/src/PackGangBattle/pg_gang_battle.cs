/*
 * Defines the message classes of the gang_battle package: a member record, a request and response
 * pair for the top list, an equipment reward record and a reward request. Each class builds one
 * static CPBMessageInfo on first request, holding its package name, message name and numbered
 * fields, and caches it for later calls. The response's metadata calls the GetPBMsgInfo of its
 * nested record types, so each element description exists before the container's field entry
 * refers to it. Scalar values live in nullable backing fields, so a value that was never set
 * differs from zero.
 */
using System.Collections.Generic;
using PBBase;
namespace PackGangBattle
{
    /// <summary>
    /// One member's record: a nick plus three integer counters, each assigned through its property.
    /// </summary>
    public class member_info : global::PBBase.IPBData
    {
        /// <summary>
        /// Stays null until the first GetPBMsgInfo call. After that it is shared by every
        /// member_info instance and every caller.
        /// </summary>
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Builds the field table only while the cache is empty, so later calls return the same
        /// object. Field tags 1 to 4 follow the order of the private fields below.
        /// </summary>
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo() 
        {
            if (member_info.gs_PBMsgInfo == null)
            {
                // The instance is stored in the static field before the fields are added. A call
                // made again during setup would get this partly filled object.
                member_info.gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                member_info.gs_PBMsgInfo.tpCreateMsg = typeof(member_info);
                member_info.gs_PBMsgInfo.strPkgName = "gang_battle";
                member_info.gs_PBMsgInfo.strMsgName = "member_info";
                global::PBBase.CPBFieldInfo fldinfo;
                // The arguments are the tag, the name, two flags, the nested message info and the
                // CLR type, followed by a numeric code and two more flags. Across this package,
                // the first flag is true only on List fields.
                fldinfo = new global::PBBase.CPBFieldInfo(1,"nick",false,false,null, typeof(string), 20,false, false);
                member_info.gs_PBMsgInfo.AddFldInfo(fldinfo);
                fldinfo = new global::PBBase.CPBFieldInfo(2,"win_time",false,false,null, typeof(int), 12,false, false);
                member_info.gs_PBMsgInfo.AddFldInfo(fldinfo);
                fldinfo = new global::PBBase.CPBFieldInfo(3,"lose_time",false,false,null, typeof(int), 12,false, false);
                member_info.gs_PBMsgInfo.AddFldInfo(fldinfo);
                fldinfo = new global::PBBase.CPBFieldInfo(4,"gang_jf",false,false,null, typeof(int), 12,false, false);
                member_info.gs_PBMsgInfo.AddFldInfo(fldinfo);
                // Runs once, after the last AddFldInfo, to close the field list. Fields added
                // after this call are outside the sequence this file follows.
                member_info.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return member_info.gs_PBMsgInfo;
        }

        private string _nick;
        /// <summary>
        /// Null means not assigned. The win_time getter reads .Value, so it throws
        /// InvalidOperationException until a value is set, even though 0 is a valid value.
        /// </summary>
        private int? _win_time;
        private int? _lose_time;
        private int? _gang_jf;
	
	    public member_info() 
	    {
	    }
        public string nick{
            get{return _nick;}
            set{_nick = value;}
        }
        public int win_time{
            // Throws when _win_time is null, so check that the message carries the field before
            // reading it.
            get{return _win_time.Value;}
            set{_win_time = value;}
        }
        public int lose_time{
            get{return _lose_time.Value;}
            set{_lose_time = value;}
        }
        public int gang_jf{
            get{return _gang_jf.Value;}
            set{_gang_jf = value;}
        }

    }
    /// <summary>
    /// A request with no fields. Its name and package are all that identify it.
    /// </summary>
    public class C2B_GANG_BATTLE_GET_TOPLIST : global::PBBase.IPBData
    {
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo() 
        {
            if (C2B_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo == null)
            {
                C2B_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                C2B_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_BATTLE_GET_TOPLIST);
                C2B_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo.strPkgName = "gang_battle";
                C2B_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo.strMsgName = "C2B_GANG_BATTLE_GET_TOPLIST";
                // AddFldInfoFinished is still called on an empty message, keeping the same setup
                // sequence as messages that have fields.
                C2B_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2B_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo;
        }

	
	    public C2B_GANG_BATTLE_GET_TOPLIST() 
	    {
	    }
    }
    /// <summary>
    /// The response to the top-list request. It bundles ranking lists, the caller's gang, its
    /// members, a status value, city entries and four optional integer timing values.
    /// </summary>
    public class B2C_GANG_BATTLE_GET_TOPLIST : global::PBBase.IPBData
    {
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo() 
        {
            // Calls the GetPBMsgInfo of toplist, gang_info, member_info, final_toplist and
            // city_info while building. Those descriptions are created before this table is
            // complete.
            if (B2C_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo == null)
            {
                B2C_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                B2C_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_BATTLE_GET_TOPLIST);
                B2C_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo.strPkgName = "gang_battle";
                B2C_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo.strMsgName = "B2C_GANG_BATTLE_GET_TOPLIST";
                global::PBBase.CPBFieldInfo fldinfo;
                // The first flag is true because the field is a List. The second flag is true
                // here, as on every nested message field and on the int? fields at tags 8 to 11.
                fldinfo = new global::PBBase.CPBFieldInfo(1,"rank",true,true,global::PackGangBattle.toplist.GetPBMsgInfo(), typeof(List<global::PackGangBattle.toplist>), 21, false, false);
                B2C_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo.AddFldInfo(fldinfo);
                // gang is a single nested record, so the first flag is false. The second flag is
                // still set, as on the other message fields.
                fldinfo = new global::PBBase.CPBFieldInfo(2,"gang",false,true,global::PackGangBattle.gang_info.GetPBMsgInfo(), typeof(global::PackGangBattle.gang_info), 21, false, false);
                B2C_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo.AddFldInfo(fldinfo);
                fldinfo = new global::PBBase.CPBFieldInfo(3,"member",true,true,global::PackGangBattle.member_info.GetPBMsgInfo(), typeof(List<global::PackGangBattle.member_info>), 21, false, false);
                B2C_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo.AddFldInfo(fldinfo);
                // status is the only plain int in this message, and both of its flags are false,
                // as on member_info's counters.
                fldinfo = new global::PBBase.CPBFieldInfo(4,"status",false,false,null, typeof(int), 12,false, false);
                B2C_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo.AddFldInfo(fldinfo);
                // final_rank and last_final_rank use the same element description, final_toplist,
                // with tags 5 and 6 kept apart.
                fldinfo = new global::PBBase.CPBFieldInfo(5,"final_rank",true,true,global::PackGangBattle.final_toplist.GetPBMsgInfo(), typeof(List<global::PackGangBattle.final_toplist>), 21, false, false);
                B2C_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo.AddFldInfo(fldinfo);
                fldinfo = new global::PBBase.CPBFieldInfo(6,"last_final_rank",true,true,global::PackGangBattle.final_toplist.GetPBMsgInfo(), typeof(List<global::PackGangBattle.final_toplist>), 21, false, false);
                B2C_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo.AddFldInfo(fldinfo);
                fldinfo = new global::PBBase.CPBFieldInfo(7,"city",true,true,global::PackGangBattle.city_info.GetPBMsgInfo(), typeof(List<global::PackGangBattle.city_info>), 21, false, false);
                B2C_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo.AddFldInfo(fldinfo);
                // Unlike status, this field's property is int?, so callers get null instead of an
                // exception when the value is missing.
                fldinfo = new global::PBBase.CPBFieldInfo(8,"juesai_end_time",false,true,null, typeof(int), 12,false, false);
                B2C_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo.AddFldInfo(fldinfo);
                fldinfo = new global::PBBase.CPBFieldInfo(9,"chusai_end_time",false,true,null, typeof(int), 12,false, false);
                B2C_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo.AddFldInfo(fldinfo);
                fldinfo = new global::PBBase.CPBFieldInfo(10,"juesai_start_time",false,true,null, typeof(int), 12,false, false);
                B2C_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo.AddFldInfo(fldinfo);
                fldinfo = new global::PBBase.CPBFieldInfo(11,"join_gang_time_limit",false,true,null, typeof(int), 12,false, false);
                B2C_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo.AddFldInfo(fldinfo);
                B2C_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return B2C_GANG_BATTLE_GET_TOPLIST.gs_PBMsgInfo;
        }

        /// <summary>
        /// The List fields start as null. Nothing here creates them, so callers must check for null
        /// or assign a new List before adding items.
        /// </summary>
        private List<global::PackGangBattle.toplist> _rank;
        private global::PackGangBattle.gang_info _gang;
        private List<global::PackGangBattle.member_info> _member;
        /// <summary>
        /// Backs a non-nullable property, so reading status before it is set throws.
        /// </summary>
        private int? _status;
        private List<global::PackGangBattle.final_toplist> _final_rank;
        private List<global::PackGangBattle.final_toplist> _last_final_rank;
        private List<global::PackGangBattle.city_info> _city;
        private int? _juesai_end_time;
        private int? _chusai_end_time;
        private int? _juesai_start_time;
        private int? _join_gang_time_limit;
	
	    public B2C_GANG_BATTLE_GET_TOPLIST() 
	    {
	    }
        public List<global::PackGangBattle.toplist> rank{
            get{return _rank;}
            set{_rank = value;}
        }
        public global::PackGangBattle.gang_info gang{
            get{return _gang;}
            set{_gang = value;}
        }
        public List<global::PackGangBattle.member_info> member{
            get{return _member;}
            set{_member = value;}
        }
        /// <summary>
        /// Reading this before status is assigned throws InvalidOperationException, because the
        /// getter unwraps .Value.
        /// </summary>
        public int status{
            get{return _status.Value;}
            set{_status = value;}
        }
        public List<global::PackGangBattle.final_toplist> final_rank{
            get{return _final_rank;}
            set{_final_rank = value;}
        }
        public List<global::PackGangBattle.final_toplist> last_final_rank{
            get{return _last_final_rank;}
            set{_last_final_rank = value;}
        }
        public List<global::PackGangBattle.city_info> city{
            get{return _city;}
            set{_city = value;}
        }
        /// <summary>
        /// Passes the nullable value straight through. This differs from status, which unwraps its
        /// value.
        /// </summary>
        public int? juesai_end_time{
            get{return _juesai_end_time;}
            set{_juesai_end_time = value;}
        }
        public int? chusai_end_time{
            get{return _chusai_end_time;}
            set{_chusai_end_time = value;}
        }
        public int? juesai_start_time{
            get{return _juesai_start_time;}
            set{_juesai_start_time = value;}
        }
        public int? join_gang_time_limit{
            get{return _join_gang_time_limit;}
            set{_join_gang_time_limit = value;}
        }

    }

    /// <summary>
    /// One equipment reward: an item id and a count, both unsigned.
    /// </summary>
    public class equip_reward : global::PBBase.IPBData
    {
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo() 
        {
            if (equip_reward.gs_PBMsgInfo == null)
            {
                equip_reward.gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                equip_reward.gs_PBMsgInfo.tpCreateMsg = typeof(equip_reward);
                equip_reward.gs_PBMsgInfo.strPkgName = "gang_battle";
                equip_reward.gs_PBMsgInfo.strMsgName = "equip_reward";
                global::PBBase.CPBFieldInfo fldinfo;
                // Both fields are typed uint, and both use the same numeric code, which differs
                // from the one the int fields use.
                fldinfo = new global::PBBase.CPBFieldInfo(1,"equip_id",false,false,null, typeof(uint), 16,false, false);
                equip_reward.gs_PBMsgInfo.AddFldInfo(fldinfo);
                fldinfo = new global::PBBase.CPBFieldInfo(2,"equip_num",false,false,null, typeof(uint), 16,false, false);
                equip_reward.gs_PBMsgInfo.AddFldInfo(fldinfo);
                equip_reward.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return equip_reward.gs_PBMsgInfo;
        }

        /// <summary>
        /// Null until assigned. Both getters below unwrap .Value and throw while their field is
        /// still null.
        /// </summary>
        private uint? _equip_id;
        private uint? _equip_num;
	
	    public equip_reward() 
	    {
	    }
        /// <summary>
        /// Accepts any uint, including 0. Only an unset value makes the getter fail.
        /// </summary>
        public uint equip_id{
            get{return _equip_id.Value;}
            set{_equip_id = value;}
        }
        public uint equip_num{
            get{return _equip_num.Value;}
            set{_equip_num = value;}
        }

    }
    /// <summary>
    /// A fieldless request, built the same way as the top-list request.
    /// </summary>
    public class C2B_GANG_BATTLE_GET_REWARD : global::PBBase.IPBData
    {
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo() 
        {
            if (C2B_GANG_BATTLE_GET_REWARD.gs_PBMsgInfo == null)
            {
                C2B_GANG_BATTLE_GET_REWARD.gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                C2B_GANG_BATTLE_GET_REWARD.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_BATTLE_GET_REWARD);
                C2B_GANG_BATTLE_GET_REWARD.gs_PBMsgInfo.strPkgName = "gang_battle";
                C2B_GANG_BATTLE_GET_REWARD.gs_PBMsgInfo.strMsgName = "C2B_GANG_BATTLE_GET_REWARD";
                // Closes an empty field list, as the other fieldless message does.
                C2B_GANG_BATTLE_GET_REWARD.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2B_GANG_BATTLE_GET_REWARD.gs_PBMsgInfo;
        }

	
	    /// <summary>
	    /// Has nothing to initialise, because the class holds no instance fields.
	    /// </summary>
	    public C2B_GANG_BATTLE_GET_REWARD() 
	    {
	    }
    }
}
