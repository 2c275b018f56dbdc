/*
 * Defines wire messages for the PackMineralWar package, each pairing a lazily built, class-wide
 * CPBMessageInfo descriptor with typed properties over nullable backing fields. GetPBMsgInfo
 * creates the descriptor on the first call, sets the package name "region_server", the message
 * name and the type to instantiate, registers one CPBFieldInfo per field in field-number order,
 * and then calls AddFldInfoFinished. The two PKB2C_ classes that hold lists fetch their element
 * type's descriptor while building their own, so the pk_log and quality_num descriptors are cached
 * first. Most scalar properties unwrap their field with .Value, so reading one that was never
 * assigned throws InvalidOperationException.
 */
using System.Collections.Generic;
using UnityEngine;
using PBBase;
namespace PackMineralWar
{
//开采历史记录
public class C2PKB_MINERAL_WAR_GET_HISTORY: IPBData{


    /// <summary>
    /// One descriptor per class, shared by every instance; it stays null until GetPBMsgInfo first
    /// runs.
    /// </summary>
    private static CPBMessageInfo gs_PBMsgInfo;


        /// <summary>
        /// Nullable so that "never assigned" is a separate state from zero; the public property
        /// below hides that state.
        /// </summary>
        private uint? _history_modify_timestamp;


    public C2PKB_MINERAL_WAR_GET_HISTORY() {}	

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static CPBMessageInfo GetPBMsgInfo()
	{
		// Built only on the first call; every later call returns this same cached object without
		// touching the field list again.
		if (gs_PBMsgInfo == null)
		{
            gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "region_server";
			gs_PBMsgInfo.strMsgName = "C2PKB_MINERAL_WAR_GET_HISTORY";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_MINERAL_WAR_GET_HISTORY);
			
			// Field number 1, named history_modify_timestamp; each uint scalar in this file is
			// registered with code 16, while int scalars use 12.
			CPBFieldInfo _info_history_modify_timestamp = new CPBFieldInfo(1,"history_modify_timestamp" , false ,false, null, typeof(uint), 16, false, false);
			gs_PBMsgInfo.AddFldInfo(_info_history_modify_timestamp);

			// Every GetPBMsgInfo in this file ends with this call after its last AddFldInfo,
			// including the ones that register no fields at all.
			gs_PBMsgInfo.AddFldInfoFinished();
		}

		return gs_PBMsgInfo;
	}

#region PB FIELD
	public uint history_modify_timestamp
	{
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			// Nullable .Value throws InvalidOperationException when nothing was assigned, so read
			// this only after setting or decoding it.
			return _history_modify_timestamp.Value;
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_history_modify_timestamp = value;
		}
	}
#endregion


};


//开采历史记录
public class PKB2C_MINERAL_WAR_GET_HISTORY: IPBData{


    private static CPBMessageInfo gs_PBMsgInfo;


        private uint? _history_modify_timestamp;
        /// <summary>
        /// Null until assigned; the empty constructor creates no list.
        /// </summary>
        private List<pk_log> _historys;


    public PKB2C_MINERAL_WAR_GET_HISTORY() {}	

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static CPBMessageInfo GetPBMsgInfo()
	{
		if (gs_PBMsgInfo == null)
		{
            gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "region_server";
			gs_PBMsgInfo.strMsgName = "PKB2C_MINERAL_WAR_GET_HISTORY";
			gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_MINERAL_WAR_GET_HISTORY);
			
			// Same field number and name as in C2PKB_MINERAL_WAR_GET_HISTORY, so both classes
			// carry this timestamp as field 1.
			CPBFieldInfo _info_history_modify_timestamp = new CPBFieldInfo(1,"history_modify_timestamp" , false ,false, null, typeof(uint), 16, false, false);
			gs_PBMsgInfo.AddFldInfo(_info_history_modify_timestamp);
			// Field 2 passes pk_log's descriptor, so the first build of this message also triggers
			// pk_log.GetPBMsgInfo; the list fields in this file pass true, true and code 21 where
			// scalars pass false, false and null.
			CPBFieldInfo _info_historys = new CPBFieldInfo(2,"historys" , true ,true, pk_log.GetPBMsgInfo(), typeof(List<pk_log>), 21, false, false);
			gs_PBMsgInfo.AddFldInfo(_info_historys);

			gs_PBMsgInfo.AddFldInfoFinished();
		}

