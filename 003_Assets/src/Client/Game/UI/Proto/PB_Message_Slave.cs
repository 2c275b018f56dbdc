/*
 * Defines the PackSlave message classes. Each class is a PBBase.IPBData that holds field values
 * and has a static CPBMessageInfo descriptor, built lazily, listing the message name, package
 * name, field numbers, field names, CLR types and data types. GetPBMsgInfo builds that descriptor
 * on its first call and returns the same cached instance afterwards, so every caller shares one
 * object per class. Scalar fields are stored in Nullable, so a field that was never set can be
 * told apart from one set to zero. Classes with no fields still register a descriptor, which has
 * no field entries. M2C_SLAVE_UPDATE_ATTRIB embeds the CharacterSlave descriptor in its own.
 */
using System;
using PBBase;
using System.Collections.Generic;


namespace PackSlave 
{
	// M2C_SLAVE_BANISH
	public class M2C_SLAVE_BANISH : PBBase.IPBData 
	{
		/// <summary>
		/// Stays null until the setter runs, so reading target_cid first throws
		/// InvalidOperationException from Nullable.Value instead of returning 0.
		/// </summary>
		private System.Nullable<long> _target_cid;
		public long target_cid
		{
			get { return _target_cid.Value; }
			// Wrapping the value marks the field as present even when the value is 0.
			set { _target_cid = new System.Nullable<long>(value); }
		}
		/// <summary>
		/// A plain string reference, not Nullable: when unset, the getter returns null rather than
		/// throwing.
		/// </summary>
		private string _target_nick;
		public string target_nick
		{
			get { return _target_nick; }
			set { _target_nick = value; }
		}
		// Default constructor.
		public M2C_SLAVE_BANISH() 
		{ 
		}
		/// <summary>
		/// Shared by all instances of this class and null until the first GetPBMsgInfo call fills
		/// it.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public static PBBase.CPBMessageInfo GetPBMsgInfo() 
		{
			// Only the first call enters this block; later calls return the cached descriptor
			// unchanged.
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "M2C_SLAVE_BANISH";
				gs_PBMsgInfo.strPkgName = "CreateMsg.DLL";
				CPBFieldInfo fieldInfo = null;
				// Passes field number 1, a name that matches the property above, two false flags,
				// a null nested descriptor, the CLR type long and the PBDT_INT64 data type.
				fieldInfo = new PBBase.CPBFieldInfo(1, "target_cid", false, false, null, typeof(long), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// The second field is numbered 2; numbers go up in the order the fields are added.
				fieldInfo = new PBBase.CPBFieldInfo(2, "target_nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// Called after the last AddFldInfo and before tpCreateMsg is set, which ends the
				// field list.
				gs_PBMsgInfo.AddFldInfoFinished();
				// Records which class this descriptor creates instances of.
				gs_PBMsgInfo.tpCreateMsg = typeof(PackSlave.M2C_SLAVE_BANISH);
			}
			return gs_PBMsgInfo;
		}
	}
}

namespace PackSlave 
{
	// C2M_SLAVE_TAOHAO
	public class C2M_SLAVE_TAOHAO : PBBase.IPBData 
	{
		// Default constructor.
		public C2M_SLAVE_TAOHAO() 
		{ 
		}
		/// <summary>
		/// Same lazy cache as the other classes, but this message has no fields.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public static PBBase.CPBMessageInfo GetPBMsgInfo() 
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "C2M_SLAVE_TAOHAO";
				gs_PBMsgInfo.strPkgName = "CreateMsg.DLL";
				// With no fields to add, the code goes straight from the names to
				// AddFldInfoFinished.
				gs_PBMsgInfo.AddFldInfoFinished();
				gs_PBMsgInfo.tpCreateMsg = typeof(PackSlave.C2M_SLAVE_TAOHAO);
			}
			return gs_PBMsgInfo;
		}
	}
}

namespace PackSlave 
{
	// M2C_SLAVE_TAOHAO
	public class M2C_SLAVE_TAOHAO : PBBase.IPBData 
	{
		/// <summary>
		/// get_shouhun throws on read until it is set, like the other Nullable-backed properties.
		/// </summary>
		private System.Nullable<int> _get_shouhun;
		public int get_shouhun
		{
			get { return _get_shouhun.Value; }
			set { _get_shouhun = new System.Nullable<int>(value); }
		}
		// Default constructor.
		public M2C_SLAVE_TAOHAO() 
		{ 
		}
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public static PBBase.CPBMessageInfo GetPBMsgInfo() 
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "M2C_SLAVE_TAOHAO";
				gs_PBMsgInfo.strPkgName = "CreateMsg.DLL";
				CPBFieldInfo fieldInfo = null;
				// int fields use PBDT_INT32 where long fields use PBDT_INT64.
				fieldInfo = new PBBase.CPBFieldInfo(1, "get_shouhun", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
				gs_PBMsgInfo.tpCreateMsg = typeof(PackSlave.M2C_SLAVE_TAOHAO);
			}
			return gs_PBMsgInfo;
		}
	}
}

namespace PackSlave 
{
	// C2M_SLAVE_BIANCHI
	public class C2M_SLAVE_BIANCHI : PBBase.IPBData 
	{
		/// <summary>
		/// This request carries only target_cid, numbered 1.
		/// </summary>
		private System.Nullable<long> _target_cid;
		public long target_cid
		{
			get { return _target_cid.Value; }
			set { _target_cid = new System.Nullable<long>(value); }
		}
		// Default constructor.
		public C2M_SLAVE_BIANCHI() 
		{ 
		}
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public static PBBase.CPBMessageInfo GetPBMsgInfo() 
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "C2M_SLAVE_BIANCHI";
				gs_PBMsgInfo.strPkgName = "CreateMsg.DLL";
				CPBFieldInfo fieldInfo = null;
				fieldInfo = new PBBase.CPBFieldInfo(1, "target_cid", false, false, null, typeof(long), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
				gs_PBMsgInfo.tpCreateMsg = typeof(PackSlave.C2M_SLAVE_BIANCHI);
			}
			return gs_PBMsgInfo;
		}
	}
}

