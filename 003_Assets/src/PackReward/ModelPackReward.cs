/*
 * Describes four message types so that a generic serializer in PBBase can read and write them,
 * each through a static GetPBMsgInfo that builds a CPBMessageInfo on first use and caches it in a
 * static field. The descriptors nest: M2C_REWARD_GET holds a Reward, Reward holds a RewardContent
 * in incomes, and RewardContent holds a list of RewardEquipItem. Each builder asks the nested type
 * for its own info while adding that field, so the first call on M2C_REWARD_GET builds the whole
 * chain. Values live in nullable backing fields, so an unset field stays distinct from zero.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PackReward
{
	/// <summary>
	/// Every property here is nullable or a reference, so any field can stay unset and read back as
	/// null, including the equips list.
	/// </summary>
	public class RewardContent : PBBase.IPBData
	{
		/// <summary>
		/// Shared by all instances and null until the first GetPBMsgInfo call fills it.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RewardContent()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Builds the descriptor only when the cache is empty; later calls return the same
			// cached object without rebuilding it.
			if (null == RewardContent.gs_PBMsgInfo)
			{
				RewardContent.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				RewardContent.gs_PBMsgInfo.strPkgName = "PackReward";
				RewardContent.gs_PBMsgInfo.strMsgName = "RewardContent";
				// Records the type to instantiate when a message of this name is created.
				RewardContent.gs_PBMsgInfo.tpCreateMsg = typeof( RewardContent);
				// The descriptor carries RewardEquipItem's own info, so RewardEquipItem's cache is
				// built here if it is still empty. The second flag is true only for this field,
				// the one typed as a List.
				PBBase.CPBFieldInfo indexed_field = new PBBase.CPBFieldInfo( 1,"equips", true, true, RewardEquipItem.GetPBMsgInfo(), typeof( List<RewardEquipItem>), 21, false, false );
				RewardContent.gs_PBMsgInfo.AddFldInfo( indexed_field);
				// The third flag is true for every field of this message, matching properties that
				// can hold null. In this file the code 20 goes with string fields, 16 with uint
				// fields and 21 with nested message types.
				RewardContent.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 2,"var1", false, true, null, typeof( string), 20, false, false ));
				RewardContent.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 3,"var2", false, true, null, typeof( string), 20, false, false ));
				RewardContent.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 4,"var3", false, true, null, typeof( string), 20, false, false ));
				RewardContent.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 5,"var4", false, true, null, typeof( string), 20, false, false ));
				RewardContent.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 6,"win_type", false, true, null, typeof( uint), 16, false, false ));
				RewardContent.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 7,"rank", false, true, null, typeof( uint), 16, false, false ));
				RewardContent.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 8,"score", false, true, null, typeof( uint), 16, false, false ));
				RewardContent.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 9,"color_equip1", false, true, null, typeof( uint), 16, false, false ));
				RewardContent.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 10,"color_equip2", false, true, null, typeof( uint), 16, false, false ));
				RewardContent.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 11,"var5", false, true, null, typeof( string), 20, false, false ));
				RewardContent.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 12,"var6", false, true, null, typeof( string), 20, false, false ));
				// Called once, after the last AddFldInfo. A new field belongs above this call,
				// numbered 13, the next free number.
				RewardContent.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return RewardContent.gs_PBMsgInfo;
		}
		
		/// <summary>
		/// Null until assigned. The getter returns the stored list itself, so items added through
		/// it show up in this message.
		/// </summary>
		private List<RewardEquipItem> _equips;
		public List<RewardEquipItem> equips
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._equips;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._equips = value;
			}
		}
		
		private string _var1;
		public string var1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._var1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._var1 = value;
			}
		}
		
		private string _var2;
		public string var2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._var2;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._var2 = value;
			}
		}
		
		private string _var3;
		public string var3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._var3;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._var3 = value;
			}
		}
		
		private string _var4;
		public string var4
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._var4;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._var4 = value;
			}
		}
		
		/// <summary>
		/// Stored as uint? so that an unset value reads back as null rather than 0.
		/// </summary>
		private uint? _win_type;
		public uint? win_type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._win_type;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._win_type = value;
			}
		}
		
		private uint? _rank;
		public uint? rank
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._rank;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._rank = value;
			}
		}
		
		private uint? _score;
		public uint? score
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._score;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._score = value;
			}
		}
		
		private uint? _color_equip1;
		public uint? color_equip1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._color_equip1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._color_equip1 = value;
			}
		}
		
		private uint? _color_equip2;
		public uint? color_equip2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._color_equip2;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._color_equip2 = value;
			}
		}
		
		private string _var5;
		public string var5
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._var5;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._var5 = value;
			}
		}
		
		private string _var6;
		public string var6
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._var6;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._var6 = value;
			}
		}
	}
	
	
	/// <summary>
	/// Six of its uint properties expose plain uint over nullable backing fields; only share_id and
	/// incomes can read back as null.
	/// </summary>
	public class Reward : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Reward()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (null == Reward.gs_PBMsgInfo)
			{
				Reward.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				Reward.gs_PBMsgInfo.strPkgName = "PackReward";
				Reward.gs_PBMsgInfo.strMsgName = "Reward";
				Reward.gs_PBMsgInfo.tpCreateMsg = typeof( Reward);
				// Here the third flag is false for each field whose property is plain uint and
				// true only for share_id and incomes, the two that may be absent.
				PBBase.CPBFieldInfo indexed_field = new PBBase.CPBFieldInfo( 1,"sort_id", false, false, null, typeof( uint), 16, false, false );
				Reward.gs_PBMsgInfo.AddFldInfo( indexed_field);
				Reward.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 2,"id", false, false, null, typeof( uint), 16, false, false ));
				Reward.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 3,"title_id", false, false, null, typeof( uint), 16, false, false ));
				Reward.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 4,"intro_id", false, false, null, typeof( uint), 16, false, false ));
				Reward.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 5,"share_id", false, true, null, typeof( uint), 16, false, false ));
				Reward.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 6,"timestamp", false, false, null, typeof( uint), 16, false, false ));
				// Nests RewardContent's descriptor, which also pulls in RewardEquipItem's when it
				// has not been built yet.
				Reward.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 7,"incomes", false, true, RewardContent.GetPBMsgInfo(), typeof( RewardContent), 21, false, false ));
				Reward.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 8,"module_id", false, false, null, typeof( uint), 16, false, false ));
				Reward.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return Reward.gs_PBMsgInfo;
		}
		
		/// <summary>
		/// The getter reads .Value, so on a new Reward, reading sort_id before any assignment
		/// throws InvalidOperationException. Assigning 5 stores 5 and later reads return 5.
		/// </summary>
		private uint? _sort_id;
		public uint sort_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Same unset rule applies to id, title_id, intro_id, timestamp and module_id
				// below.
				return this._sort_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._sort_id = value;
			}
		}
		
		private uint? _id;
		public uint id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._id = value;
			}
		}
		
		private uint? _title_id;
		public uint title_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._title_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._title_id = value;
			}
		}
		
		private uint? _intro_id;
		public uint intro_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._intro_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._intro_id = value;
			}
		}
		
		private uint? _share_id;
		/// <summary>
		/// Unlike the fields around it, share_id keeps its nullable type in the property, so
		/// reading it unset yields null instead of throwing.
		/// </summary>
		public uint? share_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._share_id;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._share_id = value;
			}
		}
		
		private uint? _timestamp;
		public uint timestamp
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._timestamp.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._timestamp = value;
			}
		}
		
		/// <summary>
		/// Null until assigned; the getter returns the same RewardContent object that was stored.
		/// </summary>
		private RewardContent _incomes;
		public RewardContent incomes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._incomes;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._incomes = value;
			}
		}
		
		/// <summary>
		/// Reading module_id before it is set throws, like the other plain uint properties.
		/// </summary>
		private uint? _module_id;
		public uint module_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._module_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._module_id = value;
			}
		}
	}
	
	/// <summary>
	/// Carries a single sort_id field, described the same way as Reward's sort_id.
	/// </summary>
	public class C2M_REWARD_GET : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_REWARD_GET()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (null == C2M_REWARD_GET.gs_PBMsgInfo)
			{
				C2M_REWARD_GET.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				C2M_REWARD_GET.gs_PBMsgInfo.strPkgName = "PackReward";
				C2M_REWARD_GET.gs_PBMsgInfo.strMsgName = "C2M_REWARD_GET";
				C2M_REWARD_GET.gs_PBMsgInfo.tpCreateMsg = typeof( C2M_REWARD_GET);
				// Field 1 with the third flag false, matching the plain uint property below.
				PBBase.CPBFieldInfo indexed_field = new PBBase.CPBFieldInfo( 1,"sort_id", false, false, null, typeof( uint), 16, false, false );
				C2M_REWARD_GET.gs_PBMsgInfo.AddFldInfo( indexed_field);
				C2M_REWARD_GET.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2M_REWARD_GET.gs_PBMsgInfo;
		}
		
		private uint? _sort_id;
		/// <summary>
		/// Reading sort_id on a new instance before setting it throws InvalidOperationException
		/// from Nullable.Value.
		/// </summary>
		public uint sort_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._sort_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._sort_id = value;
			}
		}
	}
	
	/// <summary>
	/// Pairs a sort_id with an optional nested Reward.
	/// </summary>
	public class M2C_REWARD_GET : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_REWARD_GET()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (null == M2C_REWARD_GET.gs_PBMsgInfo)
			{
				M2C_REWARD_GET.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				M2C_REWARD_GET.gs_PBMsgInfo.strPkgName = "PackReward";
				M2C_REWARD_GET.gs_PBMsgInfo.strMsgName = "M2C_REWARD_GET";
				M2C_REWARD_GET.gs_PBMsgInfo.tpCreateMsg = typeof( M2C_REWARD_GET);
				PBBase.CPBFieldInfo indexed_field = new PBBase.CPBFieldInfo( 1,"sort_id", false, false, null, typeof( uint), 16, false, false );
				M2C_REWARD_GET.gs_PBMsgInfo.AddFldInfo( indexed_field);
				// Calling Reward.GetPBMsgInfo here builds the Reward, RewardContent and
				// RewardEquipItem descriptors in turn if their caches are still empty, so all
				// three exist once this line finishes.
				M2C_REWARD_GET.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 2,"reward", false, true, Reward.GetPBMsgInfo(), typeof( Reward), 21, false, false ));
				M2C_REWARD_GET.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_REWARD_GET.gs_PBMsgInfo;
		}
		
		private uint? _sort_id;
		/// <summary>
		/// As in the other types, a read before assignment throws rather than returning 0.
		/// </summary>
		public uint sort_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._sort_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._sort_id = value;
			}
		}
		
		/// <summary>
		/// Null until assigned; a caller reading reward should expect null when no Reward was set.
		/// </summary>
		private Reward _reward;
		public Reward reward
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._reward;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._reward = value;
			}
		}
	}
}
