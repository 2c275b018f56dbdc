/*
 * Declares five message classes for the PackGangStorage package, each implementing IPBData and
 * holding its values in nullable backing fields behind plain properties. Each class also has a
 * static GetPBMsgInfo that builds a CPBMessageInfo on its first call and caches it in a static
 * field. That object records the package name, the message name, the type to create, and an
 * ordered list of numbered, typed fields. The three B2C_*_SUC classes share one layout: id, cid,
 * total_count and member_cnt.
 */
using System;
using PBBase;
namespace PackGangStorage
{
#region PBMessage

	/// <summary>
	/// Its property names, types and field numbers match B2C_GANG_STORAGE_BUY_SUC and
	/// B2C_GANG_STORAGE_CLEAR_SUC exactly.
	/// </summary>
	public class B2C_GANG_STORAGE_UNSALE_SUC : IPBData
	{
		/// <summary>
		/// There is one cache per class, shared by all instances. It stays null until the first
		/// GetPBMsgInfo call and keeps the built description from then on.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public B2C_GANG_STORAGE_UNSALE_SUC(){}

		/// <summary>
		/// Being Nullable, the field can tell a value that was never set apart from zero. It stays
		/// null until the setter runs.
		/// </summary>
		private System.Nullable<uint> _id;

		public uint id
		{
			// Casting the Nullable to uint throws InvalidOperationException when no value has been
			// stored. Read this property only after it has been assigned.
			get {return (uint)this._id;}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {this._id = value;}
		}

		private System.Nullable<uint> _cid;

		public uint cid
		{
			get {return (uint)this._cid;}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {this._cid = value;}
		}

		/// <summary>
		/// Unlike id and cid, this field is a signed int, and its field description below uses
		/// typeof(int).
		/// </summary>
		private System.Nullable<int> _total_count;

		public int total_count
		{
			get {return (int)this._total_count;}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {this._total_count = value;}
		}

		private System.Nullable<int> _member_cnt;

