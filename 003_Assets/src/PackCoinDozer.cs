/*
 * Declares the request and reply message types for the coin dozer feature, each implementing
 * IPBData and describing its own wire layout through a static CPBMessageInfo. A message's
 * GetPBMsgInfo builds that descriptor on its first call. It fills in the package name, the message
 * name, the type to instantiate and one CPBFieldInfo per field by field number, then calls
 * AddFldInfoFinished and caches the result. Messages that embed other messages call the nested
 * type's GetPBMsgInfo while building, so those descriptors exist before the outer one is finished.
 * Values live in private backing fields exposed through plain get/set properties.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackCoinDozer
{
	/// <summary>
	/// 3747，获取吐币机信息，request
	/// </summary>
	public class C2M_COIN_DOZER_OPE_GET_INFO : IPBData
	{
		/// <summary>
		/// Descriptor shared by every instance of this request; it stays null until GetPBMsgInfo
		/// first runs.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_COIN_DOZER_OPE_GET_INFO() {}	
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// Lazy build: the descriptor is created only on the first call, and every later call
			// returns the cached object unchanged.
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackCoinDozer";
				gs_PBMsgInfo.strMsgName = "C2M_COIN_DOZER_OPE_GET_INFO";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_COIN_DOZER_OPE_GET_INFO);
				// This request has no fields, yet AddFldInfoFinished is still called so the
				// descriptor is closed the same way as those with fields.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
	/// <summary>
	/// 3748，获取吐币机信息
	/// </summary>
	public class M2C_COIN_DOZER_OPE_GET_INFO : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Both embedded messages are reference types with no initializer, so they read back as
		/// null until set or filled by decoding.
		/// </summary>
		private ope_coin_dozer _ope_data;
		private my_ope_coin_dozer _ch_data;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_COIN_DOZER_OPE_GET_INFO() {}	
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackCoinDozer";
				gs_PBMsgInfo.strMsgName = "M2C_COIN_DOZER_OPE_GET_INFO";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_COIN_DOZER_OPE_GET_INFO);
				// Field number 1 carries a nested ope_coin_dozer; calling
				// ope_coin_dozer.GetPBMsgInfo here forces that descriptor to be built before this
				// one is finished.
				CPBFieldInfo stInfo1 = new CPBFieldInfo(1,"ope_data",false,true,ope_coin_dozer.GetPBMsgInfo(),typeof(ope_coin_dozer),(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false,false);
				gs_PBMsgInfo.AddFldInfo(stInfo1);
				CPBFieldInfo stInfo2 = new CPBFieldInfo(2,"ch_data",false,true,my_ope_coin_dozer.GetPBMsgInfo(),typeof(my_ope_coin_dozer),(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false,false);
				gs_PBMsgInfo.AddFldInfo(stInfo2);
				// Called only after both AddFldInfo calls, so fields 1 and 2 are registered when
				// the descriptor is closed.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		#region Properties
		/// <summary>
		/// <see cref="ope_coin_dozer"/>
		/// </summary>
		public ope_coin_dozer ope_data
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _ope_data; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _ope_data = value; }
		}
		/// <summary>
		/// <see cref="my_ope_coin_dozer"/>
		/// </summary>
		public my_ope_coin_dozer ch_data
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _ch_data; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _ch_data = value; }
		}

		#endregion Properties
	}
	/// <summary>
	/// 3751，吐币机清除通知
	/// </summary>
	public class M2C_COIN_DOZER_OPE_CLEAR : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_COIN_DOZER_OPE_CLEAR() {}	
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				// Like the get-info request, this notification declares no fields, so its
				// descriptor carries only the names and the type to create.
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackCoinDozer";
				gs_PBMsgInfo.strMsgName = "M2C_COIN_DOZER_OPE_CLEAR";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_COIN_DOZER_OPE_CLEAR);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
	/// <summary>
	/// 3754，C_吐币机_安排推币，request
	/// </summary>
	public class C2M_COIN_DOZER_OPE_DOZER : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		private List<Equips> _floor_equips;
		/// <summary>
		/// Nullable backing fields let the message hold no value at all; the int properties below
		/// turn that null into 0.
		/// </summary>
		private int? _num;
		private int? _lianji;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_COIN_DOZER_OPE_DOZER() {}	
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackCoinDozer";
				gs_PBMsgInfo.strMsgName = "C2M_COIN_DOZER_OPE_DOZER";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_COIN_DOZER_OPE_DOZER);
				// Unlike the scalar fields, this list field passes true as its third argument and
				// the List<Equips> type, with Equips.GetPBMsgInfo supplying the element layout.
				CPBFieldInfo stInfo1 = new CPBFieldInfo(1,"floor_equips",true,true,Equips.GetPBMsgInfo(),typeof(List<Equips>),(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false,false);
				gs_PBMsgInfo.AddFldInfo(stInfo1);
				CPBFieldInfo stInfo2 = new CPBFieldInfo(2,"num",false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
				gs_PBMsgInfo.AddFldInfo(stInfo2);
				CPBFieldInfo stInfo3 = new CPBFieldInfo(3,"lianji",false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
				gs_PBMsgInfo.AddFldInfo(stInfo3);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		#region Properties
		/// <summary>
		/// <see cref="Equips"/>
		/// </summary>
		public List<Equips> floor_equips
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _floor_equips; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _floor_equips = value; }
		}
		/// <summary>
		/// <see cref="int"/>
		/// </summary>
		public int num
		{
			// Reading num before it is set returns 0, the same as an explicit 0, so callers cannot
			// tell the two apart through this property.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _num ?? default(int); }
			// Any assignment, including 0, makes the backing field non-null.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _num = value; }
		}
		/// <summary>
		/// <see cref="int"/>
		/// </summary>
		public int lianji
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _lianji ?? default(int); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _lianji = value; }
		}

		#endregion Properties
	}
	/// <summary>
	/// 3755，C_吐币机_安排推币
	/// </summary>
	public class M2C_COIN_DOZER_OPE_DOZER : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		private List<Equips> _floor_equips;
		private List<Equips> _new_equips;
		private my_ope_coin_dozer _ch_data;
		/// <summary>
		/// These four optional counters share one pattern: null until assigned, read as 0 through
		/// their properties.
		/// </summary>
		private int? _lianji;
		private int? _old_level;
		private int? _new_level;
		private int? _hp_lost;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_COIN_DOZER_OPE_DOZER() {}	
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackCoinDozer";
				gs_PBMsgInfo.strMsgName = "M2C_COIN_DOZER_OPE_DOZER";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_COIN_DOZER_OPE_DOZER);
				// Fields 1 and 2 both name Equips.GetPBMsgInfo, so both lists use the same cached
				// element descriptor.
				CPBFieldInfo stInfo1 = new CPBFieldInfo(1,"floor_equips",true,true,Equips.GetPBMsgInfo(),typeof(List<Equips>),(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false,false);
				gs_PBMsgInfo.AddFldInfo(stInfo1);
				CPBFieldInfo stInfo2 = new CPBFieldInfo(2,"new_equips",true,true,Equips.GetPBMsgInfo(),typeof(List<Equips>),(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false,false);
				gs_PBMsgInfo.AddFldInfo(stInfo2);
				// Unlike field 2 of M2C_COIN_DOZER_OPE_GET_INFO, ch_data here passes false as its
				// fourth argument while still naming my_ope_coin_dozer as the nested layout.
				CPBFieldInfo stInfo3 = new CPBFieldInfo(3,"ch_data",false,false,my_ope_coin_dozer.GetPBMsgInfo(),typeof(my_ope_coin_dozer),(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false,false);
				gs_PBMsgInfo.AddFldInfo(stInfo3);
				CPBFieldInfo stInfo4 = new CPBFieldInfo(4,"lianji",false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
				gs_PBMsgInfo.AddFldInfo(stInfo4);
				CPBFieldInfo stInfo5 = new CPBFieldInfo(5,"old_level",false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
				gs_PBMsgInfo.AddFldInfo(stInfo5);
				CPBFieldInfo stInfo6 = new CPBFieldInfo(6,"new_level",false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
				gs_PBMsgInfo.AddFldInfo(stInfo6);
				CPBFieldInfo stInfo7 = new CPBFieldInfo(7,"hp_lost",false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
				gs_PBMsgInfo.AddFldInfo(stInfo7);
				// Fields are registered in ascending number from 1 to 7 before the descriptor is
				// closed.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		#region Properties
		/// <summary>
		/// 地面装备，共16个，从左到右，从下面到上<see cref="Equips"/>
		/// </summary>
		public List<Equips> floor_equips
		{
			// Returns the stored list itself, so changes made through the returned list change
			// this message.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _floor_equips; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _floor_equips = value; }
		}
		/// <summary>
		/// 推下来的装备<see cref="Equips"/>
		/// </summary>
		public List<Equips> new_equips
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _new_equips; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _new_equips = value; }
		}
		/// <summary>
		/// <see cref="my_ope_coin_dozer"/>
		/// </summary>
		public my_ope_coin_dozer ch_data
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _ch_data; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _ch_data = value; }
		}
		/// <summary>
		/// <see cref="int"/>
		/// </summary>
		public int lianji
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _lianji ?? default(int); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _lianji = value; }
		}
		/// <summary>
		/// <see cref="int"/>
		/// </summary>
		public int old_level
		{
			// old_level and new_level each read as 0 when unset, so a reply carrying neither looks
			// like a level change from 0 to 0.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _old_level ?? default(int); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _old_level = value; }
		}
		/// <summary>
		/// <see cref="int"/>
		/// </summary>
		public int new_level
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _new_level ?? default(int); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _new_level = value; }
		}
		/// <summary>
		/// <see cref="int"/>
		/// </summary>
		public int hp_lost
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _hp_lost ?? default(int); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _hp_lost = value; }
		}

		#endregion Properties
	}
}
