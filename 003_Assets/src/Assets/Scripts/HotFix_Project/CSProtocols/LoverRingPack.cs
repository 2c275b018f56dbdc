/*
 * Declares lover ring messages under the package name Pack_Loveringnew. One is a view info record
 * with a current level and a had_tupo flag, and the other is a field-less info request. Each class
 * fills its own static descriptor once, on the first GetPBMsgInfo call, and returns it on every
 * later call.
 */
namespace PackLoverRing {
	public class lover_ring_view_info : PBBase.IPBData {
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _cur_level = null;
		/// <summary>
		/// Nullable, so an unset flag differs from false; the had_tupo getter throws until a value
		/// is set.
		/// </summary>
		private bool? _had_tupo = null;
		public lover_ring_view_info() {}
		
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo fieldInfo = null;
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "Pack_Loveringnew";
				gs_PBMsgInfo.strMsgName = "lover_ring_view_info";
				gs_PBMsgInfo.tpCreateMsg = typeof(lover_ring_view_info);
				
				fieldInfo = new PBBase.CPBFieldInfo(1, "cur_level", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				
				fieldInfo = new PBBase.CPBFieldInfo(2, "had_tupo", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		

		public int cur_level {
			get { return _cur_level.Value; }
			set { _cur_level = value; }
		}
		public bool had_tupo {
			get { return _had_tupo.Value; }
			set { _had_tupo = value; }
		}
	}
	
	public class C2M_LOVER_RING_INFO : PBBase.IPBData {
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public C2M_LOVER_RING_INFO() {}
		
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "Pack_Loveringnew";
				gs_PBMsgInfo.strMsgName = "C2M_LOVER_RING_INFO";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_LOVER_RING_INFO);
				// No fields are added, so this request carries only its message identity.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
	}
	
}
