/*
 * Declares the message classes of the "PackBabel" package (Equip, Babel and several C2M_/M2C_
 * request and reply types) so the PBBase layer can work with them through descriptors. Each class
 * builds one static CPBMessageInfo on the first call to GetPBMsgInfo. That descriptor holds the
 * package and message name, the class type in tpCreateMsg, and one CPBFieldInfo per property
 * carrying its field number, name, CLR type and PBMSG_DATATYPE code. Message-typed fields pass in
 * the nested type's own descriptor, so building M2C_BABEL_GET_CH_INFO also builds Babel's and then
 * BabelRaid's. Value properties wrap nullable backing fields, while message and string properties
 * hold plain references.
 */
using System;
using PBBase;

namespace PackBabel
{
	// Class Equip
	public class Equip : IPBData
	{
		// Methods
		#region Methods

		public Equip()
		{
			return;
		}

		/// <summary>
		/// Builds the descriptor once and caches it in gs_PBMsgInfo, and later calls return that
		/// same instance. The null check is the only guard: the first call fills in names, type and
		/// fields, and every class below repeats this pattern with its own static field.
		/// </summary>
		static public CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo cFieldInfo;
			CPBMessageInfo cMsgInfo_Return;

			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = "PackBabel";
				gs_PBMsgInfo.strMsgName = "Equip";
				gs_PBMsgInfo.tpCreateMsg = typeof(Equip);

				// field [equip_id]	::	(Type: System.Int32)
				cFieldInfo = new CPBFieldInfo(1, "equip_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				// The first constructor argument is the field number, 1 for equip_id and 2 for
				// equip_num here. Each number is distinct within a message, and the CLR type
				// argument matches its PBMSG_DATATYPE code (int with PBDT_INT32).
				gs_PBMsgInfo.AddFldInfo(cFieldInfo);

				// field [equip_num]	::	(Type: System.Int32)
				cFieldInfo = new CPBFieldInfo(2, "equip_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cFieldInfo);

				// Closes field registration after the last AddFldInfo and before the descriptor is
				// handed out, so any new field must be added above this call.
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			// 반환.ㅁ
			cMsgInfo_Return = gs_PBMsgInfo;

			return cMsgInfo_Return;
		}
		#endregion

		// Properties
		#region Properties
		public int equip_id
		{
			// Reading .Value of an unset int? throws InvalidOperationException, so this getter
			// fails until the property has been assigned.
			get { return _equip_id.Value; }
			set { _equip_id = value; }
		}
		public int equip_num
		{
			get { return _equip_num.Value; }
			set { _equip_num = value; }
		}
		#endregion

		// Fields
		#region Fields
		static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Nullable backing fields keep "never set" distinct from 0, which a plain int could not
		/// express.
		/// </summary>
		private int? _equip_id;
		private int? _equip_num;
		#endregion

	} // class Equip

	// Class Babel
	public class Babel : IPBData
	{
		// Methods
		#region Methods

		public Babel()
		{
			return;
		}

		/// <summary>
		/// Registers five fields numbered 1 to 5 in the same order as the properties below.
		/// </summary>
		static public CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo cFieldInfo;
			CPBMessageInfo cMsgInfo_Return;

			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = "PackBabel";
				gs_PBMsgInfo.strMsgName = "Babel";
				gs_PBMsgInfo.tpCreateMsg = typeof(Babel);

