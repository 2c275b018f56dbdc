/*
 * Defines the minimap data messages: one map item with ids, a position and optional camp and state
 * values, plus three messages that carry a full list of items, a list of updated items, or a list
 * of deleted item ids. Each class keeps its own lazily built static descriptor, which records the
 * package name, message name, concrete type and numbered fields. The list messages build their
 * descriptors by calling SmallMapItem.GetPBMsgInfo, so the item descriptor is created first and
 * the same cached instance is reused.
 */
using System;
using System.Collections.Generic;
	namespace PackSmallMap
{
    
	public class SmallMapItem : PBBase.IPBData
	{
		/// <summary>
		/// Cached descriptor for this type; it stays null until the first GetPBMsgInfo call builds
		/// it.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		
        // AOI ID跟同一地图里的唯一标识id
		public int aoi_id
		{
			// Reading before any assignment throws InvalidOperationException, because Value is
			// taken from an empty Nullable; sort_id, x and y behave the same way.
			get { return _aoi_id.Value; }
			set { _aoi_id = new System.Nullable<int>(value); }
		}
		private System.Nullable<int> _aoi_id;
		// R3 SvrSotreId跟同一地图里的的唯一标识id
		public int sort_id
		{
			get { return _sort_id.Value; }
			set { _sort_id = new System.Nullable<int>(value); }
		}
		private System.Nullable<int> _sort_id;
		public float x
		{
			get { return _x.Value; }
			set { _x = new System.Nullable<float>(value); }
		}
		private System.Nullable<float> _x;
		public float y
		{
			get { return _y.Value; }
			set { _y = new System.Nullable<float>(value); }
		}
		private System.Nullable<float> _y;
		// R3阵营
		public System.Nullable<int> zhenying_id
		{
			// Unlike the four fields above, the Nullable is exposed directly, so a null read means
			// the value was never set and nothing throws; state works the same way.
			get { return _zhenying_id; }
			set { _zhenying_id = value; }
		}
		private System.Nullable<int> _zhenying_id;
		// R3状态
		public System.Nullable<int> state
		{
			get { return _state; }
			set { _state = value; }
		}
		private System.Nullable<int> _state;
		
		// 静态创建PBBase.CPBMessageInfo类描述PBMsgInfo结构，用于外部访问相关信息
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Builds the descriptor only on the first call; every later call skips this block and
			// returns the same instance.
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				
				gs_PBMsgInfo.strPkgName = "PackSmallMap";
				gs_PBMsgInfo.strMsgName = "SmallMapItem";
				gs_PBMsgInfo.tpCreateMsg = typeof(SmallMapItem);
				
				{
					// Field numbers come from this table, not from property order: sort_id is
					// field 1 and aoi_id is field 2, although aoi_id is declared first.
					PBBase.CPBFieldInfo oPBFieldInfo = new PBBase.CPBFieldInfo(1, "sort_id", false, false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
					gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
				}
				{
					PBBase.CPBFieldInfo oPBFieldInfo = new PBBase.CPBFieldInfo(2, "aoi_id", false, false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
					gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
				}
				{
					PBBase.CPBFieldInfo oPBFieldInfo = new PBBase.CPBFieldInfo(3, "x", false, false,null,typeof(float),(int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT,false,false);
					gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
				}
				{
					PBBase.CPBFieldInfo oPBFieldInfo = new PBBase.CPBFieldInfo(4, "y", false, false,null,typeof(float),(int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT,false,false);
					gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
				}
				{
					// zhenying_id and state pass true as the fourth argument, matching their
					// Nullable property types; the four fields above pass false.
					PBBase.CPBFieldInfo oPBFieldInfo = new PBBase.CPBFieldInfo(5, "zhenying_id", false, true,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
					gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
				}
				{
					PBBase.CPBFieldInfo oPBFieldInfo = new PBBase.CPBFieldInfo(6, "state", false, true,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
					gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
				}
				
				// Called once, after all six fields have been added and before the descriptor is
				// first returned.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
	}
	// M2C_SMALL_MAP_ITEMS_ALL 全量推送小地图
	public class M2C_SMALL_MAP_ITEMS_ALL : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		
		/// <summary>
		/// Has no initializer, so the list is null until a caller assigns one.
		/// </summary>
		public System.Collections.Generic.List<SmallMapItem> arr_items
		{
			get { return _arr_items; }
			set { _arr_items = value; }
		}
		private System.Collections.Generic.List<SmallMapItem> _arr_items;
		
		// 静态创建PBBase.CPBMessageInfo类描述PBMsgInfo结构，用于外部访问相关信息
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				
				gs_PBMsgInfo.strPkgName = "PackSmallMap";
				gs_PBMsgInfo.strMsgName = "M2C_SMALL_MAP_ITEMS_ALL";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SMALL_MAP_ITEMS_ALL);
				
				{
					// The nested descriptor comes from SmallMapItem.GetPBMsgInfo, which builds and
					// caches the item descriptor if needed; this repeated message field passes
					// true for the third and fourth arguments.
					PBBase.CPBFieldInfo oPBFieldInfo = new PBBase.CPBFieldInfo(1, "arr_items", true, true,SmallMapItem.GetPBMsgInfo(),typeof(System.Collections.Generic.List<SmallMapItem>),(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false,false);
					gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
				}
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
	}
	// M2C_SMALL_MAP_ITEMS_UPDATE 同步更新小地图
	public class M2C_SMALL_MAP_ITEMS_UPDATE : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		
		public System.Collections.Generic.List<SmallMapItem> arr_items
		{
			get { return _arr_items; }
			set { _arr_items = value; }
		}
		private System.Collections.Generic.List<SmallMapItem> _arr_items;
		
		// 静态创建PBBase.CPBMessageInfo类描述PBMsgInfo结构，用于外部访问相关信息
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				
				gs_PBMsgInfo.strPkgName = "PackSmallMap";
				gs_PBMsgInfo.strMsgName = "M2C_SMALL_MAP_ITEMS_UPDATE";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SMALL_MAP_ITEMS_UPDATE);
				
				{
					// Same field layout as M2C_SMALL_MAP_ITEMS_ALL; only the message name and type
					// differ, and both messages share the one cached SmallMapItem descriptor.
					PBBase.CPBFieldInfo oPBFieldInfo = new PBBase.CPBFieldInfo(1, "arr_items", true, true,SmallMapItem.GetPBMsgInfo(),typeof(System.Collections.Generic.List<SmallMapItem>),(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false,false);
					gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
				}
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
	}
	// M2C_SMALL_MAP_ITEMS_DEL 删除一堆地图物件
	public class M2C_SMALL_MAP_ITEMS_DEL : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		
		/// <summary>
		/// Holds plain integers instead of SmallMapItem entries, and is null until assigned.
		/// </summary>
		public System.Collections.Generic.List<int> aoi_ids
		{
			get { return _aoi_ids; }
			set { _aoi_ids = value; }
		}
		private System.Collections.Generic.List<int> _aoi_ids;
		
		// 静态创建PBBase.CPBMessageInfo类描述PBMsgInfo结构，用于外部访问相关信息
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				
				gs_PBMsgInfo.strPkgName = "PackSmallMap";
				gs_PBMsgInfo.strMsgName = "M2C_SMALL_MAP_ITEMS_DEL";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SMALL_MAP_ITEMS_DEL);
				
				{
					// The nested descriptor argument is null here because the elements are INT32
					// scalars, not messages.
					PBBase.CPBFieldInfo oPBFieldInfo = new PBBase.CPBFieldInfo(1, "aoi_ids", true, true,null,typeof(System.Collections.Generic.List<int>),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
					gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
				}
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
