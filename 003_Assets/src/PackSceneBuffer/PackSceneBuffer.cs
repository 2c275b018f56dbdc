/*
 * Defines wire-message data classes for scene buffers, each exposing its fields as properties and
 * describing its own layout through a lazily built CPBMessageInfo. GetPBMsgInfo fills a static
 * cache on first call: it sets the package name "ResourceMng", the message name and the runtime
 * type, registers each field in number order, then calls AddFldInfoFinished. Messages that hold
 * lists of other messages fetch the child's metadata while registering that field, so
 * M2C_SCENE_BUFFER_APPEAR_BUFFERS pulls in ChSceneBuffAppears, which pulls in ChSceneBuffAppear.
 * The int properties are stored as nullable, so an unset value can be told apart from zero.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PBBase;
namespace PackSceneBuffer
{
	/// <summary>
	/// Carries a list of ChSceneBuffer entries plus two optional long values; unlike the int-backed
	/// messages, nothing here throws on read when a field was never set.
	/// </summary>
	public class M2C_SCENE_BUFFER_UPDATE : IPBData
	{
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_SCENE_BUFFER_UPDATE()
		{
		}
		
		/// <summary>
		/// The backing list starts out null, not empty, so a reader must handle null when no
		/// entries were assigned.
		/// </summary>
		public List<ChSceneBuffer> buffers
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._buffers;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._buffers = value;
			}
		}
		
		/// <summary>
		/// Returns the nullable value as is, so an unset field reads as null rather than 0.
		/// </summary>
		public long? cd_expire_comm
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._cd_expire_comm;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._cd_expire_comm = value;
			}
		}
		
		public long? cd_stime_comm
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._cd_stime_comm;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._cd_stime_comm = value;
			}
		}
		
		/// <summary>
		/// Builds the metadata once and returns the same instance on every later call; the fields
		/// are registered as numbers 1, 2 and 3 in the same order as the properties.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (M2C_SCENE_BUFFER_UPDATE.gs_PBMsgInfo == null)
			{
				// The cache is assigned before its fields are added, so the null check above no
				// longer matches while this block is still running.
				M2C_SCENE_BUFFER_UPDATE.gs_PBMsgInfo = new CPBMessageInfo();
				M2C_SCENE_BUFFER_UPDATE.gs_PBMsgInfo.strPkgName = "ResourceMng";
				M2C_SCENE_BUFFER_UPDATE.gs_PBMsgInfo.strMsgName = "M2C_SCENE_BUFFER_UPDATE";
				M2C_SCENE_BUFFER_UPDATE.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SCENE_BUFFER_UPDATE);
				// Calling ChSceneBuffer.GetPBMsgInfo here makes sure the element type's metadata
				// exists before the list field that refers to it is registered.
				CPBFieldInfo fieldInfo = new CPBFieldInfo(1, "buffers", true, true, ChSceneBuffer.GetPBMsgInfo(), typeof(List<ChSceneBuffer>), 21, false, false);
				M2C_SCENE_BUFFER_UPDATE.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new CPBFieldInfo(2, "cd_expire_comm", false, true, null, typeof(long), 13, false, false);
				M2C_SCENE_BUFFER_UPDATE.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new CPBFieldInfo(3, "cd_stime_comm", false, true, null, typeof(long), 13, false, false);
				M2C_SCENE_BUFFER_UPDATE.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// Registration is closed only after the last AddFldInfo; any new field must be
				// added above this call.
				M2C_SCENE_BUFFER_UPDATE.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_SCENE_BUFFER_UPDATE.gs_PBMsgInfo;
		}
		
		/// <summary>
		/// Shared by all instances; stays null until the first GetPBMsgInfo call.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;
		
		private List<ChSceneBuffer> _buffers;
		
		private long? _cd_expire_comm;
		
		private long? _cd_stime_comm;
	}
	/// <summary>
	/// Holds a single required int id and is used as the element type of
	/// ChSceneBuffAppears.buffers.
	/// </summary>
	public class ChSceneBuffAppear : IPBData
	{
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ChSceneBuffAppear()
		{
		}
		
		public int scene_buffer_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Reading .Value on an unset int? throws InvalidOperationException, so this getter
				// fails if scene_buffer_id was never assigned or filled in.
				return this._scene_buffer_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Wrapping in int? marks the field as set even when the value is 0.
				this._scene_buffer_id = new int?(value);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (ChSceneBuffAppear.gs_PBMsgInfo == null)
			{
				ChSceneBuffAppear.gs_PBMsgInfo = new CPBMessageInfo();
				ChSceneBuffAppear.gs_PBMsgInfo.strPkgName = "ResourceMng";
				ChSceneBuffAppear.gs_PBMsgInfo.strMsgName = "ChSceneBuffAppear";
				ChSceneBuffAppear.gs_PBMsgInfo.tpCreateMsg = typeof(ChSceneBuffAppear);
				// Registered with null as the nested metadata because an int field has no child
				// message.
				CPBFieldInfo fieldInfo = new CPBFieldInfo(1, "scene_buffer_id", false, false, null, typeof(int), 12, false, false);
				ChSceneBuffAppear.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				ChSceneBuffAppear.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return ChSceneBuffAppear.gs_PBMsgInfo;
		}
		
		private static CPBMessageInfo gs_PBMsgInfo;
		
		private int? _scene_buffer_id;
	}
	/// <summary>
	/// Pairs one aoi_id with the list of ChSceneBuffAppear entries that belong to it.
	/// </summary>
	public class ChSceneBuffAppears : IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ChSceneBuffAppears()
		{
		}
		
		public int aoi_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Throws when aoi_id is unset, as with the other int-backed getters.
				return this._aoi_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._aoi_id = new int?(value);
			}
		}
		
		public List<ChSceneBuffAppear> buffers
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._buffers;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._buffers = value;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (ChSceneBuffAppears.gs_PBMsgInfo == null)
			{
				ChSceneBuffAppears.gs_PBMsgInfo = new CPBMessageInfo();
				ChSceneBuffAppears.gs_PBMsgInfo.strPkgName = "ResourceMng";
				ChSceneBuffAppears.gs_PBMsgInfo.strMsgName = "ChSceneBuffAppears";
				ChSceneBuffAppears.gs_PBMsgInfo.tpCreateMsg = typeof(ChSceneBuffAppears);
				CPBFieldInfo fieldInfo = new CPBFieldInfo(1, "aoi_id", false, false, null, typeof(int), 12, false, false);
				ChSceneBuffAppears.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// Fetching ChSceneBuffAppear's metadata here also builds it if this is the first
				// request.
				fieldInfo = new CPBFieldInfo(2, "buffers", true, true, ChSceneBuffAppear.GetPBMsgInfo(), typeof(List<ChSceneBuffAppear>), 21, false, false);
				ChSceneBuffAppears.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				ChSceneBuffAppears.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return ChSceneBuffAppears.gs_PBMsgInfo;
		}
		
		private static CPBMessageInfo gs_PBMsgInfo;
		
		private int? _aoi_id;
		
		private List<ChSceneBuffAppear> _buffers;
	}
	/// <summary>
	/// Top-level message wrapping a list of ChSceneBuffAppears groups, giving a three-level nesting
	/// down to single buffer ids.
	/// </summary>
	public class M2C_SCENE_BUFFER_APPEAR_BUFFERS : IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_SCENE_BUFFER_APPEAR_BUFFERS()
		{
		}
		
		public List<ChSceneBuffAppears> buffer_appears
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._buffer_appears;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._buffer_appears = value;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (M2C_SCENE_BUFFER_APPEAR_BUFFERS.gs_PBMsgInfo == null)
			{
				M2C_SCENE_BUFFER_APPEAR_BUFFERS.gs_PBMsgInfo = new CPBMessageInfo();
				M2C_SCENE_BUFFER_APPEAR_BUFFERS.gs_PBMsgInfo.strPkgName = "ResourceMng";
				M2C_SCENE_BUFFER_APPEAR_BUFFERS.gs_PBMsgInfo.strMsgName = "M2C_SCENE_BUFFER_APPEAR_BUFFERS";
				M2C_SCENE_BUFFER_APPEAR_BUFFERS.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SCENE_BUFFER_APPEAR_BUFFERS);
				// Requesting ChSceneBuffAppears.GetPBMsgInfo triggers, in turn, the build of
				// ChSceneBuffAppear's metadata, so one call here prepares the whole tree.
				CPBFieldInfo fieldInfo = new CPBFieldInfo(1, "buffer_appears", true, true, ChSceneBuffAppears.GetPBMsgInfo(), typeof(List<ChSceneBuffAppears>), 21, false, false);
				M2C_SCENE_BUFFER_APPEAR_BUFFERS.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				M2C_SCENE_BUFFER_APPEAR_BUFFERS.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_SCENE_BUFFER_APPEAR_BUFFERS.gs_PBMsgInfo;
		}
		
		private static CPBMessageInfo gs_PBMsgInfo;
		
		private List<ChSceneBuffAppears> _buffer_appears;
	}
	/// <summary>
	/// Two int fields, scene_buffer_id and buy_num; both must be set before either getter is read,
	/// or it throws.
	/// </summary>
	public class C2M_SCENE_BUFFER_BUY : IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_SCENE_BUFFER_BUY()
		{
		}
		
		public int scene_buffer_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._scene_buffer_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._scene_buffer_id = new int?(value);
			}
		}
		
		public int buy_num
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Same unset check as scene_buffer_id: an unassigned buy_num throws on read
				// instead of returning 0.
				return this._buy_num.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._buy_num = new int?(value);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (C2M_SCENE_BUFFER_BUY.gs_PBMsgInfo == null)
			{
				C2M_SCENE_BUFFER_BUY.gs_PBMsgInfo = new CPBMessageInfo();
				C2M_SCENE_BUFFER_BUY.gs_PBMsgInfo.strPkgName = "ResourceMng";
				C2M_SCENE_BUFFER_BUY.gs_PBMsgInfo.strMsgName = "C2M_SCENE_BUFFER_BUY";
				C2M_SCENE_BUFFER_BUY.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SCENE_BUFFER_BUY);
				// Field numbers start at 1; scene_buffer_id and buy_num are registered as 1 and 2.
				CPBFieldInfo fieldInfo = new CPBFieldInfo(1, "scene_buffer_id", false, false, null, typeof(int), 12, false, false);
				C2M_SCENE_BUFFER_BUY.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new CPBFieldInfo(2, "buy_num", false, false, null, typeof(int), 12, false, false);
				C2M_SCENE_BUFFER_BUY.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				C2M_SCENE_BUFFER_BUY.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2M_SCENE_BUFFER_BUY.gs_PBMsgInfo;
		}
		
		private static CPBMessageInfo gs_PBMsgInfo;
		
		private int? _scene_buffer_id;
		
		private int? _buy_num;
	}
	/// <summary>
	/// Repeats the two int fields of C2M_SCENE_BUFFER_BUY under the same field numbers and adds a
	/// string token as field 3.
	/// </summary>
	public class M2C_SCENE_BUFFER_BUY : IPBData
	{
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_SCENE_BUFFER_BUY()
		{
		}
		
		public int scene_buffer_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._scene_buffer_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._scene_buffer_id = new int?(value);
			}
		}
		
	
		public int buy_num
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._buy_num.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._buy_num = new int?(value);
			}
		}
		
		
		/// <summary>
		/// A plain string reference; it is null until assigned and never throws on read.
		/// </summary>
		public string token
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._token;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._token = value;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (M2C_SCENE_BUFFER_BUY.gs_PBMsgInfo == null)
			{
				M2C_SCENE_BUFFER_BUY.gs_PBMsgInfo = new CPBMessageInfo();
				M2C_SCENE_BUFFER_BUY.gs_PBMsgInfo.strPkgName = "ResourceMng";
				M2C_SCENE_BUFFER_BUY.gs_PBMsgInfo.strMsgName = "M2C_SCENE_BUFFER_BUY";
				M2C_SCENE_BUFFER_BUY.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SCENE_BUFFER_BUY);
				CPBFieldInfo fieldInfo = new CPBFieldInfo(1, "scene_buffer_id", false, false, null, typeof(int), 12, false, false);
				M2C_SCENE_BUFFER_BUY.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new CPBFieldInfo(2, "buy_num", false, false, null, typeof(int), 12, false, false);
				M2C_SCENE_BUFFER_BUY.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// The string field also passes null for nested metadata, since only message-typed
				// list fields supply a child CPBMessageInfo.
				fieldInfo = new CPBFieldInfo(3, "token", false, false, null, typeof(string), 20, false, false);
				M2C_SCENE_BUFFER_BUY.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				M2C_SCENE_BUFFER_BUY.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_SCENE_BUFFER_BUY.gs_PBMsgInfo;
		}
		
		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _scene_buffer_id;
		
		private int? _buy_num;
		
		/// <summary>
		/// Not wrapped in a nullable type because a string reference can already be null when
		/// unset.
		/// </summary>
		private string _token;
	}
}