				// field [max_babel_id]	::	(Type: System.Int32)
				cFieldInfo = new CPBFieldInfo(1, "max_babel_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cFieldInfo);

				// field [now_babel_id]	::	(Type: System.Int32)
				cFieldInfo = new CPBFieldInfo(2, "now_babel_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cFieldInfo);

				// field [now_level_arrive_time]	::	(Type: System.UInt32)
				cFieldInfo = new CPBFieldInfo(3, "now_level_arrive_time", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cFieldInfo);

				// field [raid_info]	::	(Type: PackBabel.BabelRaid)
				cFieldInfo = new CPBFieldInfo(4, "raid_info", false, true, BabelRaid.GetPBMsgInfo(), typeof(BabelRaid), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(cFieldInfo);

				// field [is_fetch_rewrad]	::	(Type: System.Boolean)
				cFieldInfo = new CPBFieldInfo(5, "is_fetch_rewrad", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				gs_PBMsgInfo.AddFldInfo(cFieldInfo);

				// Runs after all five AddFldInfo calls, including the nested raid_info one.
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			// 반환.ㅁ
			cMsgInfo_Return = gs_PBMsgInfo;

			return cMsgInfo_Return;
		}
		#endregion

		// Properties
		#region Properties
		public int max_babel_id
		{
			get { return _max_babel_id.Value; }
			set { _max_babel_id = value; }
		}
		public int now_babel_id
		{
			get { return _now_babel_id.Value; }
			set { _now_babel_id = value; }
		}
		public uint now_level_arrive_time
		{
			get { return _now_level_arrive_time.Value; }
			set { _now_level_arrive_time = value; }
		}
		public BabelRaid raid_info
		{
			// Reference-typed, with no nullable wrapper: an unset raid_info reads as null instead
			// of throwing.
			get { return _raid_info; }
			set { _raid_info = value; }
		}
		public bool is_fetch_rewrad
		{
			// Throws InvalidOperationException if read before is_fetch_rewrad is assigned, like
			// the other value-typed getters.
			get { return _is_fetch_rewrad.Value; }
			set { _is_fetch_rewrad = value; }
		}
		#endregion

		// Fields
		#region Fields
		static CPBMessageInfo gs_PBMsgInfo;
		private int? _max_babel_id;
		private int? _now_babel_id;
		private uint? _now_level_arrive_time;
		private BabelRaid _raid_info;
		private bool? _is_fetch_rewrad;
		#endregion

	} // class Babel

	// Class C2M_BABEL_GET_CH_INFO
	public class C2M_BABEL_GET_CH_INFO : IPBData
	{
		// Methods
		#region Methods

		public C2M_BABEL_GET_CH_INFO()
		{
			return;
		}

		/// <summary>
		/// This message registers no fields, yet the descriptor is still created, named and
		/// finished, so it can be fetched like any other.
		/// </summary>
		static public CPBMessageInfo GetPBMsgInfo()
		{
			CPBMessageInfo cMsgInfo_Return;

			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = "PackBabel";
				gs_PBMsgInfo.strMsgName = "C2M_BABEL_GET_CH_INFO";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BABEL_GET_CH_INFO);

				// Called even with zero fields, keeping the same build sequence as the other
				// messages.
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			// 반환.ㅁ
			cMsgInfo_Return = gs_PBMsgInfo;

			return cMsgInfo_Return;
		}
		#endregion

		// Properties
		#region Properties
		#endregion

		// Fields
		#region Fields
		static CPBMessageInfo gs_PBMsgInfo;
		#endregion

	} // class C2M_BABEL_GET_CH_INFO

	// Class M2C_BABEL_GET_CH_INFO
	public class M2C_BABEL_GET_CH_INFO : IPBData
	{
		// Methods
		#region Methods

		public M2C_BABEL_GET_CH_INFO()
		{
			return;
		}

		static public CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo cFieldInfo;
			CPBMessageInfo cMsgInfo_Return;

			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = "PackBabel";
				gs_PBMsgInfo.strMsgName = "M2C_BABEL_GET_CH_INFO";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BABEL_GET_CH_INFO);

				// field [babel]	::	(Type: PackBabel.Babel)
				cFieldInfo = new CPBFieldInfo(1, "babel", false, false, Babel.GetPBMsgInfo(), typeof(Babel), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(cFieldInfo);

				gs_PBMsgInfo.AddFldInfoFinished();
			}

			// 반환.ㅁ
			cMsgInfo_Return = gs_PBMsgInfo;

			return cMsgInfo_Return;
		}
		#endregion

		// Properties
		#region Properties
		public Babel babel
		{
			// Returns null while no Babel has been assigned.
			get { return _babel; }
			set { _babel = value; }
		}
		#endregion

		// Fields
		#region Fields
		static CPBMessageInfo gs_PBMsgInfo;
		private Babel _babel;
		#endregion

	} // class M2C_BABEL_GET_CH_INFO

	// Class C2M_BABEL_ENTRY
	public class C2M_BABEL_ENTRY : IPBData
	{
		// Methods
		#region Methods

		public C2M_BABEL_ENTRY()
		{
			return;
		}

		static public CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo cFieldInfo;
			CPBMessageInfo cMsgInfo_Return;

			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = "PackBabel";
				gs_PBMsgInfo.strMsgName = "C2M_BABEL_ENTRY";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BABEL_ENTRY);