		return gs_PBMsgInfo;
	}

#region PB FIELD
	public uint history_modify_timestamp
	{
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			// Throws if the message was built or decoded without a timestamp.
			return _history_modify_timestamp.Value;
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_history_modify_timestamp = value;
		}
	}
	public List<pk_log> historys
	{
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			// Returns the stored reference itself, so adding to or clearing the list changes this
			// message, and it is null if never set.
			return _historys;
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_historys = value;
		}
	}
#endregion


};


//撤退援军
public class C2PKB_MINERAL_WAR_HELP_CANCEL: IPBData{


    private static CPBMessageInfo gs_PBMsgInfo;





    /// <summary>
    /// No fields: the message is told apart only by its name and type.
    /// </summary>
    public C2PKB_MINERAL_WAR_HELP_CANCEL() {}	

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static CPBMessageInfo GetPBMsgInfo()
	{
		if (gs_PBMsgInfo == null)
		{
            gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "region_server";
			gs_PBMsgInfo.strMsgName = "C2PKB_MINERAL_WAR_HELP_CANCEL";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_MINERAL_WAR_HELP_CANCEL);
			

			// With no AddFldInfo before it, the finished descriptor holds just the package,
			// message name and type.
			gs_PBMsgInfo.AddFldInfoFinished();
		}

		return gs_PBMsgInfo;
	}

#region PB FIELD
#endregion


};


//C2PKB_MINERAL_WAR_CANCEL_HELP_SELF
public class C2PKB_MINERAL_WAR_CANCEL_HELP_SELF: IPBData{


    /// <summary>
    /// Separate cache from C2PKB_MINERAL_WAR_HELP_CANCEL even though both messages register no
    /// fields.
    /// </summary>
    private static CPBMessageInfo gs_PBMsgInfo;





    public C2PKB_MINERAL_WAR_CANCEL_HELP_SELF() {}	

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static CPBMessageInfo GetPBMsgInfo()
	{
		if (gs_PBMsgInfo == null)
		{
            gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "region_server";
			gs_PBMsgInfo.strMsgName = "C2PKB_MINERAL_WAR_CANCEL_HELP_SELF";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_MINERAL_WAR_CANCEL_HELP_SELF);
			

			gs_PBMsgInfo.AddFldInfoFinished();
		}

		return gs_PBMsgInfo;
	}

#region PB FIELD
#endregion


};


//每个品质的队列数
public class quality_num: IPBData{


    private static CPBMessageInfo gs_PBMsgInfo;


        /// <summary>
        /// Four fields numbered 1 to 4, registered in that order below; only page_num is exposed as
        /// nullable.
        /// </summary>
        private int? _quality;
        private int? _total_num;
        private int? _free_num;
        private int? _page_num;


    public quality_num() {}	

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static CPBMessageInfo GetPBMsgInfo()
	{
		if (gs_PBMsgInfo == null)
		{
            gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "region_server";
			gs_PBMsgInfo.strMsgName = "quality_num";
			gs_PBMsgInfo.tpCreateMsg = typeof(quality_num);
			
			CPBFieldInfo _info_quality = new CPBFieldInfo(1,"quality" , false ,false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(_info_quality);
			CPBFieldInfo _info_total_num = new CPBFieldInfo(2,"total_num" , false ,false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(_info_total_num);
			CPBFieldInfo _info_free_num = new CPBFieldInfo(3,"free_num" , false ,false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(_info_free_num);
			// page_num passes true as its fourth argument where quality, total_num and free_num
			// pass false.
			CPBFieldInfo _info_page_num = new CPBFieldInfo(4,"page_num" , false ,true, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(_info_page_num);

			gs_PBMsgInfo.AddFldInfoFinished();
		}

		return gs_PBMsgInfo;
	}

#region PB FIELD
	public int quality
	{
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			// Unlike page_num, this unwraps with .Value and throws when quality was never set.
			return _quality.Value;
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_quality = value;
		}
	}
	public int total_num
	{
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return _total_num.Value;
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_total_num = value;
		}
	}
	public int free_num
	{
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return _free_num.Value;
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_free_num = value;
		}
	}
	/// <summary>
	/// Returns the nullable itself, so an unset page_num reads as null instead of throwing.
	/// </summary>
	public int? page_num
	{
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return _page_num;
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_page_num = value;
		}
	}
#endregion


};


