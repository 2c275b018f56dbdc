/*
 * Describes the PackDaojianjue message types as PBBase.IPBData classes, each holding its own
 * fields and publishing a CPBMessageInfo table with the message name, package, type to create and
 * field list. Each class builds that table lazily in GetPBMsgInfo on the first call, caches it in
 * a static field and returns the same instance afterwards. Repeated-message fields link the
 * tables: M2C_DJJ_FINISH pulls in daojj_result, which pulls in daojj_ch_result, and
 * M2C_DJJ_VS_INFO pulls in daojj_rank, so building an outer table builds the inner ones first.
 * Scalar fields are stored as nullables, and most properties unwrap them with .Value, so reading
 * one that was never set throws InvalidOperationException.
 */
using System.Collections.Generic ; 
namespace PackDaojianjue
{
	/// <summary>
	/// Carries two camp scores, a list of daojj_rank entries and two boss values; a new instance
	/// starts with every field unset.
	/// </summary>
	public class M2C_DJJ_VS_INFO : PBBase.IPBData  
	{ 
		/// <summary>
		/// Shared by all instances of this class; stays null until the first GetPBMsgInfo call
		/// fills it.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

		/// <summary>
		/// Nullable backing lets an unset value differ from zero, but the public property hides
		/// this by unwrapping.
		/// </summary>
		private int? _score_camp_a ;
		
		private int? _score_camp_b ;

		private System.Collections.Generic.List<daojj_rank> _top_list ;

		private uint? _boss_create_time ;

		private bool? _is_boss_create ;

        public M2C_DJJ_VS_INFO()
        {
        }
		
		/// <summary>
		/// Builds the table once: the name, the package and the type to instantiate, then one
		/// CPBFieldInfo per field in field-number order 1 to 5, then AddFldInfoFinished. Later
		/// calls skip the block and return the cached table.
		/// </summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo() ;
				
				gs_PBMsgInfo.strMsgName = @"M2C_DJJ_VS_INFO";

				gs_PBMsgInfo.strPkgName = @"PackDaojianjue";

				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_DJJ_VS_INFO);

				

