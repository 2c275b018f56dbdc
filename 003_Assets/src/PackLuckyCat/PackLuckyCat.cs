/*
 * Defines six message classes in three request/response pairs for the lucky-cat feature: get-info,
 * scratch and reward. Each class builds one static CPBMessageInfo the first time GetPBMsgInfo is
 * called. It records the package and message names, the concrete type to create and an ordered
 * list of field descriptors, then seals the descriptor with AddFldInfoFinished. The M2C
 * descriptors nest the descriptor returned by LuckyCat.GetPBMsgInfo, so asking for any of them
 * builds that one first. Scalar values sit in nullable backing fields and are read through
 * non-nullable int properties.
 */
using PBBase;
using UnityEngine;
namespace PackLuckyCat
{
#region GOT_Pbc_Stripped
/// <summary>
/// Declares no fields, so its descriptor holds only the package name, the message name and the
/// type, and an instance carries no data.
/// </summary>
public class C2M_LUCKY_CAT_GET_INFO : PBBase.IPBData
{
	/// <summary>
	/// Cached descriptor shared by every instance of the class; it is null until GetPBMsgInfo first
	/// runs, and after that the same object is returned on each call.
	/// </summary>
	private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public C2M_LUCKY_CAT_GET_INFO  ()
	{
	
	}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static PBBase.CPBMessageInfo GetPBMsgInfo()
	{
		// Builds the descriptor once; later calls skip this block and return the cached object
		// unchanged.
		if (gs_PBMsgInfo == null) {
			gs_PBMsgInfo = new PBBase.CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackLuckyCat";
			gs_PBMsgInfo.strMsgName = "C2M_LUCKY_CAT_GET_INFO";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_LUCKY_CAT_GET_INFO);
			// Called even though no fields were added, as every descriptor in this file does, so
			// the descriptor is finished before it is first returned.
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}


}
#endregion

#region GOT_Pbc_Stripped
public class M2C_LUCKY_CAT_GET_INFO : PBBase.IPBData
{
	private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	/// <summary>
	/// Reference field with no nullable wrapper; it stays null until assigned, and the property
	/// hands that null back as is.
	/// </summary>
	private LuckyCat _lucky_cat;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public M2C_LUCKY_CAT_GET_INFO  ()
	{
	
	}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static PBBase.CPBMessageInfo GetPBMsgInfo()
	{
		if (gs_PBMsgInfo == null) {
			gs_PBMsgInfo = new PBBase.CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackLuckyCat";
			gs_PBMsgInfo.strMsgName = "M2C_LUCKY_CAT_GET_INFO";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_LUCKY_CAT_GET_INFO);
			// Unlike the int fields, which pass null and typeof(int), this field passes LuckyCat's
			// own descriptor and type. Calling LuckyCat.GetPBMsgInfo here builds that nested
			// descriptor before this one is finished.
			PBBase.CPBFieldInfo _tmpField = new PBBase.CPBFieldInfo(1, "lucky_cat", false, true, LuckyCat.GetPBMsgInfo(), typeof(LuckyCat), 21, false, false);
			gs_PBMsgInfo.AddFldInfo(_tmpField);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}