//搜索各个品质队列数
public class C2PKB_MINERAL_WAR_GET_SEARCH_QUALITY_INFO: IPBData{


    private static CPBMessageInfo gs_PBMsgInfo;


        /// <summary>
        /// Single field, number 1 in the descriptor below.
        /// </summary>
        private int? _city_id;


    public C2PKB_MINERAL_WAR_GET_SEARCH_QUALITY_INFO() {}	

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static CPBMessageInfo GetPBMsgInfo()
	{
		if (gs_PBMsgInfo == null)
		{
            gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "region_server";
			gs_PBMsgInfo.strMsgName = "C2PKB_MINERAL_WAR_GET_SEARCH_QUALITY_INFO";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_MINERAL_WAR_GET_SEARCH_QUALITY_INFO);
			
			CPBFieldInfo _info_city_id = new CPBFieldInfo(1,"city_id" , false ,false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(_info_city_id);

			gs_PBMsgInfo.AddFldInfoFinished();
		}

		return gs_PBMsgInfo;
	}

#region PB FIELD
	public int city_id
	{
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			// Throws InvalidOperationException if city_id was never assigned before this is read.
			return _city_id.Value;
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_city_id = value;
		}
	}
#endregion


};


//搜索各个品质队列数回包
public class PKB2C_MINERAL_WAR_GET_SEARCH_QUALITY_INFO: IPBData{


    private static CPBMessageInfo gs_PBMsgInfo;


        /// <summary>
        /// city_id is registered as field 1 here too, with the same arguments as in the request
        /// class above.
        /// </summary>
        private int? _city_id;
        private List<quality_num> _quality_nums;


    public PKB2C_MINERAL_WAR_GET_SEARCH_QUALITY_INFO() {}	

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static CPBMessageInfo GetPBMsgInfo()
	{
		if (gs_PBMsgInfo == null)
		{
            gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "region_server";
			gs_PBMsgInfo.strMsgName = "PKB2C_MINERAL_WAR_GET_SEARCH_QUALITY_INFO";
			gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_MINERAL_WAR_GET_SEARCH_QUALITY_INFO);
			
			CPBFieldInfo _info_city_id = new CPBFieldInfo(1,"city_id" , false ,false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(_info_city_id);
			// quality_num.GetPBMsgInfo runs here on the first build, so its descriptor is cached
			// before this one is finished; each entry carries its own quality, counts and optional
			// page_num.
			CPBFieldInfo _info_quality_nums = new CPBFieldInfo(2,"quality_nums" , true ,true, quality_num.GetPBMsgInfo(), typeof(List<quality_num>), 21, false, false);
			gs_PBMsgInfo.AddFldInfo(_info_quality_nums);

			gs_PBMsgInfo.AddFldInfoFinished();
		}

		return gs_PBMsgInfo;
	}

#region PB FIELD
	public int city_id
	{
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			// Throws if the reply was built or decoded without city_id.
			return _city_id.Value;
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_city_id = value;
		}
	}
	public List<quality_num> quality_nums
	{
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			// Returns the stored list reference, or null when nothing was assigned.
			return _quality_nums;
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_quality_nums = value;
		}
	}
#endregion


};

// end of file


}
