using System;
using System.Collections;
using System.Collections.Generic;
namespace PackWishingTree {
				public class M2C_WISHING_TREE_INFO : PBBase.IPBData { 
						static PBBase.CPBMessageInfo gs_PBMsgInfo ; 

					[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
					public M2C_WISHING_TREE_INFO (){ }


					[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
					public static PBBase.CPBMessageInfo GetPBMsgInfo() 
					{ 
						if (gs_PBMsgInfo == null) { 
						gs_PBMsgInfo = new PBBase.CPBMessageInfo(); 
						gs_PBMsgInfo.strPkgName = @"PackWishingTree";
						gs_PBMsgInfo.strMsgName = @"M2C_WISHING_TREE_INFO";
						PBBase.CPBFieldInfo tmpFldInfo; 
						tmpFldInfo = new PBBase.CPBFieldInfo(1, @"info", true, true, PackWishingTree.WishingTreeInfo.GetPBMsgInfo(), typeof(System.Collections.Generic.List<PackWishingTree.WishingTreeInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false); 
						 gs_PBMsgInfo.AddFldInfo(tmpFldInfo); 
						tmpFldInfo = new PBBase.CPBFieldInfo(2, @"award_state", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); 
						 gs_PBMsgInfo.AddFldInfo(tmpFldInfo); 
						tmpFldInfo = new PBBase.CPBFieldInfo(3, @"equips", false, true, null, typeof(System.Collections.Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false); 
						 gs_PBMsgInfo.AddFldInfo(tmpFldInfo); 
						tmpFldInfo = new PBBase.CPBFieldInfo(4, @"end_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); 
						 gs_PBMsgInfo.AddFldInfo(tmpFldInfo); 
						tmpFldInfo = new PBBase.CPBFieldInfo(5, @"online_uptime", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); 
						 gs_PBMsgInfo.AddFldInfo(tmpFldInfo); 
						gs_PBMsgInfo.tpCreateMsg = typeof (M2C_WISHING_TREE_INFO); 
						gs_PBMsgInfo.AddFldInfoFinished(); 
						} 
						return gs_PBMsgInfo; 
						} 
						

					public List<PackWishingTree.WishingTreeInfo> info {
						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						get {
							 return _info; 
						}
						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						set {
							_info = value; 
						}
					}

					
					private List<PackWishingTree.WishingTreeInfo> _info = new List<PackWishingTree.WishingTreeInfo>();

					public int award_state {
						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						get {
							 return _award_state.Value; 
						}
						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						set {
							_award_state = value; 
						}
					}

					
						
					private System.Nullable<int> _award_state;
					#if UNITY_EDITOR
					public void reset_award_state(){
						_award_state = default(System.Nullable<int>);
					}
					#endif
					public System.Collections.Hashtable equips {
						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						get {
							 return _equips; 
						}
						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						set {
							_equips = value; 
						}
					}

					
					private System.Collections.Hashtable _equips = new System.Collections.Hashtable();
					#if UNITY_EDITOR
					public void reset_equips(){
						_equips = default(System.Collections.Hashtable);
					}
					#endif
					public int end_time {
						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						get {
							 return _end_time.Value; 
						}
						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						set {
							_end_time = value; 
						}
					}

					
						
					private System.Nullable<int> _end_time;
					#if UNITY_EDITOR
					public void reset_end_time(){
						_end_time = default(System.Nullable<int>);
					}
					#endif
					public System.Nullable<int> online_uptime {
						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						get {
							 return _online_uptime; 
						}
						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						set {
							_online_uptime = value; 
						}
					}

					
					private System.Nullable<int> _online_uptime;
					#if UNITY_EDITOR
					public void reset_online_uptime(){
						_online_uptime = default(System.Nullable<int>);
					}
					#endif
				}
			}
