using System;
namespace PackWishingTree {
				public class WishingTreeInfo : PBBase.IPBData { 
						static PBBase.CPBMessageInfo gs_PBMsgInfo ; 

					[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
					public WishingTreeInfo (){ }


					[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
					public static PBBase.CPBMessageInfo GetPBMsgInfo() 
					{ 
						if (gs_PBMsgInfo == null) { 
						gs_PBMsgInfo = new PBBase.CPBMessageInfo(); 
						gs_PBMsgInfo.strPkgName = @"PackWishingTree";
						gs_PBMsgInfo.strMsgName = @"WishingTreeInfo";
						PBBase.CPBFieldInfo tmpFldInfo; 
						tmpFldInfo = new PBBase.CPBFieldInfo(1, @"tab_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); 
						 gs_PBMsgInfo.AddFldInfo(tmpFldInfo); 
						tmpFldInfo = new PBBase.CPBFieldInfo(2, @"open_time", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); 
						 gs_PBMsgInfo.AddFldInfo(tmpFldInfo); 
						tmpFldInfo = new PBBase.CPBFieldInfo(3, @"equip_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); 
						 gs_PBMsgInfo.AddFldInfo(tmpFldInfo); 
						tmpFldInfo = new PBBase.CPBFieldInfo(4, @"equip_num", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); 
						 gs_PBMsgInfo.AddFldInfo(tmpFldInfo); 
						tmpFldInfo = new PBBase.CPBFieldInfo(5, @"online", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); 
						 gs_PBMsgInfo.AddFldInfo(tmpFldInfo); 
						tmpFldInfo = new PBBase.CPBFieldInfo(6, @"need_online", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); 
						 gs_PBMsgInfo.AddFldInfo(tmpFldInfo); 
						gs_PBMsgInfo.tpCreateMsg = typeof (WishingTreeInfo); 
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

					public System.Nullable<int> open_time {
						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						get {
							 return _open_time; 
						}
						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						set {
							_open_time = value; 
						}
					}

					
					private System.Nullable<int> _open_time;
					#if UNITY_EDITOR
					public void reset_open_time(){
						_open_time = default(System.Nullable<int>);
					}
					#endif
					public System.Nullable<int> equip_id {
						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						get {
							 return _equip_id; 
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
					public System.Nullable<int> equip_num {
						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						get {
							 return _equip_num; 
						}
						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						set {
							_equip_num = value; 
						}
					}

					
					private System.Nullable<int> _equip_num;
					#if UNITY_EDITOR
					public void reset_equip_num(){
						_equip_num = default(System.Nullable<int>);
					}
					#endif
					public System.Nullable<int> online {
						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						get {
							 return _online; 
						}
						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						set {
							_online = value; 
						}
					}

					
					private System.Nullable<int> _online;
					#if UNITY_EDITOR
					public void reset_online(){
						_online = default(System.Nullable<int>);
					}
					#endif
					public int need_online {
						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						get {
							 return _need_online.Value; 
						}
						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						set {
							_need_online = value; 
						}
					}

					
						
					private System.Nullable<int> _need_online;
					#if UNITY_EDITOR
					public void reset_need_online(){
						_need_online = default(System.Nullable<int>);
					}
					#endif
				}
			}
