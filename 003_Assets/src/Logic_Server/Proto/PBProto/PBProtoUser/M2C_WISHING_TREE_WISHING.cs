using System;
namespace PackWishingTree {
				public class M2C_WISHING_TREE_WISHING : PBBase.IPBData { 
						static PBBase.CPBMessageInfo gs_PBMsgInfo ; 

					[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
					public M2C_WISHING_TREE_WISHING (){ }


					[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
					public static PBBase.CPBMessageInfo GetPBMsgInfo() 
					{ 
						if (gs_PBMsgInfo == null) { 
						gs_PBMsgInfo = new PBBase.CPBMessageInfo(); 
						gs_PBMsgInfo.strPkgName = @"PackWishingTree";
						gs_PBMsgInfo.strMsgName = @"M2C_WISHING_TREE_WISHING";
						PBBase.CPBFieldInfo tmpFldInfo; 
						tmpFldInfo = new PBBase.CPBFieldInfo(1, @"tab_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); 
						 gs_PBMsgInfo.AddFldInfo(tmpFldInfo); 
						tmpFldInfo = new PBBase.CPBFieldInfo(2, @"equip_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); 
						 gs_PBMsgInfo.AddFldInfo(tmpFldInfo); 
						gs_PBMsgInfo.tpCreateMsg = typeof (M2C_WISHING_TREE_WISHING); 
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

					public int equip_id {
						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						get {
							 return _equip_id.Value; 
						}
						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						set {
							_equip_id = value; 
						}
					}

					
						
					private System.Nullable<int> _equip_id;
					#if UNITY_EDITOR
					public void reset_equip_id(){
						_equip_id = default(System.Nullable<int>);
					}
					#endif
				}
			}