				// field [is_use_gold]	::	(Type: System.Boolean)
				cFieldInfo = new CPBFieldInfo(1, "is_use_gold", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				// A single bool field numbered 1, paired with PBDT_BOOL.
				gs_PBMsgInfo.AddFldInfo(cFieldInfo);

				gs_PBMsgInfo.AddFldInfoFinished();
			}

			// 반환.ㅁ
			cMsgInfo_Return = gs_PBMsgInfo;

			return cMsgInfo_Return;
		}
		#endregion

		// Properties
		#region Properties
		public bool is_use_gold
		{
			// Throws if read before is_use_gold has been assigned, because the backing field is
			// bool?.
			get { return _is_use_gold.Value; }
			set { _is_use_gold = value; }
		}
		#endregion

		// Fields
		#region Fields
		static CPBMessageInfo gs_PBMsgInfo;
		private bool? _is_use_gold;
		#endregion

	} // class C2M_BABEL_ENTRY

	// Class M2C_BABEL_GET_BATTLE_INFO
	public class M2C_BABEL_GET_BATTLE_INFO : IPBData
	{
		// Methods
		#region Methods

		public M2C_BABEL_GET_BATTLE_INFO()
		{
			return;
		}

		static public CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo cFieldInfo;
			CPBMessageInfo cMsgInfo_Return;

			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = "PackBabel";
				gs_PBMsgInfo.strMsgName = "M2C_BABEL_GET_BATTLE_INFO";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BABEL_GET_BATTLE_INFO);

				// field [babel_id]	::	(Type: System.Int32)
				cFieldInfo = new CPBFieldInfo(1, "babel_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cFieldInfo);

				// field [babel]	::	(Type: PackBabel.Babel)
				cFieldInfo = new CPBFieldInfo(2, "babel", false, false, Babel.GetPBMsgInfo(), typeof(Babel), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(cFieldInfo);

				gs_PBMsgInfo.AddFldInfoFinished();
			}

			// 반환.ㅁ
			cMsgInfo_Return = gs_PBMsgInfo;

			return cMsgInfo_Return;
		}
		#endregion

		// Properties
		#region Properties
		public int babel_id
		{
			// Reading .Value throws when babel_id has not been set.
			get { return _babel_id.Value; }
			set { _babel_id = value; }
		}
		public Babel babel
		{
			get { return _babel; }
			set { _babel = value; }
		}
		#endregion

		// Fields
		#region Fields
		static CPBMessageInfo gs_PBMsgInfo;
		private int? _babel_id;
		private Babel _babel;
		#endregion

	} // class M2C_BABEL_GET_BATTLE_INFO

	// Class C2M_BABEL_FINISH
	public class C2M_BABEL_FINISH : IPBData
	{
		// Methods
		#region Methods

		public C2M_BABEL_FINISH()
		{
			return;
		}

		static public CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo cFieldInfo;
			CPBMessageInfo cMsgInfo_Return;

			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = "PackBabel";
				gs_PBMsgInfo.strMsgName = "C2M_BABEL_FINISH";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BABEL_FINISH);

				// field [is_win]	::	(Type: System.Boolean)
				cFieldInfo = new CPBFieldInfo(1, "is_win", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				gs_PBMsgInfo.AddFldInfo(cFieldInfo);

				// field [attrib_check]	::	(Type: System.String)
				cFieldInfo = new CPBFieldInfo(2, "attrib_check", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(cFieldInfo);

				gs_PBMsgInfo.AddFldInfoFinished();
			}

			// 반환.ㅁ
			cMsgInfo_Return = gs_PBMsgInfo;

			return cMsgInfo_Return;
		}
		#endregion

		// Properties
		#region Properties
		public bool is_win
		{
			get { return _is_win.Value; }
			set { _is_win = value; }
		}
		public string attrib_check
		{
			// String is a reference type, so an unset attrib_check reads as null, while is_win
			// throws when unset.
			get { return _attrib_check; }
			set { _attrib_check = value; }
		}
		#endregion

		// Fields
		#region Fields
		static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Unlike _attrib_check, this backing field is nullable so that an unset is_win can be told
		/// apart from false.
		/// </summary>
		private bool? _is_win;
		private string _attrib_check;
		#endregion

	} // class C2M_BABEL_FINISH
}