		public int member_cnt
		{
			get {return (int)this._member_cnt;}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {this._member_cnt = value;}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// Only the first call builds the description. Every later call skips this block and
			// returns the same cached object.
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackGangStorage";
				gs_PBMsgInfo.strMsgName = "B2C_GANG_STORAGE_UNSALE_SUC";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_STORAGE_UNSALE_SUC);
				CPBFieldInfo pbFieldInfo = null;
				// Fields are numbered 1 to 4 in declaration order. Every uint field in this file
				// passes 16 in this position and every int field passes 12, so a new field should
				// copy the value that matches its type.
				pbFieldInfo = new CPBFieldInfo((int)1, "id", false, false, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				pbFieldInfo = new CPBFieldInfo((int)2, "cid", false, false, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				pbFieldInfo = new CPBFieldInfo((int)3, "total_count", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				pbFieldInfo = new CPBFieldInfo((int)4, "member_cnt", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				// Runs after the fourth AddFldInfo. Any field added to this message must be
				// registered before this call, not after it.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}

	/// <summary>
	/// Carries three uint values, id, equip_id and price, registered as fields 1, 2 and 3. It has
	/// no cid or count fields, unlike the B2C replies.
	/// </summary>
	public class C2B_GANG_STORAGE_BUY : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2B_GANG_STORAGE_BUY(){}

		private System.Nullable<uint> _id;

		public uint id
		{
			// Throws InvalidOperationException if id was never set, because of the
			// Nullable-to-uint cast. The same holds for equip_id and price.
			get {return (uint)this._id;}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {this._id = value;}
		}

		private System.Nullable<uint> _equip_id;

		public uint equip_id
		{
			get {return (uint)this._equip_id;}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {this._equip_id = value;}
		}

		private System.Nullable<uint> _price;

		public uint price
		{
			get {return (uint)this._price;}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {this._price = value;}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// This is the same lazy pattern as the other classes: build on the first call, then
			// return the cached description.
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackGangStorage";
				gs_PBMsgInfo.strMsgName = "C2B_GANG_STORAGE_BUY";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_STORAGE_BUY);
				CPBFieldInfo pbFieldInfo = null;
				// The order and numbers here (id=1, equip_id=2, price=3) follow the property
				// order. Renumbering would change the description built for this message.
				pbFieldInfo = new CPBFieldInfo((int)1, "id", false, false, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				pbFieldInfo = new CPBFieldInfo((int)2, "equip_id", false, false, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				pbFieldInfo = new CPBFieldInfo((int)3, "price", false, false, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				// All three fields are added before this finishing call.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}

	/// <summary>
	/// This class has the same four fields and numbers as B2C_GANG_STORAGE_UNSALE_SUC. Only the
	/// message name and the type passed to tpCreateMsg differ.
	/// </summary>
	public class B2C_GANG_STORAGE_BUY_SUC : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public B2C_GANG_STORAGE_BUY_SUC(){}

		private System.Nullable<uint> _id;

		public uint id
		{
			get {return (uint)this._id;}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {this._id = value;}
		}

		private System.Nullable<uint> _cid;

		public uint cid
		{
			get {return (uint)this._cid;}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {this._cid = value;}
		}

		private System.Nullable<int> _total_count;

		public int total_count
		{
			// The cast to int throws InvalidOperationException when total_count has not been
			// assigned.
			get {return (int)this._total_count;}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {this._total_count = value;}
		}

		private System.Nullable<int> _member_cnt;

		public int member_cnt
		{
			get {return (int)this._member_cnt;}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {this._member_cnt = value;}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// On the first call the description is built and stored. Later calls fall through to
			// the return with the stored object.
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackGangStorage";
				gs_PBMsgInfo.strMsgName = "B2C_GANG_STORAGE_BUY_SUC";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_STORAGE_BUY_SUC);
				CPBFieldInfo pbFieldInfo = null;
				pbFieldInfo = new CPBFieldInfo((int)1, "id", false, false, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				pbFieldInfo = new CPBFieldInfo((int)2, "cid", false, false, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				// total_count and member_cnt are ints, so they take typeof(int) and 12. id and cid
				// above take typeof(uint) and 16.
				pbFieldInfo = new CPBFieldInfo((int)3, "total_count", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				pbFieldInfo = new CPBFieldInfo((int)4, "member_cnt", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}

	/// <summary>
	/// Carries only id, so its description has a single field, numbered 1.
	/// </summary>
	public class C2B_GANG_STORAGE_CLEAR : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2B_GANG_STORAGE_CLEAR(){}

		private System.Nullable<uint> _id;

		public uint id
		{
			// Reading id before it is set throws InvalidOperationException, because the Nullable
			// is cast straight to uint.
			get {return (uint)this._id;}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {this._id = value;}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackGangStorage";
				gs_PBMsgInfo.strMsgName = "C2B_GANG_STORAGE_CLEAR";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_STORAGE_CLEAR);
				// With only one field, the CPBFieldInfo is created directly instead of going
				// through a null-initialised variable as the other classes do.
				CPBFieldInfo pbFieldInfo = new CPBFieldInfo((int)1, "id", false, false, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				// The single field is added before the list is finished.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}

	/// <summary>
	/// This is the third class with the id, cid, total_count, member_cnt layout. It differs from
	/// the other two only in message name and created type.
	/// </summary>
	public class B2C_GANG_STORAGE_CLEAR_SUC : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public B2C_GANG_STORAGE_CLEAR_SUC(){}

		private System.Nullable<uint> _id;

		public uint id
		{
			get {return (uint)this._id;}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {this._id = value;}
		}

		private System.Nullable<uint> _cid;

		public uint cid
		{
			// As with the other properties, reading cid before any assignment throws
			// InvalidOperationException from the cast.
			get {return (uint)this._cid;}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {this._cid = value;}
		}

		private System.Nullable<int> _total_count;

		public int total_count
		{
			get {return (int)this._total_count;}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {this._total_count = value;}
		}

		private System.Nullable<int> _member_cnt;

		public int member_cnt
		{
			get {return (int)this._member_cnt;}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {this._member_cnt = value;}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// The first call fills the cache. Later calls return it unchanged, so edits to the
			// field list take effect only for descriptions built after the change.
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackGangStorage";
				gs_PBMsgInfo.strMsgName = "B2C_GANG_STORAGE_CLEAR_SUC";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_STORAGE_CLEAR_SUC);
				CPBFieldInfo pbFieldInfo = null;
				pbFieldInfo = new CPBFieldInfo((int)1, "id", false, false, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				pbFieldInfo = new CPBFieldInfo((int)2, "cid", false, false, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				pbFieldInfo = new CPBFieldInfo((int)3, "total_count", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				// member_cnt is field 4, the last one. Its typeof(int)/12 pairing matches
				// total_count.
				pbFieldInfo = new CPBFieldInfo((int)4, "member_cnt", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			// Every call after the first returns this same CPBMessageInfo instance for
			// B2C_GANG_STORAGE_CLEAR_SUC.
			return gs_PBMsgInfo;
		}
	}
#endregion

}

#pragma warning restore 1591