				PBBase.CPBFieldInfo fieldInfoSelf;
				
				
				// Each entry gives the field number (unique within this message), the name, two
				// flags, the nested table (null for scalars), the CLR type and a numeric code; in
				// this file that code is the same for every field of the same kind, such as 12 for
				// each int field.
				fieldInfoSelf = new PBBase.CPBFieldInfo(1, @"score_camp_a", false, false, null, typeof(int), 12, false, false) ;
				gs_PBMsgInfo.AddFldInfo(fieldInfoSelf);
				fieldInfoSelf = new PBBase.CPBFieldInfo(2, @"score_camp_b", false, false, null, typeof(int), 12, false, false) ;
				gs_PBMsgInfo.AddFldInfo(fieldInfoSelf);
				// Repeated nested-message field: both flags are true and daojj_rank's own table is
				// passed, so calling this method also builds that table if it does not exist yet.
				fieldInfoSelf = new PBBase.CPBFieldInfo(3, @"top_list", true, true, daojj_rank.GetPBMsgInfo(), typeof(System.Collections.Generic.List<daojj_rank>), 21, false, false) ;
				gs_PBMsgInfo.AddFldInfo(fieldInfoSelf);
				fieldInfoSelf = new PBBase.CPBFieldInfo(4, @"boss_create_time", false, false, null, typeof(uint), 16, false, false) ;
				gs_PBMsgInfo.AddFldInfo(fieldInfoSelf);
				fieldInfoSelf = new PBBase.CPBFieldInfo(5, @"is_boss_create", false, false, null, typeof(bool), 17, false, false) ;
				gs_PBMsgInfo.AddFldInfo(fieldInfoSelf);

				
				// Runs once, after the last AddFldInfo, so it sees the complete field list.
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo ;
		}

		// int score_camp_a
		public int score_camp_a
		{
			get { 
				// Throws InvalidOperationException if score_camp_a was never set; a stored 0 is a
				// set value and reads back as 0.
				return _score_camp_a.Value;
			}
			set { 
				this._score_camp_a = value;
			}
		}


		// int score_camp_b
		public int score_camp_b
		{
			get { 
				return _score_camp_b.Value;
			}
			set { 
				this._score_camp_b = value;
			}
		}


		// System.Collections.Generic.List<daojj_rank>
		public System.Collections.Generic.List<daojj_rank> top_list
		{
			get { 
				// Returns the stored list itself, or null when unset; the setter keeps the
				// caller's reference, so later changes to that list show up here too.
				return _top_list;
			}
			set { 
				this._top_list = value;
			}
		}


		// uint boss_create_time
		public uint boss_create_time
		{
			get { 
				// boss_create_time and is_boss_create are separate nullables: reading either one
				// unset throws, and one being set says nothing about the other.
				return _boss_create_time.Value;
			}
			set { 
				this._boss_create_time = value;
			}
		}


		// bool is_boss_create
		public bool is_boss_create
		{
			get { 
				return _is_boss_create.Value;
			}
			set { 
				this._is_boss_create = value;
			}
		}
	} ;

	/// <summary>
	/// One player's entry in a camp's ranked results: nick, rank, camp, score, kill counts, prof
	/// and head_id.
	/// </summary>
	public class daojj_ch_result : PBBase.IPBData  
	{ 
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

		private string _nick ;
		
		private int? _rank ;
		
		private int? _camp ;
		
		private int? _score ;
		
		private int? _total_kill_cnt ;
		
		private int? _max_cont_kill ;
		
		private int? _kill_boss_num ;

		private int? _prof ;

		private int? _head_id ;

        public daojj_ch_result()
        {
        }
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo() ;
				
				gs_PBMsgInfo.strMsgName = @"daojj_ch_result";

				gs_PBMsgInfo.strPkgName = @"PackDaojianjue";

				gs_PBMsgInfo.tpCreateMsg = typeof(daojj_ch_result);

				

				PBBase.CPBFieldInfo fieldInfoSelf;
				
				
				fieldInfoSelf = new PBBase.CPBFieldInfo(1, @"nick", false, false, null, typeof(string), 20, false, false) ;
				gs_PBMsgInfo.AddFldInfo(fieldInfoSelf);
				fieldInfoSelf = new PBBase.CPBFieldInfo(2, @"rank", false, false, null, typeof(int), 12, false, false) ;
				gs_PBMsgInfo.AddFldInfo(fieldInfoSelf);
				fieldInfoSelf = new PBBase.CPBFieldInfo(3, @"camp", false, false, null, typeof(int), 12, false, false) ;
				gs_PBMsgInfo.AddFldInfo(fieldInfoSelf);
				fieldInfoSelf = new PBBase.CPBFieldInfo(4, @"score", false, false, null, typeof(int), 12, false, false) ;
				gs_PBMsgInfo.AddFldInfo(fieldInfoSelf);
				fieldInfoSelf = new PBBase.CPBFieldInfo(5, @"total_kill_cnt", false, false, null, typeof(int), 12, false, false) ;
				gs_PBMsgInfo.AddFldInfo(fieldInfoSelf);
				fieldInfoSelf = new PBBase.CPBFieldInfo(6, @"max_cont_kill", false, false, null, typeof(int), 12, false, false) ;
				gs_PBMsgInfo.AddFldInfo(fieldInfoSelf);
				fieldInfoSelf = new PBBase.CPBFieldInfo(7, @"kill_boss_num", false, false, null, typeof(int), 12, false, false) ;
				gs_PBMsgInfo.AddFldInfo(fieldInfoSelf);
				fieldInfoSelf = new PBBase.CPBFieldInfo(8, @"prof", false, false, null, typeof(int), 12, false, false) ;
				gs_PBMsgInfo.AddFldInfo(fieldInfoSelf);
				// head_id differs from every other field here in its fourth argument (true), and
				// its property is int? rather than int.
				fieldInfoSelf = new PBBase.CPBFieldInfo(9, @"head_id", false, true, null, typeof(int), 12, false, false) ;
				gs_PBMsgInfo.AddFldInfo(fieldInfoSelf);

				
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo ;
		}

		// string nick
		public string nick
		{
			get { 
				// Returns null when unset instead of throwing, since string needs no nullable
				// wrapper.
				return _nick;
			}
			set { 
				this._nick = value;
			}
		}


		// int rank
		public int rank
		{
			get { 
				return _rank.Value;
			}
			set { 
				this._rank = value;
			}
		}


		// int camp
		public int camp
		{
			get { 
				return _camp.Value;
			}
			set { 
				this._camp = value;
			}
		}


		// int score
		public int score
		{
			get { 
				return _score.Value;
			}
			set { 
				this._score = value;
			}
		}


		// int total_kill_cnt
		public int total_kill_cnt
		{
			get { 
				return _total_kill_cnt.Value;
			}
			set { 
				this._total_kill_cnt = value;
			}
		}


		// int max_cont_kill
		public int max_cont_kill
		{
			get { 
				return _max_cont_kill.Value;
			}
			set { 
				this._max_cont_kill = value;
			}
		}


		// int kill_boss_num
		public int kill_boss_num
		{
			get { 
				return _kill_boss_num.Value;
			}
			set { 
				this._kill_boss_num = value;
			}
		}


		// int prof
		public int prof
		{
			get { 
				return _prof.Value;
			}
			set { 
				this._prof = value;
			}
		}


		// int head_id
		public int? head_id
		{
			// Unlike the other scalar properties, this passes the nullable through, so an unset
			// head_id reads as null rather than throwing.
			get { 
				return _head_id;
			}
			set { 
				this._head_id = value;
			}
		}
	} ;

	//道剑决游戏结算特效
	public class daojj_result : PBBase.IPBData  
	{ 
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

		private int? _camp ;
		
		private int? _score ;

		/// <summary>
		/// Each element is one player's entry; the list keeps whatever order the setter supplied,
		/// because nothing here sorts it.
		/// </summary>
		private System.Collections.Generic.List<daojj_ch_result> _ranked_result ;

        public daojj_result()
        {
        }
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo() ;
				
				gs_PBMsgInfo.strMsgName = @"daojj_result";

				gs_PBMsgInfo.strPkgName = @"PackDaojianjue";

				gs_PBMsgInfo.tpCreateMsg = typeof(daojj_result);

				

				PBBase.CPBFieldInfo fieldInfoSelf;
				
				
				fieldInfoSelf = new PBBase.CPBFieldInfo(1, @"camp", false, false, null, typeof(int), 12, false, false) ;
				gs_PBMsgInfo.AddFldInfo(fieldInfoSelf);
				fieldInfoSelf = new PBBase.CPBFieldInfo(2, @"score", false, false, null, typeof(int), 12, false, false) ;
				gs_PBMsgInfo.AddFldInfo(fieldInfoSelf);
				// Passes daojj_ch_result's table, so building this table builds that one first.
				fieldInfoSelf = new PBBase.CPBFieldInfo(3, @"ranked_result", true, true, daojj_ch_result.GetPBMsgInfo(), typeof(System.Collections.Generic.List<daojj_ch_result>), 21, false, false) ;
				gs_PBMsgInfo.AddFldInfo(fieldInfoSelf);

				
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo ;
		}

		// int camp
		public int camp
		{
			get { 
				return _camp.Value;
			}
			set { 
				this._camp = value;
			}
		}


		// int score
		public int score
		{
			get { 
				return _score.Value;
			}
			set { 
				this._score = value;
			}
		}


		// System.Collections.Generic.List<daojj_ch_result>
		public System.Collections.Generic.List<daojj_ch_result> ranked_result
		{
			get { 
				return _ranked_result;
			}
			set { 
				this._ranked_result = value;
			}
		}
	} ;

	/// <summary>
	/// Top of the result chain: win_camp plus a list of daojj_result, each of which holds its own
	/// list of daojj_ch_result.
	/// </summary>
	public class M2C_DJJ_FINISH : PBBase.IPBData  
	{ 
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

		private int? _win_camp ;

		private System.Collections.Generic.List<daojj_result> _result ;

        public M2C_DJJ_FINISH()
        {
        }
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo() ;
				
				gs_PBMsgInfo.strMsgName = @"M2C_DJJ_FINISH";

				gs_PBMsgInfo.strPkgName = @"PackDaojianjue";

				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_DJJ_FINISH);

				

				PBBase.CPBFieldInfo fieldInfoSelf;
				
				
				fieldInfoSelf = new PBBase.CPBFieldInfo(1, @"win_camp", false, false, null, typeof(int), 12, false, false) ;
				gs_PBMsgInfo.AddFldInfo(fieldInfoSelf);
				// Building this entry runs daojj_result.GetPBMsgInfo, which in turn runs
				// daojj_ch_result.GetPBMsgInfo, so the first call here builds all three tables.
				fieldInfoSelf = new PBBase.CPBFieldInfo(2, @"result", true, true, daojj_result.GetPBMsgInfo(), typeof(System.Collections.Generic.List<daojj_result>), 21, false, false) ;
				gs_PBMsgInfo.AddFldInfo(fieldInfoSelf);

				
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo ;
		}

		// int win_camp
		public int win_camp
		{
			get { 
				return _win_camp.Value;
			}
			set { 
				this._win_camp = value;
			}
		}


		// System.Collections.Generic.List<daojj_result>
		public System.Collections.Generic.List<daojj_result> result
		{
			get { 
				return _result;
			}
			set { 
				this._result = value;
			}
		}
	} ;

	//玩家离开或回到所以交战区域后，受到的该数据包，通知客户端可以加入
	public class M2C_DJJ_LEAVE_INFO : PBBase.IPBData  
	{ 
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

		/// <summary>
		/// This message's only field; it stays unset until assigned.
		/// </summary>
		private uint? _can_join_time ;

        public M2C_DJJ_LEAVE_INFO()
        {
        }
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo() ;
				
				gs_PBMsgInfo.strMsgName = @"M2C_DJJ_LEAVE_INFO";

				gs_PBMsgInfo.strPkgName = @"PackDaojianjue";

				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_DJJ_LEAVE_INFO);

				

				PBBase.CPBFieldInfo fieldInfoSelf;
				
				
				fieldInfoSelf = new PBBase.CPBFieldInfo(1, @"can_join_time", false, false, null, typeof(uint), 16, false, false) ;
				gs_PBMsgInfo.AddFldInfo(fieldInfoSelf);

				
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo ;
		}

		// uint can_join_time
		public uint can_join_time
		{
			get { 
				// Like the other scalar getters, this throws InvalidOperationException when
				// can_join_time was never set, and this class offers no nullable accessor to test
				// it first.
				return _can_join_time.Value;
			}
			set { 
				this._can_join_time = value;
			}
		}
	} ;
}
