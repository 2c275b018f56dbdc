using System;
namespace PackWishingTree {
				public class C2M_WISHING_TREE_CANCLE : PBBase.IPBData { 
						static PBBase.CPBMessageInfo gs_PBMsgInfo ; 

					[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
					public C2M_WISHING_TREE_CANCLE (){ }


					[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
					public static PBBase.CPBMessageInfo GetPBMsgInfo() 
					{ 
						if (gs_PBMsgInfo == null) { 
						gs_PBMsgInfo = new PBBase.CPBMessageInfo(); 
						gs_PBMsgInfo.strPkgName = @"PackWishingTree";
						gs_PBMsgInfo.strMsgName = @"C2M_WISHING_TREE_CANCLE";
						PBBase.CPBFieldInfo tmpFldInfo; 
						tmpFldInfo = new PBBase.CPBFieldInfo(1, @"tab_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); 
						 gs_PBMsgInfo.AddFldInfo(tmpFldInfo); 
						gs_PBMsgInfo.tpCreateMsg = typeof (C2M_WISHING_TREE_CANCLE); 
						gs_PBMsgInfo.AddFldInfoFinished(); 
						} 
						return gs_PBMsgInfo; 
						} 
						

					public int tab_id {
						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						get {
							 return _tab_id.Value; 
						}
						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						set {
							_tab_id = value; 
						}
					}

					
						
					private System.Nullable<int> _tab_id;
					#if UNITY_EDITOR
					public void reset_tab_id(){
						_tab_id = default(System.Nullable<int>);
					}
					#endif
				}
			}
