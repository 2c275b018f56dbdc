/*
 * Defines five scene message types, each pairing plain properties with a lazily built, per-class
 * CPBMessageInfo that names the package, the message and the concrete type to instantiate, and
 * lists its fields in tag order with their C# and wire data types. Callers get that description
 * through the static GetPBMsgInfo and read or fill the instance properties. The description is
 * built on the first call and cached in that class's own static field. The FIND_MONSTER and
 * FIND_AOI_OBJ messages come in C2M and M2C pairs: the C2M side carries a list of monster base
 * ids, and the M2C side carries a single id or type, an x/y float position and an aoi id.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackScene
{
	#region SceneCS SceneSC接口
	//SceneCS

	public class C2M_SCENE_MOVE_SCENE: IPBData
	{
		#region PBData

		/// <summary>
		/// The description is built only while gs_PBMsgInfo is null, so every later call returns
		/// the same cached instance. The name strings passed with tags 1 and 2 are spelled the same
		/// as the properties below.
		/// </summary>
		public static new CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null) {
				gs_PBMsgInfo = new CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = "PackScene";
				gs_PBMsgInfo.strMsgName = "C2M_SCENE_MOVE_SCENE";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SCENE_MOVE_SCENE);

				CPBFieldInfo pbFldInfo;

				pbFldInfo = new CPBFieldInfo(
						1, 
						"dst_scene_id", 
						false, 
						false, 
						null, 
						typeof(int), 
						(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, 
						false, 
						false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);

				// Unlike dst_scene_id, this field passes true as its fourth argument. It is also
				// the only scalar field in these messages whose property is exposed as a Nullable.
				pbFldInfo = new CPBFieldInfo(
						2, 
						"dst_space_id", 
						false, 
						true, 
						null, 
						typeof(int), 
						(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, 
						false, 
						false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);

				// Marks the field list complete; in each builder here it follows the last
				// AddFldInfo call.
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}
		static CPBMessageInfo gs_PBMsgInfo = null;

		#endregion

		#region PBField

		/// <summary>
		/// The getter unwraps with .Value, so reading this before any assignment throws
		/// InvalidOperationException. Assigning any int, including 0, makes it readable.
		/// </summary>
		public	System.Int32		dst_scene_id
		{
			get { return _dst_scene_id.Value; }
			set { _dst_scene_id = value; }
		}
		System.Nullable<int>		_dst_scene_id;
		/// <summary>
		/// Passes the Nullable straight through, so an unset value reads back as null and callers
		/// must check HasValue before using it.
		/// </summary>
		public	System.Nullable<System.Int32>		dst_space_id
		{
			get { return _dst_space_id; }
			set { _dst_space_id = value; }
		}
		System.Nullable<int>		_dst_space_id;

		#endregion
	};

	//SceneCS
	public class C2M_SCENE_FIND_MONSTER: IPBData
	{
		#region PBData

		public static new CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null) {
				gs_PBMsgInfo = new CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = "PackScene";
				gs_PBMsgInfo.strMsgName = "C2M_SCENE_FIND_MONSTER";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SCENE_FIND_MONSTER);

				CPBFieldInfo pbFldInfo;

				// A List<int> field: both flags after the name are true, the same as for the list
				// field in C2M_SCENE_FIND_AOI_OBJ.
				pbFldInfo = new CPBFieldInfo(
						1, 
						"monster_base_ids", 
						true, 
						true, 
						null, 
						typeof(List<int>), 
						(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, 
						false, 
						false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);

				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}
		static CPBMessageInfo gs_PBMsgInfo = null;

		#endregion

		#region PBField

		/// <summary>
		/// Returns the assigned list, or null if none was assigned. The setter stores the caller's
		/// list reference, not a copy, so later changes to that list show up here.
		/// </summary>
		public	List<System.Int32>		monster_base_ids
		{
			get { return _monster_base_ids; }
			set { _monster_base_ids = value; }
		}
		List<int>		_monster_base_ids;

		#endregion
	};

	//SceneSC
	public class M2C_SCENE_FIND_MONSTER: IPBData
	{
		#region PBData

		public static new CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null) {
				gs_PBMsgInfo = new CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = "PackScene";
				gs_PBMsgInfo.strMsgName = "M2C_SCENE_FIND_MONSTER";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SCENE_FIND_MONSTER);

				CPBFieldInfo pbFldInfo;

				pbFldInfo = new CPBFieldInfo(
						1, 
						"monster_base_id", 
						false, 
						false, 
						null, 
						typeof(int), 
						(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, 
						false, 
						false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);

				// x and y are the only fields in this message built with typeof(float) and
				// PBDT_FLOAT; tags 1 and 4 use int and PBDT_INT32.
				pbFldInfo = new CPBFieldInfo(
						2, 
						"x", 
						false, 
						false, 
						null, 
						typeof(float), 
						(int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, 
						false, 
						false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);

				pbFldInfo = new CPBFieldInfo(
						3, 
						"y", 
						false, 
						false, 
						null, 
						typeof(float), 
						(int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, 
						false, 
						false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);

				pbFldInfo = new CPBFieldInfo(
						4, 
						"aoi_id", 
						false, 
						false, 
						null, 
						typeof(int), 
						(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, 
						false, 
						false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);

				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}
		static CPBMessageInfo gs_PBMsgInfo = null;

		#endregion

		#region PBField

		public	System.Int32		monster_base_id
		{
			get { return _monster_base_id.Value; }
			set { _monster_base_id = value; }
		}
		System.Nullable<int>		_monster_base_id;
		/// <summary>
		/// Throws on read until it is set. For example, after x = 3.5f the getter returns 3.5f,
		/// while reading x on a new instance throws.
		/// </summary>
		public	System.Single		x
		{
			get { return _x.Value; }
			set { _x = value; }
		}
		System.Nullable<float>		_x;
		public	System.Single		y
		{
			get { return _y.Value; }
			set { _y = value; }
		}
		System.Nullable<float>		_y;
		public	System.Int32		aoi_id
		{
			get { return _aoi_id.Value; }
			set { _aoi_id = value; }
		}
		System.Nullable<int>		_aoi_id;

		#endregion
	};
	//SceneCS
	public class C2M_SCENE_FIND_AOI_OBJ: IPBData
	{
		#region PBData

		public static new CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null) {
				gs_PBMsgInfo = new CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = "PackScene";
				gs_PBMsgInfo.strMsgName = "C2M_SCENE_FIND_AOI_OBJ";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SCENE_FIND_AOI_OBJ);

				CPBFieldInfo pbFldInfo;

				pbFldInfo = new CPBFieldInfo(
						1, 
						"target_aoi_type", 
						false, 
						false, 
						null, 
						typeof(int), 
						(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, 
						false, 
						false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);

				// The same list field as in C2M_SCENE_FIND_MONSTER, but here it uses tag 2 because
				// target_aoi_type takes tag 1.
				pbFldInfo = new CPBFieldInfo(
						2, 
						"monster_base_ids", 
						true, 
						true, 
						null, 
						typeof(List<int>), 
						(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, 
						false, 
						false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);

				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}
		static CPBMessageInfo gs_PBMsgInfo = null;

		#endregion

		#region PBField

		public	System.Int32		target_aoi_type
		{
			get { return _target_aoi_type.Value; }
			set { _target_aoi_type = value; }
		}
		System.Nullable<int>		_target_aoi_type;
		public	List<System.Int32>		monster_base_ids
		{
			get { return _monster_base_ids; }
			set { _monster_base_ids = value; }
		}
		List<int>		_monster_base_ids;

		#endregion
	};
	//SceneSC
	public class M2C_SCENE_FIND_AOI_OBJ: IPBData
	{
		#region PBData

		public static new CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null) {
				gs_PBMsgInfo = new CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = "PackScene";
				gs_PBMsgInfo.strMsgName = "M2C_SCENE_FIND_AOI_OBJ";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SCENE_FIND_AOI_OBJ);

				CPBFieldInfo pbFldInfo;

				// Uses the same name and tag as target_aoi_type in the request type above, but it
				// is added to this class's separate gs_PBMsgInfo.
				pbFldInfo = new CPBFieldInfo(
						1, 
						"target_aoi_type", 
						false, 
						false, 
						null, 
						typeof(int), 
						(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, 
						false, 
						false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);

				pbFldInfo = new CPBFieldInfo(
						2, 
						"target_x", 
						false, 
						false, 
						null, 
						typeof(float), 
						(int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, 
						false, 
						false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);

				pbFldInfo = new CPBFieldInfo(
						3, 
						"target_y", 
						false, 
						false, 
						null, 
						typeof(float), 
						(int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, 
						false, 
						false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);

				pbFldInfo = new CPBFieldInfo(
						4, 
						"target_aoi_id", 
						false, 
						false, 
						null, 
						typeof(int), 
						(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, 
						false, 
						false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);

				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}
		/// <summary>
		/// Each message type holds its own cache, so building one description never fills in
		/// another's.
		/// </summary>
		static CPBMessageInfo gs_PBMsgInfo = null;

		#endregion

		#region PBField

		public	System.Int32		target_aoi_type
		{
			get { return _target_aoi_type.Value; }
			set { _target_aoi_type = value; }
		}
		System.Nullable<int>		_target_aoi_type;
		public	System.Single		target_x
		{
			get { return _target_x.Value; }
			set { _target_x = value; }
		}
		System.Nullable<float>		_target_x;
		public	System.Single		target_y
		{
			get { return _target_y.Value; }
			set { _target_y = value; }
		}
		System.Nullable<float>		_target_y;
		/// <summary>
		/// Like target_x and target_y, this throws on read until it is assigned.
		/// </summary>
		public	System.Int32		target_aoi_id
		{
			get { return _target_aoi_id.Value; }
			set { _target_aoi_id = value; }
		}
		System.Nullable<int>		_target_aoi_id;

		#endregion
	};
	#endregion
}
