/*
 * Defines message data classes for two packages, each implementing PBBase.IPBData with private
 * backing fields, public properties and a static GetPBMsgInfo that describes the message.
 * GetPBMsgInfo builds one PBBase.CPBMessageInfo per class on its first call: it sets the message
 * name, package name and type to create, adds one CPBFieldInfo per field and then calls
 * AddFldInfoFinished. Later calls return the cached object. Messages holding other messages call
 * the inner class's GetPBMsgInfo while building, so the inner description exists before the outer
 * one is finished.
 */
namespace PackBabel
{
	#region Babel
	public class C2M_BABEL_FETCH_RAID_REWARD : PBBase.IPBData
	{
		/// <summary>
		/// Cached description for this message, shared by all instances; it stays null until the
		/// first GetPBMsgInfo call.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2M_BABEL_FETCH_RAID_REWARD()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static	PBBase.CPBMessageInfo	GetPBMsgInfo()
		{
			// Only the first call builds the description, and every later call returns the same
			// object. This message registers no fields, so AddFldInfoFinished follows straight
			// after the header values.
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "C2M_BABEL_FETCH_RAID_REWARD";
				gs_PBMsgInfo.strPkgName = "PackBabel";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BABEL_FETCH_RAID_REWARD);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;

		}
	}
	#endregion

	#region Babel
	public class M2C_BABEL_FETCH_RAID_REWARD : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		/// <summary>
		/// No initializer, so like _equips this starts null and stays null until it is set.
		/// </summary>
		private Babel _babel ;
		private System.Collections.Generic.List<Equip> _equips = null;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public M2C_BABEL_FETCH_RAID_REWARD()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static	PBBase.CPBMessageInfo	GetPBMsgInfo()
		{
			// The static field is assigned before any field is added, and the build finishes only
			// when AddFldInfoFinished runs at the end of this block.
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "M2C_BABEL_FETCH_RAID_REWARD";
				gs_PBMsgInfo.strPkgName = "PackBabel";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BABEL_FETCH_RAID_REWARD);
				PBBase.CPBFieldInfo cPBField;
				// Field 1 is a single nested Babel message with both leading flags false.
				// Babel.GetPBMsgInfo() is called as an argument here, so Babel's description is
				// built or fetched from its cache before this field is added.
				cPBField = new PBBase.CPBFieldInfo(1, "babel", false, false, Babel.GetPBMsgInfo(), typeof(Babel), 21, false, false);
					
					
				gs_PBMsgInfo.AddFldInfo(cPBField);
				// Field 2 differs from field 1 in that both flags are true and the registered type
				// is List<Equip>. The element description still comes from Equip.GetPBMsgInfo().
				cPBField = new PBBase.CPBFieldInfo(2, "equips", true, true, Equip.GetPBMsgInfo(), typeof(System.Collections.Generic.List<Equip>), 21, false, false);
					
					
				gs_PBMsgInfo.AddFldInfo(cPBField);
				// Runs once, after the last AddFldInfo. Every GetPBMsgInfo in the document ends
				// its build this way.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;

		}

		public Babel babel
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return _babel;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set{_babel = value;}
		}
		/// <summary>
		/// Hands out the list reference itself, so changes made through it show up in the message.
		/// It returns null until a list is assigned.
		/// </summary>
		public System.Collections.Generic.List<Equip> equips
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return _equips;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set{_equips = value;}
		}
	}
	#endregion

}



