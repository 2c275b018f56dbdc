/*
 * Defines network message classes in the PackGoddess namespace that each describe their own
 * layout. Each class has a static GetPBMsgInfo that builds a CPBMessageInfo once and caches it.
 * The descriptor holds the message name, the package "NewProto", the type to create, and an
 * ordered list of field descriptors, each giving a field number, a name, a CLR type and a
 * PBMSG_DATATYPE. Fields are added one by one with AddFldInfo, and AddFldInfoFinished closes the
 * list. The C2M and M2C classes with the same suffix have identical layouts. Values live in
 * private backing fields behind public properties: scalar fields use int? and lists or nested
 * messages use references.
 */
namespace PackGoddess
{
	using PBBase;
	using System.Collections.Generic;


//////////////////////////////////////////////////
// C2M_GODDESS_FREE
//////////////////////////////////////////////////
	public class C2M_GODDESS_FREE : IPBData {
		/// <summary>
		/// Cached descriptor shared by every instance of the class; it stays null until the first
		/// GetPBMsgInfo call fills it in.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;

//////////////////////////////////////////////////
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// After the first call, the same cached object is returned, so the field descriptors
			// below are built and added only once per class.
			if (gs_PBMsgInfo != null)
				return gs_PBMsgInfo;

			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strMsgName = "C2M_GODDESS_FREE";
			gs_PBMsgInfo.strPkgName = "NewProto";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GODDESS_FREE);
			CPBFieldInfo TmpFieldInfo;

			// Field 1 is a List<int> of int32 values; the two true flags appear only on the
			// List<int> fields in this file, and the scalar and nested fields pass false there.
			TmpFieldInfo = new CPBFieldInfo(1, "arr_ids", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(TmpFieldInfo);

			// Runs after the last AddFldInfo, so any new field descriptor has to be added above
			// this call.
			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}


//////////////////////////////////////////////////
		//Public Fields
		private List<int> _arr_ids;
		/// <summary>
		/// The setter stores the assigned list reference as is, and the property stays null until
		/// something is assigned.
		/// </summary>
		public List<int> arr_ids {
			get { return _arr_ids; }
			set { _arr_ids = value; }
		}
	}

//////////////////////////////////////////////////
// M2C_GODDESS_FREE
//////////////////////////////////////////////////
	public class M2C_GODDESS_FREE : IPBData {
		private static CPBMessageInfo gs_PBMsgInfo;

//////////////////////////////////////////////////
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo != null)
				return gs_PBMsgInfo;

			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strMsgName = "M2C_GODDESS_FREE";
			gs_PBMsgInfo.strPkgName = "NewProto";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GODDESS_FREE);
			CPBFieldInfo TmpFieldInfo;

			// Same layout as the request, a single field 1 holding a list of int32 ids, so both
			// directions carry the same id list.
			TmpFieldInfo = new CPBFieldInfo(1, "arr_ids", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(TmpFieldInfo);

			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}


//////////////////////////////////////////////////
		//Public Fields
		private List<int> _arr_ids;
		public List<int> arr_ids {
			get { return _arr_ids; }
			set { _arr_ids = value; }
		}
	}

//////////////////////////////////////////////////
// C2M_GODDESS_SKILL_CHOOSE
//////////////////////////////////////////////////
	public class C2M_GODDESS_SKILL_CHOOSE : IPBData {
		private static CPBMessageInfo gs_PBMsgInfo;

//////////////////////////////////////////////////
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo != null)
				return gs_PBMsgInfo;

			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strMsgName = "C2M_GODDESS_SKILL_CHOOSE";
			gs_PBMsgInfo.strPkgName = "NewProto";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GODDESS_SKILL_CHOOSE);
			CPBFieldInfo TmpFieldInfo;

			// pos is field number 1 and skill_id is field number 2, both scalar int32, and they
			// are added in that order.
			TmpFieldInfo = new CPBFieldInfo(1, "pos", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(TmpFieldInfo);
			TmpFieldInfo = new CPBFieldInfo(2, "skill_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(TmpFieldInfo);

			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}


//////////////////////////////////////////////////
		//Public Fields
		private int? _pos;
		/// <summary>
		/// The getter reads _pos.Value, so reading pos before it has been set (for example on a
		/// freshly created message) throws InvalidOperationException rather than returning 0.
		/// </summary>
		public int pos {
			get { return _pos.Value; }
			set { _pos = value; }
		}

		private int? _skill_id;
		/// <summary>
		/// Behaves like pos: reading it before a value is assigned throws, because the int? backing
		/// field is still null.
		/// </summary>
		public int skill_id {
			get { return _skill_id.Value; }
			set { _skill_id = value; }
		}
	}