namespace PackSlave 
{
	// M2C_SLAVE_BIANCHI
	public class M2C_SLAVE_BIANCHI : PBBase.IPBData 
	{
		private System.Nullable<long> _target_cid;
		public long target_cid
		{
			get { return _target_cid.Value; }
			set { _target_cid = new System.Nullable<long>(value); }
		}
		private System.Nullable<int> _get_exp;
		public int get_exp
		{
			get { return _get_exp.Value; }
			set { _get_exp = new System.Nullable<int>(value); }
		}
		/// <summary>
		/// A reference type rather than Nullable, so callers see null until a list is assigned;
		/// null and an empty list are different states.
		/// </summary>
		private List<int> _get_equips;
		public List<int> get_equips
		{
			get { return _get_equips; }
			set { _get_equips = value; }
		}
		// Default constructor.
		public M2C_SLAVE_BIANCHI() 
		{ 
		}
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public static PBBase.CPBMessageInfo GetPBMsgInfo() 
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "M2C_SLAVE_BIANCHI";
				gs_PBMsgInfo.strPkgName = "CreateMsg.DLL";
				CPBFieldInfo fieldInfo = null;
				fieldInfo = new PBBase.CPBFieldInfo(1, "target_cid", false, false, null, typeof(long), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(2, "get_exp", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// Unlike the scalar entries, this one passes true for both boolean flags. It gives
				// typeof(List<int>) as the CLR type and PBDT_INT32, not a list type, as the data
				// type.
				fieldInfo = new PBBase.CPBFieldInfo(3, "get_equips", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
				gs_PBMsgInfo.tpCreateMsg = typeof(PackSlave.M2C_SLAVE_BIANCHI);
			}
			return gs_PBMsgInfo;
		}
	}
}

namespace PackSlave 
{
	// C2M_SLAVE_GET_EXP
	public class C2M_SLAVE_GET_EXP : PBBase.IPBData 
	{
		// Default constructor.
		public C2M_SLAVE_GET_EXP() 
		{ 
		}
		/// <summary>
		/// Same lazy cache; this request has no fields.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public static PBBase.CPBMessageInfo GetPBMsgInfo() 
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "C2M_SLAVE_GET_EXP";
				gs_PBMsgInfo.strPkgName = "CreateMsg.DLL";
				// An empty field list, closed the same way as in the other classes.
				gs_PBMsgInfo.AddFldInfoFinished();
				gs_PBMsgInfo.tpCreateMsg = typeof(PackSlave.C2M_SLAVE_GET_EXP);
			}
			return gs_PBMsgInfo;
		}
	}
}

namespace PackSlave 
{
	// M2C_SLAVE_GET_EXP
	public class M2C_SLAVE_GET_EXP : PBBase.IPBData 
	{
		/// <summary>
		/// Reading get_exp before it is set throws, as with target_cid.
		/// </summary>
		private System.Nullable<int> _get_exp;
		public int get_exp
		{
			get { return _get_exp.Value; }
			set { _get_exp = new System.Nullable<int>(value); }
		}
		// Default constructor.
		public M2C_SLAVE_GET_EXP() 
		{ 
		}
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public static PBBase.CPBMessageInfo GetPBMsgInfo() 
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "M2C_SLAVE_GET_EXP";
				gs_PBMsgInfo.strPkgName = "CreateMsg.DLL";
				CPBFieldInfo fieldInfo = null;
				fieldInfo = new PBBase.CPBFieldInfo(1, "get_exp", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
				gs_PBMsgInfo.tpCreateMsg = typeof(PackSlave.M2C_SLAVE_GET_EXP);
			}
			return gs_PBMsgInfo;
		}
	}
}

namespace PackSlave 
{
	// M2C_SLAVE_UPDATE_ATTRIB
	public class M2C_SLAVE_UPDATE_ATTRIB : PBBase.IPBData 
	{
		/// <summary>
		/// A nested message object that stays null until it is assigned.
		/// </summary>
		private CharacterSlave _slave_info;
		public CharacterSlave slave_info
		{
			get { return _slave_info; }
			set { _slave_info = value; }
		}
		// Default constructor.
		public M2C_SLAVE_UPDATE_ATTRIB() 
		{ 
		}
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public static PBBase.CPBMessageInfo GetPBMsgInfo() 
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "M2C_SLAVE_UPDATE_ATTRIB";
				gs_PBMsgInfo.strPkgName = "CreateMsg.DLL";
				CPBFieldInfo fieldInfo = null;
				// Passes CharacterSlave.GetPBMsgInfo() as the nested descriptor and PBDT_MESSAGE
				// as the data type, so the first build of this descriptor also builds the
				// CharacterSlave one, or reuses it if it already exists.
				fieldInfo = new PBBase.CPBFieldInfo(1, "slave_info", false, false, CharacterSlave.GetPBMsgInfo(), typeof(CharacterSlave), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
				gs_PBMsgInfo.tpCreateMsg = typeof(PackSlave.M2C_SLAVE_UPDATE_ATTRIB);
			}
			return gs_PBMsgInfo;
		}
	}
}
