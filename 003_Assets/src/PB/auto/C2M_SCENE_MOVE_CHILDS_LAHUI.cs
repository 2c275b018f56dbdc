/*
 * Holds four 32-bit integer fields for the C2M_SCENE_MOVE_CHILDS_LAHUI scene message. GetPBMsgInfo
 * registers each field with its number, name, CLR type and wire data type, then records the type
 * to create and finalizes the info. Values sit in nullable backing fields, so a field that was
 * never set stays distinct from zero.
 */
using System;
using PBBase;

namespace PackScene
{
	public class C2M_SCENE_MOVE_CHILDS_LAHUI : IPBData
	{

		//PBData的C#部分
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private System.Int32? _parent_aoi_id;
		private System.Int32? _aoi_type;
		private System.Int32? _aoi_id;
		private System.Int32? _space_id;
		public C2M_SCENE_MOVE_CHILDS_LAHUI() { }
		/// <summary>
		/// Builds the info on the first call and stores it in the static field, so later calls
		/// return the same instance without registering the fields again.
		/// </summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "C2M_SCENE_MOVE_CHILDS_LAHUI";
				gs_PBMsgInfo.strPkgName = "PackScene";

				PBBase.CPBFieldInfo stFldListAdd;

				stFldListAdd = new PBBase.CPBFieldInfo(1, "parent_aoi_id", false, false,null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFldListAdd);

				stFldListAdd = new PBBase.CPBFieldInfo(2, "aoi_type", false, false,null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFldListAdd);

				// Of the four fields, only aoi_id passes true as the fourth argument, and it is
				// also the only one whose property stays nullable.
				stFldListAdd = new PBBase.CPBFieldInfo(3, "aoi_id", false, true,null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFldListAdd);

				stFldListAdd = new PBBase.CPBFieldInfo(4, "space_id", false, false,null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFldListAdd);

				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SCENE_MOVE_CHILDS_LAHUI);

				gs_PBMsgInfo.AddFldInfoFinished();

			}
			return gs_PBMsgInfo;
		}

		/// <summary>
		/// Reading this property before it is set throws InvalidOperationException from
		/// Nullable.Value.
		/// </summary>
		public System.Int32 parent_aoi_id
		{
			get
			{
				return _parent_aoi_id.Value;
			}
			set
			{
				_parent_aoi_id = value;
			}
		}
		public System.Int32 aoi_type
		{
			get
			{
				return _aoi_type.Value;
			}
			set
			{
				_aoi_type = value;
			}
		}
		public System.Int32? aoi_id
		{
			get
			{
				return _aoi_id;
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
	}
	
}
