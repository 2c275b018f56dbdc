using System.Collections.Generic;
namespace PackLinwei {
	public class PKM2C_LINWEI_TASK_BOOM : PBBase.IPBData {
		/// <summary>
		/// Shared by every instance; stays null until the first GetPBMsgInfo call fills it, and is
		/// reused after that.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Nullable so an unassigned value stays null; the boom_aoi_id getter reads .Value, which
		/// throws InvalidOperationException until a value is set.
		/// </summary>
		private int? _boom_aoi_id = null;
		/// <summary>
		/// Starts null and nothing here creates the list, so readers get null until it is assigned.
		/// </summary>
		private List<int> _dead_aoi_ids;
		public PKM2C_LINWEI_TASK_BOOM() {}
		
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo fieldInfo = null;
			// The description is built only on the first call; later calls skip this block and
			// return the cached one.
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "Pack_Linwei";
				gs_PBMsgInfo.strMsgName = "PKM2C_LINWEI_TASK_BOOM";
				gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_LINWEI_TASK_BOOM);
				
				fieldInfo = new PBBase.CPBFieldInfo(1, "boom_aoi_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				
				// Field 2 has List<int> as its type but PBDT_INT32 as its data type, so the list
				// elements are 32-bit integers.
				fieldInfo = new PBBase.CPBFieldInfo(2, "dead_aoi_ids", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				
				// Runs only after both fields have been added.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		

		public int boom_aoi_id {
			get { return _boom_aoi_id.Value; }
			set { _boom_aoi_id = value; }
		}
		public List<int> dead_aoi_ids {
			get { return _dead_aoi_ids; }
			set { _dead_aoi_ids = value; }
		}
	}
	

	public class PKM2C_LINWEI_TASK_NPC_HP : PBBase.IPBData {
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// As with _boom_aoi_id, reading hp_perc before assigning it throws
		/// InvalidOperationException.
		/// </summary>
		private float? _hp_perc = null;
		public PKM2C_LINWEI_TASK_NPC_HP() {}
		
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo fieldInfo = null;
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "Pack_Linwei";
				gs_PBMsgInfo.strMsgName = "PKM2C_LINWEI_TASK_NPC_HP";
				gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_LINWEI_TASK_NPC_HP);
				
				fieldInfo = new PBBase.CPBFieldInfo(1, "hp_perc", false, false, null, typeof(float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		

		public float hp_perc {
			get { return _hp_perc.Value; }
			set { _hp_perc = value; }
		}
	}
	
}
