/*
 * Eight partial message types implement IPBData for the PackCharacter package, and each carries
 * int fields or int lists. Each type builds one static CPBMessageInfo on the first call to its
 * GetPBMsgInfo. That descriptor records the package name, the type to create, the full message
 * name and one CPBFieldInfo per field. After the last field it calls AddFldInfoFinished. Types
 * whose names differ only in the prefix, such as C2B_ and B2C_, declare the same field list.
 * Scalar values are kept in Nullable<int> backing fields, and the list fields keep plain List<int>
 * references.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackCharacter
{
	public partial class C2B_CHARACTER_BIANXING : IPBData 
	{
		/// <summary>
		/// The field is nullable, so "never assigned" is a separate state from zero. The gender
		/// getter reads .Value, which throws InvalidOperationException while no value is held.
		/// </summary>
		private System.Nullable<int> _gender;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2B_CHARACTER_BIANXING() 
		{
			// DefaultInit runs on every construction, before a caller can assign gender.
			DefaultInit();
		}
		/// <summary>
		/// One descriptor is shared by all instances of this type, and GetPBMsgInfo fills it in
		/// only once.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static CPBMessageInfo GetPBMsgInfo() 
		{
			// The null check defers building until the first request. Every later call returns the
			// same object, so its field list is built once.
			if (null == gs_PBMsgInfo) 
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackCharacter";
				gs_PBMsgInfo.tpCreateMsg = typeof(PackCharacter.C2B_CHARACTER_BIANXING);
				gs_PBMsgInfo.strMsgName = "PackCharacter.C2B_CHARACTER_BIANXING";
				// Field number 1, named "gender", is described as a scalar System.Int32 with data
				// type PBDT_INT32. Its first two flags are false, while the list fields further
				// down set them to true.
				CPBFieldInfo cPBFieldInfo_0 = new CPBFieldInfo(1, "gender", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo_0);
				// AddFldInfoFinished runs after every AddFldInfo call, so the field list is
				// complete before the descriptor is returned.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		/// <summary>
		/// The setter wraps the value as int?, and the getter unwraps it. Setting 5 and then
		/// reading gives 5, but reading before any set throws.
		/// </summary>
		public int gender
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _gender.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _gender = new int?(value); }
		}
	}
	public partial class B2C_CHARACTER_BIANXING : IPBData 
	{
		/// <summary>
		/// This backing field has the same layout as the one in C2B_CHARACTER_BIANXING.
		/// </summary>
		private System.Nullable<int> _gender;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public B2C_CHARACTER_BIANXING() 
		{
			DefaultInit();
		}
		private static CPBMessageInfo gs_PBMsgInfo;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static CPBMessageInfo GetPBMsgInfo() 
		{
			// The lazy build follows the same pattern as above, but for this type.
			if (null == gs_PBMsgInfo) 
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackCharacter";
				gs_PBMsgInfo.tpCreateMsg = typeof(PackCharacter.B2C_CHARACTER_BIANXING);
				gs_PBMsgInfo.strMsgName = "PackCharacter.B2C_CHARACTER_BIANXING";
				// This descriptor matches the C2B one field for field, so both messages carry
				// gender as field 1 of type PBDT_INT32.
				CPBFieldInfo cPBFieldInfo_0 = new CPBFieldInfo(1, "gender", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo_0);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		/// <summary>
		/// A read throws InvalidOperationException if _gender holds no value.
		/// </summary>
		public int gender
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _gender.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _gender = new int?(value); }
		}
	}
	public partial class C2M_CHARACTER_REPLACE_HEADPORTRAIT : IPBData 
	{
		/// <summary>
		/// The backing field for head_id has no value until the setter assigns one.
		/// </summary>
		private System.Nullable<int> _head_id;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2M_CHARACTER_REPLACE_HEADPORTRAIT() 
		{
			DefaultInit();
		}
		private static CPBMessageInfo gs_PBMsgInfo;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static CPBMessageInfo GetPBMsgInfo() 
		{
			if (null == gs_PBMsgInfo) 
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackCharacter";
				gs_PBMsgInfo.tpCreateMsg = typeof(PackCharacter.C2M_CHARACTER_REPLACE_HEADPORTRAIT);
				gs_PBMsgInfo.strMsgName = "PackCharacter.C2M_CHARACTER_REPLACE_HEADPORTRAIT";
				// head_id is field number 1, a scalar PBDT_INT32 with both leading flags false.
				CPBFieldInfo cPBFieldInfo_0 = new CPBFieldInfo(1, "head_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo_0);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		/// <summary>
		/// The getter reads _head_id.Value, so it throws if no value was ever set.
		/// </summary>
		public int head_id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _head_id.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _head_id = new int?(value); }
		}
	}
	public partial class M2C_CHARACTER_REPLACE_HEADPORTRAIT : IPBData 
	{
		/// <summary>
		/// This type has the same single nullable head_id field as the C2M type above.
		/// </summary>
		private System.Nullable<int> _head_id;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public M2C_CHARACTER_REPLACE_HEADPORTRAIT() 
		{
			DefaultInit();
		}
		private static CPBMessageInfo gs_PBMsgInfo;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static CPBMessageInfo GetPBMsgInfo() 
		{
			if (null == gs_PBMsgInfo) 
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackCharacter";
				gs_PBMsgInfo.tpCreateMsg = typeof(PackCharacter.M2C_CHARACTER_REPLACE_HEADPORTRAIT);
				gs_PBMsgInfo.strMsgName = "PackCharacter.M2C_CHARACTER_REPLACE_HEADPORTRAIT";
				// Its descriptor matches C2M_CHARACTER_REPLACE_HEADPORTRAIT except for tpCreateMsg
				// and strMsgName.
				CPBFieldInfo cPBFieldInfo_0 = new CPBFieldInfo(1, "head_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo_0);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		public int head_id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _head_id.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _head_id = new int?(value); }
		}
	}
	public partial class C2M_CHARACTER_HEAD_ID_LIST : IPBData 
	{
		/// <summary>
		/// This type declares no fields of its own. Its only state is whatever DefaultInit sets up.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2M_CHARACTER_HEAD_ID_LIST() 
		{
			DefaultInit();
		}
		private static CPBMessageInfo gs_PBMsgInfo;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static CPBMessageInfo GetPBMsgInfo() 
		{
			if (null == gs_PBMsgInfo) 
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackCharacter";
				gs_PBMsgInfo.tpCreateMsg = typeof(PackCharacter.C2M_CHARACTER_HEAD_ID_LIST);
				gs_PBMsgInfo.strMsgName = "PackCharacter.C2M_CHARACTER_HEAD_ID_LIST";
				// AddFldInfoFinished is called with no AddFldInfo before it, so the descriptor
				// lists zero fields and the message carries no data.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
	public partial class M2C_CHARACTER_HEAD_ID_LIST : IPBData 
	{
		/// <summary>
		/// The list fields are plain references with no Nullable wrapper, so an unassigned list
		/// reads as null rather than throwing.
		/// </summary>
		private List<int> _head_id_list;
		private List<int> _head_frame_id_list;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public M2C_CHARACTER_HEAD_ID_LIST() 
		{
			DefaultInit();
		}
		private static CPBMessageInfo gs_PBMsgInfo;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static CPBMessageInfo GetPBMsgInfo() 
		{
			if (null == gs_PBMsgInfo) 
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackCharacter";
				gs_PBMsgInfo.tpCreateMsg = typeof(PackCharacter.M2C_CHARACTER_HEAD_ID_LIST);
				gs_PBMsgInfo.strMsgName = "PackCharacter.M2C_CHARACTER_HEAD_ID_LIST";
				// In this list field both leading flags are true and the declared type is
				// List<int>. The data type is still PBDT_INT32, which is the same code the scalar
				// int fields use for their values.
				CPBFieldInfo cPBFieldInfo_0 = new CPBFieldInfo(1, "head_id_list", true, true, null, typeof(System.Collections.Generic.List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo_0);
				// The second list takes field number 2, so the two lists are told apart by number.
				// Both use the same flags and element type.
				CPBFieldInfo cPBFieldInfo_1 = new CPBFieldInfo(2, "head_frame_id_list", true, true, null, typeof(System.Collections.Generic.List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo_1);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		/// <summary>
		/// The getter returns the stored list object itself, so adding to the returned list changes
		/// this message's contents directly.
		/// </summary>
		public List<int> head_id_list
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _head_id_list; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _head_id_list = value; }
		}
		/// <summary>
		/// The setter stores the given reference as it is, and a null assignment is kept as null.
		/// </summary>
		public List<int> head_frame_id_list
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _head_frame_id_list; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _head_frame_id_list = value; }
		}
	}
	public partial class C2M_CHARACTER_REPLACE_HEADPORTRAIT_FRAME : IPBData 
	{
		/// <summary>
		/// head_frame_id has no value until the setter assigns one, and reading it before that
		/// throws.
		/// </summary>
		private System.Nullable<int> _head_frame_id;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2M_CHARACTER_REPLACE_HEADPORTRAIT_FRAME() 
		{
			DefaultInit();
		}
		private static CPBMessageInfo gs_PBMsgInfo;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static CPBMessageInfo GetPBMsgInfo() 
		{
			if (null == gs_PBMsgInfo) 
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackCharacter";
				gs_PBMsgInfo.tpCreateMsg = typeof(PackCharacter.C2M_CHARACTER_REPLACE_HEADPORTRAIT_FRAME);
				gs_PBMsgInfo.strMsgName = "PackCharacter.C2M_CHARACTER_REPLACE_HEADPORTRAIT_FRAME";
				// head_frame_id is field number 1, a scalar PBDT_INT32 laid out like the other
				// single-int messages.
				CPBFieldInfo cPBFieldInfo_0 = new CPBFieldInfo(1, "head_frame_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo_0);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		/// <summary>
		/// The setter wraps the value in int?, and the getter unwraps it with .Value.
		/// </summary>
		public int head_frame_id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _head_frame_id.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _head_frame_id = new int?(value); }
		}
	}
	public partial class M2C_CHARACTER_REPLACE_HEADPORTRAIT_FRAME : IPBData 
	{
		/// <summary>
		/// This type has the same single nullable field as
		/// C2M_CHARACTER_REPLACE_HEADPORTRAIT_FRAME.
		/// </summary>
		private System.Nullable<int> _head_frame_id;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public M2C_CHARACTER_REPLACE_HEADPORTRAIT_FRAME() 
		{
			DefaultInit();
		}
		private static CPBMessageInfo gs_PBMsgInfo;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static CPBMessageInfo GetPBMsgInfo() 
		{
			if (null == gs_PBMsgInfo) 
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackCharacter";
				gs_PBMsgInfo.tpCreateMsg = typeof(PackCharacter.M2C_CHARACTER_REPLACE_HEADPORTRAIT_FRAME);
				gs_PBMsgInfo.strMsgName = "PackCharacter.M2C_CHARACTER_REPLACE_HEADPORTRAIT_FRAME";
				// Its descriptor matches the C2M frame message except for tpCreateMsg and
				// strMsgName.
				CPBFieldInfo cPBFieldInfo_0 = new CPBFieldInfo(1, "head_frame_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo_0);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		/// <summary>
		/// A read throws InvalidOperationException if _head_frame_id holds no value.
		/// </summary>
		public int head_frame_id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _head_frame_id.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _head_frame_id = new int?(value); }
		}
	}
}
