/*
 * Holds a scene message with two integer ids and a float x/y pair. GetPBMsgInfo builds the shared
 * message description once, on the first call. It registers the four fields in number order with
 * their CLR and wire types, sets the type to create, finalizes the info and caches it. Each value
 * sits in a nullable backing field, and each property returns its Value, so reading any field that
 * was never set throws InvalidOperationException.
 */
using System;
using PBBase;

namespace PackScene
{
	public class M2C_SCENE_STOP_MOVE_FORCE : IPBData
	{

		//PBData的C#部分
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private System.Int32? _aoi_id;
		private System.Int32? _space_id;
		private System.Single? _x;
		private System.Single? _y;
		public M2C_SCENE_STOP_MOVE_FORCE() { }
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "M2C_SCENE_STOP_MOVE_FORCE";
				gs_PBMsgInfo.strPkgName = "PackScene";

				PBBase.CPBFieldInfo stFldListAdd;

				stFldListAdd = new PBBase.CPBFieldInfo(1, "aoi_id", false, false,null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFldListAdd);

				stFldListAdd = new PBBase.CPBFieldInfo(2, "space_id", false, false,null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFldListAdd);

				// x and y are registered as PBDT_FLOAT with System.Single, which matches their
				// float backing fields.
				stFldListAdd = new PBBase.CPBFieldInfo(3, "x", false, false,null, typeof(System.Single), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false);
				gs_PBMsgInfo.AddFldInfo(stFldListAdd);

				stFldListAdd = new PBBase.CPBFieldInfo(4, "y", false, false,null, typeof(System.Single), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false);
				gs_PBMsgInfo.AddFldInfo(stFldListAdd);

				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SCENE_STOP_MOVE_FORCE);

				gs_PBMsgInfo.AddFldInfoFinished();

			}
			return gs_PBMsgInfo;
		}

		public System.Int32 aoi_id
		{
			get
			{
				return _aoi_id.Value;
			}
			set
			{
				_aoi_id = value;
			}
		}
		public System.Int32 space_id
		{
			get
			{
				return _space_id.Value;
			}
			set
			{
				_space_id = value;
			}
		}
		public System.Single x
		{
			get
			{
				return _x.Value;
			}
			set
			{
				_x = value;
			}
		}
		public System.Single y
		{
			get
			{
				return _y.Value;
			}
			set
			{
				_y = value;
			}
		}
	}
	
}
