/*
 * Declares a field-less message type and lazily builds one shared descriptor giving its package,
 * message name and type to create.
 */
namespace PackWishingTree {
				public class C2M_WISHING_TREE_INFO : PBBase.IPBData { 
						static PBBase.CPBMessageInfo gs_PBMsgInfo ; 

					[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
					public C2M_WISHING_TREE_INFO (){ }


					[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
					public static PBBase.CPBMessageInfo GetPBMsgInfo() 
					{ 
						// Built on the first call only; later calls return the same cached
						// descriptor.
						if (gs_PBMsgInfo == null) { 
						gs_PBMsgInfo = new PBBase.CPBMessageInfo(); 
						gs_PBMsgInfo.strPkgName = @"PackWishingTree";
						gs_PBMsgInfo.strMsgName = @"C2M_WISHING_TREE_INFO";
						gs_PBMsgInfo.tpCreateMsg = typeof (C2M_WISHING_TREE_INFO); 
						// No field infos are added before finishing, so the descriptor lists none.
						gs_PBMsgInfo.AddFldInfoFinished(); 
						} 
						return gs_PBMsgInfo; 
						} 
						

				}
			}
