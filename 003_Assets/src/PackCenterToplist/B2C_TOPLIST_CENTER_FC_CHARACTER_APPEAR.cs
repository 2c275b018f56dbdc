/*
 * Carries one nested CenterCharacterAppear record as field 1, named "appear", and describes itself
 * to the PBBase layer through a descriptor that is built on first request and then cached.
 */
using PBBase;
namespace PackCenterToplist {
	public class B2C_TOPLIST_CENTER_FC_CHARACTER_APPEAR : IPBData {
		private static CPBMessageInfo gs_PBMsgInfo;
		
		public B2C_TOPLIST_CENTER_FC_CHARACTER_APPEAR()
		{
			Init();
		}
		public static CPBMessageInfo GetPBMsgInfo() {
			if ( gs_PBMsgInfo == null ) {
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_TOPLIST_CENTER_FC_CHARACTER_APPEAR);
				gs_PBMsgInfo.strMsgName = "B2C_TOPLIST_CENTER_FC_CHARACTER_APPEAR";
				gs_PBMsgInfo.strPkgName = "PackCenterToplist";
				// Passing CenterCharacterAppear.GetPBMsgInfo() here also builds and caches the
				// nested type's descriptor the first time this one is built.
				CPBFieldInfo pbFldInfo = new CPBFieldInfo(1, "appear", false, false, CenterCharacterAppear.GetPBMsgInfo(), typeof(CenterCharacterAppear), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
		private CenterCharacterAppear _appear;
		public CenterCharacterAppear appear {
			get {
				return _appear;
			}
			set {
				_appear = value;
			}
		}
	}
}