namespace PackBackendActFood
{
	#region C2M_BACKEND_ACT_FOOD
	public class M2C_BACKEND_ACT_FOOD : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		/// <summary>
		/// Each scalar is a nullable int that stays null until its setter runs, which keeps an
		/// unset field apart from one set to 0.
		/// </summary>
		private int? _begin_time = null;
		private int? _end_time = null;
		private int? _character_level_min = null;
		private int? _character_level_max = null;
		private int? _style_id = null;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public M2C_BACKEND_ACT_FOOD()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static	PBBase.CPBMessageInfo	GetPBMsgInfo()
		{
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "M2C_BACKEND_ACT_FOOD";
				gs_PBMsgInfo.strPkgName = "PackBackendActFood";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BACKEND_ACT_FOOD);
				PBBase.CPBFieldInfo cPBField;
				// Fields are added by field number, not in declaration order. For example,
				// style_id is field 3 even though its backing field and property come last.
				cPBField = new PBBase.CPBFieldInfo(1, "begin_time", false, false, null, typeof(int), 12, false, false);
					
					
				gs_PBMsgInfo.AddFldInfo(cPBField);
				cPBField = new PBBase.CPBFieldInfo(2, "end_time", false, false, null, typeof(int), 12, false, false);
					
					
				gs_PBMsgInfo.AddFldInfo(cPBField);
				cPBField = new PBBase.CPBFieldInfo(3, "style_id", false, false, null, typeof(int), 12, false, false);
					
					
				gs_PBMsgInfo.AddFldInfo(cPBField);
				cPBField = new PBBase.CPBFieldInfo(4, "character_level_min", false, false, null, typeof(int), 12, false, false);
					
					
				gs_PBMsgInfo.AddFldInfo(cPBField);
				cPBField = new PBBase.CPBFieldInfo(5, "character_level_max", false, false, null, typeof(int), 12, false, false);
					
					
				gs_PBMsgInfo.AddFldInfo(cPBField);
				// Called only after all five int fields are added. Every field here uses type code
				// 12 and passes null for the nested description.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;

		}

		/// <summary>
		/// The getter reads .Value, so reading before the field is set throws
		/// InvalidOperationException rather than returning 0. The setter stores the int into the
		/// nullable field.
		/// </summary>
		public int begin_time
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return _begin_time.Value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set{_begin_time = value;}
		}
		public int end_time
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return _end_time.Value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set{_end_time = value;}
		}
		/// <summary>
		/// No code ties character_level_min to character_level_max. Each is set and read on its
		/// own, and each throws on read if it was never set.
		/// </summary>
		public int character_level_min
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return _character_level_min.Value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set{_character_level_min = value;}
		}
		public int character_level_max
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return _character_level_max.Value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set{_character_level_max = value;}
		}
		public int style_id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return _style_id.Value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set{_style_id = value;}
		}
	}
	#endregion

	#region C2M_BACKEND_ACT_FOOD
	/// <summary>
	/// Element type of the supper_equips list in M2C_BACKEND_ACT_FOOD_MAIN, which builds this
	/// description through the GetPBMsgInfo below.
	/// </summary>
	public class ActFoodSupperEquips : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		private int? _equip_id = null;
		private int? _equip_num = null;
		private bool? _has_get = null;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ActFoodSupperEquips()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static	PBBase.CPBMessageInfo	GetPBMsgInfo()
		{
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "ActFoodSupperEquips";
				gs_PBMsgInfo.strPkgName = "PackBackendActFood";
				gs_PBMsgInfo.tpCreateMsg = typeof(ActFoodSupperEquips);
				PBBase.CPBFieldInfo cPBField;
				cPBField = new PBBase.CPBFieldInfo(1, "equip_id", false, false, null, typeof(int), 12, false, false);
					
					
				gs_PBMsgInfo.AddFldInfo(cPBField);
				cPBField = new PBBase.CPBFieldInfo(2, "equip_num", false, false, null, typeof(int), 12, false, false);
					
					
				gs_PBMsgInfo.AddFldInfo(cPBField);
				// has_get is the only scalar in the document added with its second flag true, and
				// it is registered with typeof(bool) and type code 17 instead of 12.
				cPBField = new PBBase.CPBFieldInfo(3, "has_get", false, true, null, typeof(bool), 17, false, false);
					
					
				gs_PBMsgInfo.AddFldInfo(cPBField);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;

		}

		/// <summary>
		/// Like the other int properties, this throws on read while _equip_id is still null.
		/// </summary>
		public int equip_id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return _equip_id.Value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set{_equip_id = value;}
		}
		public int equip_num
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return _equip_num.Value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set{_equip_num = value;}
		}
		/// <summary>
		/// Unlike the int properties, this exposes the nullable itself, so a fresh instance returns
		/// null instead of throwing when has_get was never set.
		/// </summary>
		public bool? has_get
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return _has_get;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set{_has_get = value;}
		}
	}
	#endregion

	#region C2M_BACKEND_ACT_FOOD_MAIN
	/// <summary>
	/// Request with no fields of its own. Its description holds only the name, package and type to
	/// create.
	/// </summary>
	public class C2M_BACKEND_ACT_FOOD_MAIN : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2M_BACKEND_ACT_FOOD_MAIN()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static	PBBase.CPBMessageInfo	GetPBMsgInfo()
		{
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "C2M_BACKEND_ACT_FOOD_MAIN";
				gs_PBMsgInfo.strPkgName = "PackBackendActFood";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BACKEND_ACT_FOOD_MAIN);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;

		}
	}
	#endregion

	#region C2M_BACKEND_ACT_FOOD_MAIN
	public class M2C_BACKEND_ACT_FOOD_MAIN : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		/// <summary>
		/// Scalars start null and lists start null, so a new instance has no values until its
		/// setters run.
		/// </summary>
		private int? _left_reset_num = null;
		private System.Collections.Generic.List<int> _eated_order_by = null;
		private System.Collections.Generic.List<ActFoodSupperEquips> _supper_equips = null;
		private int? _reset_need_gold = null;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public M2C_BACKEND_ACT_FOOD_MAIN()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static	PBBase.CPBMessageInfo	GetPBMsgInfo()
		{
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "M2C_BACKEND_ACT_FOOD_MAIN";
				gs_PBMsgInfo.strPkgName = "PackBackendActFood";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BACKEND_ACT_FOOD_MAIN);
				PBBase.CPBFieldInfo cPBField;
				cPBField = new PBBase.CPBFieldInfo(1, "left_reset_num", false, false, null, typeof(int), 12, false, false);
					
					
				gs_PBMsgInfo.AddFldInfo(cPBField);
				// eated_order_by is a list of plain ints. Like the message lists, it passes true
				// for both flags, but it passes null for the nested description and keeps type
				// code 12 like the scalar int fields.
				cPBField = new PBBase.CPBFieldInfo(2, "eated_order_by", true, true, null, typeof(System.Collections.Generic.List<int>), 12, false, false);
					
					
				gs_PBMsgInfo.AddFldInfo(cPBField);
				// ActFoodSupperEquips.GetPBMsgInfo() is evaluated as an argument, so the element
				// description is built or taken from its cache before field 3 is added.
				cPBField = new PBBase.CPBFieldInfo(3, "supper_equips", true, true, ActFoodSupperEquips.GetPBMsgInfo(), typeof(System.Collections.Generic.List<ActFoodSupperEquips>), 21, false, false);
					
					
				gs_PBMsgInfo.AddFldInfo(cPBField);
				cPBField = new PBBase.CPBFieldInfo(4, "reset_need_gold", false, false, null, typeof(int), 12, false, false);
					
					
				gs_PBMsgInfo.AddFldInfo(cPBField);
				// Finishes the description only after all four fields, numbered 1 to 4, are added
				// in order.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;

		}

		public int left_reset_num
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return _left_reset_num.Value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set{_left_reset_num = value;}
		}
		/// <summary>
		/// Returns the stored list reference, which may be null. Adding to it changes this
		/// message's contents directly.
		/// </summary>
		public System.Collections.Generic.List<int> eated_order_by
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return _eated_order_by;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set{_eated_order_by = value;}
		}
		public System.Collections.Generic.List<ActFoodSupperEquips> supper_equips
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return _supper_equips;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set{_supper_equips = value;}
		}
		/// <summary>
		/// Throws on read if reset_need_gold was never set, in the same way as left_reset_num.
		/// </summary>
		public int reset_need_gold
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return _reset_need_gold.Value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set{_reset_need_gold = value;}
		}
	}
	#endregion
}