//////////////////////////////////////////////////
// M2C_GODDESS_SKILL_CHOOSE
//////////////////////////////////////////////////
	public class M2C_GODDESS_SKILL_CHOOSE : IPBData {
		private static CPBMessageInfo gs_PBMsgInfo;

//////////////////////////////////////////////////
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo != null)
				return gs_PBMsgInfo;

			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strMsgName = "M2C_GODDESS_SKILL_CHOOSE";
			gs_PBMsgInfo.strPkgName = "NewProto";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GODDESS_SKILL_CHOOSE);
			CPBFieldInfo TmpFieldInfo;

			// Mirrors the request layout field for field, with pos as 1 and skill_id as 2, so the
			// reply carries back the same pair.
			TmpFieldInfo = new CPBFieldInfo(1, "pos", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(TmpFieldInfo);
			TmpFieldInfo = new CPBFieldInfo(2, "skill_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(TmpFieldInfo);

			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}


//////////////////////////////////////////////////
		//Public Fields
		private int? _pos;
		/// <summary>
		/// Reading pos before it is set throws InvalidOperationException, just as in the request
		/// class.
		/// </summary>
		public int pos {
			get { return _pos.Value; }
			set { _pos = value; }
		}

		private int? _skill_id;
		public int skill_id {
			get { return _skill_id.Value; }
			set { _skill_id = value; }
		}
	}

//////////////////////////////////////////////////
// M2C_GODDESS_SKILL_UPDATE
//////////////////////////////////////////////////
	public class M2C_GODDESS_SKILL_UPDATE : IPBData {
		private static CPBMessageInfo gs_PBMsgInfo;

//////////////////////////////////////////////////
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo != null)
				return gs_PBMsgInfo;

			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strMsgName = "M2C_GODDESS_SKILL_UPDATE";
			gs_PBMsgInfo.strPkgName = "NewProto";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GODDESS_SKILL_UPDATE);
			CPBFieldInfo TmpFieldInfo;

			// Gets the nested goddess_skill descriptor through its own cached GetPBMsgInfo and
			// passes it in with PBDT_MESSAGE, making field 1 a single goddess_skill value rather
			// than a list.
			TmpFieldInfo = new CPBFieldInfo(1, "skills", false, false, goddess_skill.GetPBMsgInfo(), typeof(goddess_skill), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
			gs_PBMsgInfo.AddFldInfo(TmpFieldInfo);

			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}


//////////////////////////////////////////////////
		//Public Fields
		private goddess_skill _skills;
		/// <summary>
		/// Holds the nested message object, and stays null until one is assigned.
		/// </summary>
		public goddess_skill skills {
			get { return _skills; }
			set { _skills = value; }
		}
	}

	//////////////////////////////////////////////////
	// Temple
	//////////////////////////////////////////////////
	public class Temple : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		//////////////////////////////////////////////////
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo != null)
				return gs_PBMsgInfo;

			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strMsgName = "Temple";
			gs_PBMsgInfo.strPkgName = "NewProto";
			gs_PBMsgInfo.tpCreateMsg = typeof(Temple);
			CPBFieldInfo TmpFieldInfo;

			// Temple has four fields numbered 1 to 4: three scalar int32 values (id, temple_id,
			// seat_num) followed by a list.
			TmpFieldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(TmpFieldInfo);
			TmpFieldInfo = new CPBFieldInfo(2, "temple_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(TmpFieldInfo);
			TmpFieldInfo = new CPBFieldInfo(3, "seat_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(TmpFieldInfo);
			// goddesses is declared the same way as arr_ids, as a List<int> of int32 values
			// carrying the true flags.
			TmpFieldInfo = new CPBFieldInfo(4, "goddesses", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(TmpFieldInfo);

			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}


		//////////////////////////////////////////////////
		//Public Fields
		private int? _id;
		/// <summary>
		/// Each scalar property on Temple throws on read until its int? backing field has been
		/// given a value.
		/// </summary>
		public int id {
			get { return _id.Value; }
			set { _id = value; }
		}

		private int? _temple_id;
		public int temple_id {
			get { return _temple_id.Value; }
			set { _temple_id = value; }
		}

		private int? _seat_num;
		public int seat_num {
			get { return _seat_num.Value; }
			set { _seat_num = value; }
		}

		private List<int> _goddesses;
		/// <summary>
		/// Null until a list is assigned; the setter stores the reference it is given.
		/// </summary>
		public List<int> goddesses {
			get { return _goddesses; }
			set { _goddesses = value; }
		}
	}

}
