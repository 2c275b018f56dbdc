/*
 * Describes a message with a required active_num, a repeated title_info list and an optional
 * single title_info named tuteng. GetPBMsgInfo registers the three fields in tag order, fetching
 * title_info's table for both nested fields, then finishes and caches the result so later calls
 * return it directly.
 */
using UnityEngine;
using System.Collections.Generic;
using PBBase;
namespace PackTitle{
	public class M2C_TITLE_SHOW_TITLE : IPBData{
				
		private static CPBMessageInfo gs_PBMsgInfo;
		
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null){
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "Game";
				gs_PBMsgInfo.strMsgName = "M2C_TITLE_SHOW_TITLE";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TITLE_SHOW_TITLE);
				/*
				 required uint32 active_num = 1;
				*/
				{
					CPBFieldInfo info = new CPBFieldInfo(1,"active_num",false,false
									,null,typeof(uint),16,false,false);
					gs_PBMsgInfo.AddFldInfo(info);
				}
				
				/*
				 repeated .title_info list = 2;
				*/
				{
					CPBFieldInfo info = new CPBFieldInfo(2,"list",true,true
									,title_info.GetPBMsgInfo(),typeof(List<title_info>),21,false,false);
					gs_PBMsgInfo.AddFldInfo(info);
				}
				
				/*
				 optional .title_info tuteng = 3;
				*/
				{
					// Same nested info as list, but registered with the plain title_info type
					// because this field holds one entry rather than a list.
					CPBFieldInfo info = new CPBFieldInfo(3,"tuteng",false,true
									,title_info.GetPBMsgInfo(),typeof(title_info),21,false,false);
					gs_PBMsgInfo.AddFldInfo(info);
				}
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
				
		/*
		 required uint32 active_num = 1;
		*/
		private uint? _active_num;
		public uint active_num
		{
			// Reading this before assignment throws InvalidOperationException.
			get{ return (uint)_active_num; }
			set{ _active_num = value; }
		}
	
				
		/*
		 repeated .title_info list = 2;
		*/
		private List<title_info> _list;
		public List<title_info> list
		{
			get{ return _list; }
			set{ _list = value; }
		}
	
				
		/*
		 optional .title_info tuteng = 3;
		*/
		private title_info _tuteng;
		/// <summary>
		/// A null reference here means tuteng was not set.
		/// </summary>
		public title_info tuteng
		{
			get{ return _tuteng; }
			set{ _tuteng = value; }
		}

	}
}
