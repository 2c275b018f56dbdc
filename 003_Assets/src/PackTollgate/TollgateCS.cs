/*
 * Defines the message classes of the PackTollgate package for a serialization framework under
 * PBBase: a raid reward record, a raid state record that holds a list of those rewards, a request
 * with no fields, and two messages that each carry one raid state. Each class keeps its values in
 * private backing fields behind get/set properties. On the first call, each class's static
 * GetPBMsgInfo builds a CPBMessageInfo naming the package, the message and the type to create,
 * plus one CPBFieldInfo per field, and caches it. Nested message fields pass in the nested class's
 * own GetPBMsgInfo result. So building a wrapper message's metadata also builds TollgateRaid's,
 * and that in turn builds TollgateRaidReward's.
 */
using System;
using System.Collections.Generic;
namespace PackTollgate
{
	#region Serializable message structure class
	/// <summary>
	/// One reward entry, keyed by raid_num, with a list of ints under reward_equips and optional
	/// silver and exp amounts; TollgateRaid holds a list of these.
	/// </summary>
	public class TollgateRaidReward : PBBase.IPBData
	{
		public byte raid_num
		{
			set{ _raid_num = value;}
			// Reading raid_num before any value is set throws InvalidOperationException, because
			// _raid_num starts as null and Value is read without a check.
			get{return _raid_num.Value;}
		}
		public List<int> reward_equips
		{
			set{ _reward_equips = value;}
			get{return _reward_equips;}
		}
		public int? reward_silver
		{
			set{ _reward_silver = value;}
			get{return _reward_silver;}
		}
		public int? reward_exp
		{
			set{ _reward_exp = value;}
			get{return _reward_exp;}
		}
		#region Pro buffers Framework encapsulation code,Don't modify them please!
		static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		/// <summary>
		/// _raid_num is the only backing field here that starts null; the nullable int fields below
		/// start at 0 from new int(), so they read as 0 until a caller sets them, possibly to null.
		/// </summary>
		private byte? _raid_num = null;
		/// <summary>
		/// Starts as an empty list so callers can Add without creating one; the setter can still
		/// replace it, null included.
		/// </summary>
		private List<int> _reward_equips = new List<int>();
		private int? _reward_silver = new int();
		private int? _reward_exp = new int();
		public TollgateRaidReward ()
		{
		}
		/// <summary>
		/// Builds the metadata only when gs_PBMsgInfo is still null and stores it there, so every
		/// later call returns the same object.
		/// </summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackTollgate";
				gs_PBMsgInfo.strMsgName = "TollgateRaidReward";
				gs_PBMsgInfo.tpCreateMsg = typeof(TollgateRaidReward);
				PBBase.CPBFieldInfo tpFldInfo = null;
				// The leading number in each field entry runs 1 to 4 in declaration order, and the
				// name string matches the property it describes.
				tpFldInfo = new PBBase.CPBFieldInfo(1,"raid_num",false,false,null,typeof(byte),14,false,false);
				gs_PBMsgInfo.AddFldInfo(tpFldInfo);
				tpFldInfo = new PBBase.CPBFieldInfo(2,"reward_equips",true,true,null,typeof(List<int>),12,false,false);
				gs_PBMsgInfo.AddFldInfo(tpFldInfo);
				tpFldInfo = new PBBase.CPBFieldInfo(3,"reward_silver",false,true,null,typeof(int),12,false,false);
				gs_PBMsgInfo.AddFldInfo(tpFldInfo);
				tpFldInfo = new PBBase.CPBFieldInfo(4,"reward_exp",false,true,null,typeof(int),12,false,false);
				gs_PBMsgInfo.AddFldInfo(tpFldInfo);
				// AddFldInfoFinished comes after the last AddFldInfo, so the field list is closed
				// before the cached object is first returned.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		#endregion
	}
	/// <summary>
	/// Raid state for one scene_id: a count, the list of reward entries, and several int and byte
	/// values, each 0 by default.
	/// </summary>
	public class TollgateRaid : PBBase.IPBData
	{
		public int? scene_id
		{
			set{ _scene_id = value;}
			get{return _scene_id;}
		}
		public byte? raid_times
		{
			set{ _raid_times = value;}
			get{return _raid_times;}
		}
		public List<TollgateRaidReward> rewards
		{
			set{ _rewards = value;}
			get{return _rewards;}
		}
		public byte? is_fetched
		{
			set{ _is_fetched = value;}
			get{return _is_fetched;}
		}
		public int? start_time
		{
			set{ _start_time = value;}
			get{return _start_time;}
		}
		public int? cd_expire
		{
			set{ _cd_expire = value;}
			get{return _cd_expire;}
		}
		public int? speed_cd_cnt
		{
			set{ _speed_cd_cnt = value;}
			get{return _speed_cd_cnt;}
		}
		#region Pro buffers Framework encapsulation code,Don't modify them please!
		static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		private int? _scene_id = new int();
		/// <summary>
		/// byte? fields start at 0 through new byte(), the same default the int? fields get.
		/// </summary>
		private byte? _raid_times = new byte();
		private List<TollgateRaidReward> _rewards = new List<TollgateRaidReward>();
		private byte? _is_fetched = new byte();
		private int? _start_time = new int();
		private int? _cd_expire = new int();
		private int? _speed_cd_cnt = new int();
		public TollgateRaid ()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackTollgate";
				gs_PBMsgInfo.strMsgName = "TollgateRaid";
				gs_PBMsgInfo.tpCreateMsg = typeof(TollgateRaid);
				PBBase.CPBFieldInfo tpFldInfo = null;
				tpFldInfo = new PBBase.CPBFieldInfo(1,"scene_id",false,true,null,typeof(int),12,false,false);
				gs_PBMsgInfo.AddFldInfo(tpFldInfo);
				tpFldInfo = new PBBase.CPBFieldInfo(2,"raid_times",false,true,null,typeof(byte),14,false,false);
				gs_PBMsgInfo.AddFldInfo(tpFldInfo);
				// Calling TollgateRaidReward.GetPBMsgInfo() here builds and caches the reward
				// metadata as part of building this message's; the list type is recorded alongside
				// it.
				tpFldInfo = new PBBase.CPBFieldInfo(3,"rewards",true,true,TollgateRaidReward.GetPBMsgInfo(),typeof(List<TollgateRaidReward>),21,false,false);
				gs_PBMsgInfo.AddFldInfo(tpFldInfo);
				tpFldInfo = new PBBase.CPBFieldInfo(4,"is_fetched",false,true,null,typeof(byte),14,false,false);
				gs_PBMsgInfo.AddFldInfo(tpFldInfo);
				tpFldInfo = new PBBase.CPBFieldInfo(5,"start_time",false,true,null,typeof(int),12,false,false);
				gs_PBMsgInfo.AddFldInfo(tpFldInfo);
				tpFldInfo = new PBBase.CPBFieldInfo(6,"cd_expire",false,true,null,typeof(int),12,false,false);
				gs_PBMsgInfo.AddFldInfo(tpFldInfo);
				tpFldInfo = new PBBase.CPBFieldInfo(7,"speed_cd_cnt",false,true,null,typeof(int),12,false,false);
				gs_PBMsgInfo.AddFldInfo(tpFldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		#endregion
	}
	/// <summary>
	/// Has no fields, so its metadata holds only the package, message name and type before
	/// AddFldInfoFinished.
	/// </summary>
	public class C2M_TOLLGATE_RAID_INFO_GET : PBBase.IPBData
	{
		#region Pro buffers Framework encapsulation code,Don't modify them please!
		static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public C2M_TOLLGATE_RAID_INFO_GET ()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackTollgate";
				gs_PBMsgInfo.strMsgName = "C2M_TOLLGATE_RAID_INFO_GET";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TOLLGATE_RAID_INFO_GET);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		#endregion
	}
	public class M2C_TOLLGATE_RAID_INFO_GET : PBBase.IPBData
	{
		public TollgateRaid tollgate_raid
		{
			set{ _tollgate_raid = value;}
			get{return _tollgate_raid;}
		}
		#region Pro buffers Framework encapsulation code,Don't modify them please!
		static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		/// <summary>
		/// Each instance starts with its own new TollgateRaid, so tollgate_raid is non-null unless
		/// a caller assigns null.
		/// </summary>
		private TollgateRaid _tollgate_raid = new TollgateRaid();
		public M2C_TOLLGATE_RAID_INFO_GET ()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackTollgate";
				gs_PBMsgInfo.strMsgName = "M2C_TOLLGATE_RAID_INFO_GET";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TOLLGATE_RAID_INFO_GET);
				PBBase.CPBFieldInfo tpFldInfo = null;
				// Field 1 links to TollgateRaid's cached metadata, which is built here if no
				// earlier call has built it.
				tpFldInfo = new PBBase.CPBFieldInfo(1,"tollgate_raid",false,false,TollgateRaid.GetPBMsgInfo(),typeof(TollgateRaid),21,false,false);
				gs_PBMsgInfo.AddFldInfo(tpFldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		#endregion
	}
	/// <summary>
	/// Same layout as M2C_TOLLGATE_RAID_INFO_GET; only the message name and created type differ,
	/// and both reuse TollgateRaid's single cached metadata object.
	/// </summary>
	public class M2C_TOLLGATE_RAID_INFO_UPDATE : PBBase.IPBData
	{
		public TollgateRaid tollgate_raid
		{
			set{ _tollgate_raid = value;}
			get{return _tollgate_raid;}
		}
		#region Pro buffers Framework encapsulation code,Don't modify them please!
		static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		private TollgateRaid _tollgate_raid = new TollgateRaid();
		public M2C_TOLLGATE_RAID_INFO_UPDATE ()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackTollgate";
				gs_PBMsgInfo.strMsgName = "M2C_TOLLGATE_RAID_INFO_UPDATE";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TOLLGATE_RAID_INFO_UPDATE);
				PBBase.CPBFieldInfo tpFldInfo = null;
				tpFldInfo = new PBBase.CPBFieldInfo(1,"tollgate_raid",false,false,TollgateRaid.GetPBMsgInfo(),typeof(TollgateRaid),21,false,false);
				gs_PBMsgInfo.AddFldInfo(tpFldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		#endregion
	}}
#endregion