	public LuckyCat lucky_cat { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return _lucky_cat; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set{ _lucky_cat = value; }}
}
#endregion

#region GOT_Pbc_Stripped
public class C2M_LUCKY_CAT_SCRATCH : PBBase.IPBData
{
	private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	/// <summary>
	/// Stays null until assigned, which keeps "never set" apart from an explicit zero.
	/// </summary>
	private int? _num;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public C2M_LUCKY_CAT_SCRATCH  ()
	{
	
	}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static PBBase.CPBMessageInfo GetPBMsgInfo()
	{
		if (gs_PBMsgInfo == null) {
			gs_PBMsgInfo = new PBBase.CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackLuckyCat";
			gs_PBMsgInfo.strMsgName = "C2M_LUCKY_CAT_SCRATCH";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_LUCKY_CAT_SCRATCH);
			PBBase.CPBFieldInfo _tmpField = new PBBase.CPBFieldInfo(1, "num", false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(_tmpField);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}


	/// <summary>
	/// The getter reads _num.Value, so reading num before any assignment throws
	/// InvalidOperationException instead of returning 0; assigning 0 makes it readable.
	/// </summary>
	public int num { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return _num.Value; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set{ _num = value; }}
}
#endregion

#region GOT_Pbc_Stripped
/// <summary>
/// Carries four fields, registered in this order: num, lucky_cat, gold_num, day.
/// </summary>
public class M2C_LUCKY_CAT_SCRATCH : PBBase.IPBData
{
	private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	private int? _num;
	private LuckyCat _lucky_cat;
	private int? _gold_num;
	private int? _day;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public M2C_LUCKY_CAT_SCRATCH  ()
	{
	
	}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static PBBase.CPBMessageInfo GetPBMsgInfo()
	{
		if (gs_PBMsgInfo == null) {
			gs_PBMsgInfo = new PBBase.CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackLuckyCat";
			gs_PBMsgInfo.strMsgName = "M2C_LUCKY_CAT_SCRATCH";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_LUCKY_CAT_SCRATCH);
			PBBase.CPBFieldInfo _tmpField = new PBBase.CPBFieldInfo(1, "num", false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(_tmpField);
			// Reuses _tmpField for each descriptor. Each instance is passed to AddFldInfo before
			// the variable is overwritten, and the first argument rises by one per field, from 1
			// through 4.
			_tmpField = new PBBase.CPBFieldInfo(2, "lucky_cat", false, true, LuckyCat.GetPBMsgInfo(), typeof(LuckyCat), 21, false, false);
			gs_PBMsgInfo.AddFldInfo(_tmpField);
			_tmpField = new PBBase.CPBFieldInfo(3, "gold_num", false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(_tmpField);
			_tmpField = new PBBase.CPBFieldInfo(4, "day", false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(_tmpField);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}


	/// <summary>
	/// The properties are declared in a different order from the descriptor (lucky_cat first here,
	/// num first in GetPBMsgInfo); the field list built in GetPBMsgInfo keeps its own order, 1 to
	/// 4.
	/// </summary>
	public LuckyCat lucky_cat { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return _lucky_cat; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set{ _lucky_cat = value; }}

	public int num { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return _num.Value; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set{ _num = value; }}

	public int gold_num { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return _gold_num.Value; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set{ _gold_num = value; }}

	public int day { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return _day.Value; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set{ _day = value; }}
}
#endregion

#region GOT_Pbc_Stripped
/// <summary>
/// Holds a single day value, so unlike the get-info request its descriptor registers one int field.
/// </summary>
public class C2M_LUCKY_CAT_REWARD : PBBase.IPBData
{
	private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	private int? _day;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public C2M_LUCKY_CAT_REWARD  ()
	{
	
	}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static PBBase.CPBMessageInfo GetPBMsgInfo()
	{
		if (gs_PBMsgInfo == null) {
			gs_PBMsgInfo = new PBBase.CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackLuckyCat";
			gs_PBMsgInfo.strMsgName = "C2M_LUCKY_CAT_REWARD";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_LUCKY_CAT_REWARD);
			// Uses the same argument pattern as num in the scratch messages (ordinal 1, null
			// nested descriptor, typeof(int)); only the name differs.
			PBBase.CPBFieldInfo _tmpField = new PBBase.CPBFieldInfo(1, "day", false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(_tmpField);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}


	public int day { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return _day.Value; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set{ _day = value; }}
}
#endregion

#region GOT_Pbc_Stripped
/// <summary>
/// Shares three fields with the scratch response but numbers them differently: day is 1 here and 4
/// there, gold_num is 3 in both, and num is absent.
/// </summary>
public class M2C_LUCKY_CAT_REWARD : PBBase.IPBData
{
	private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	private int? _day;
	private LuckyCat _lucky_cat;
	private int? _gold_num;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public M2C_LUCKY_CAT_REWARD  ()
	{
	
	}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static PBBase.CPBMessageInfo GetPBMsgInfo()
	{
		if (gs_PBMsgInfo == null) {
			gs_PBMsgInfo = new PBBase.CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackLuckyCat";
			gs_PBMsgInfo.strMsgName = "M2C_LUCKY_CAT_REWARD";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_LUCKY_CAT_REWARD);
			PBBase.CPBFieldInfo _tmpField = new PBBase.CPBFieldInfo(1, "day", false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(_tmpField);
			// As in the other responses, the nested descriptor for lucky_cat is fetched before
			// AddFldInfoFinished seals this one.
			_tmpField = new PBBase.CPBFieldInfo(2, "lucky_cat", false, true, LuckyCat.GetPBMsgInfo(), typeof(LuckyCat), 21, false, false);
			gs_PBMsgInfo.AddFldInfo(_tmpField);
			_tmpField = new PBBase.CPBFieldInfo(3, "gold_num", false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(_tmpField);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		return gs_PBMsgInfo;
	}


	public int day { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return _day.Value; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set{ _day = value; }}

	public LuckyCat lucky_cat { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return _lucky_cat; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set{ _lucky_cat = value; }}

	/// <summary>
	/// Like day, gold_num throws when read if it was never assigned, so both must be set before a
	/// reader touches them.
	/// </summary>
	public int gold_num { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return _gold_num.Value; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set{ _gold_num = value; }}
}
#endregion
}
