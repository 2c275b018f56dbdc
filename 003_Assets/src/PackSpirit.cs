/*
 * Defines two data messages: Zhenfa, which holds an id, two level and experience counter pairs and
 * an embedded PackChEquip.Effects value, and Spirit, which holds a list of Zhenfa entries. Each
 * class lazily builds and caches a static descriptor listing its numbered fields. Building
 * Spirit's descriptor first builds Zhenfa's, which in turn requests the Effects descriptor, so one
 * call to Spirit.GetPBMsgInfo fills the whole chain of caches.
 */
using System;
using System.Collections.Generic;
	namespace PackSpirit
{
    
	public class Zhenfa : PBBase.IPBData
	{
		/// <summary>
		/// Cached descriptor, null until the first GetPBMsgInfo call.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		
		// 阵法id
		public int zhenfa_id
		{
			// Throws InvalidOperationException if read before being set; the other four int
			// properties work the same way.
			get { return _zhenfa_id.Value; }
			set { _zhenfa_id = new System.Nullable<int>(value); }
		}
		private System.Nullable<int> _zhenfa_id;
		public int gm_lv
		{
			get { return _gm_lv.Value; }
			set { _gm_lv = new System.Nullable<int>(value); }
		}
		private System.Nullable<int> _gm_lv;
		public int ay_lv
		{
			get { return _ay_lv.Value; }
			set { _ay_lv = new System.Nullable<int>(value); }
		}
		private System.Nullable<int> _ay_lv;
		public int gm_exp
		{
			get { return _gm_exp.Value; }
			set { _gm_exp = new System.Nullable<int>(value); }
		}
		private System.Nullable<int> _gm_exp;
		public int ay_exp
		{
			get { return _ay_exp.Value; }
			set { _ay_exp = new System.Nullable<int>(value); }
		}
		private System.Nullable<int> _ay_exp;
		public PackChEquip.Effects effect
		{
			get { return _effect; }
			set { _effect = value; }
		}
		/// <summary>
		/// Starts as a new Effects instance, so effect is not null by default, unlike the zhenfas
		/// list in Spirit.
		/// </summary>
		private PackChEquip.Effects _effect = new PackChEquip.Effects();
		
		// 静态创建PBBase.CPBMessageInfo类描述PBMsgInfo结构，用于外部访问相关信息
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Runs only while the cache is empty; later calls return the stored descriptor.
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				
				gs_PBMsgInfo.strPkgName = "PackSpirit";
				gs_PBMsgInfo.strMsgName = "Zhenfa";
				gs_PBMsgInfo.tpCreateMsg = typeof(Zhenfa);
				
				{
					PBBase.CPBFieldInfo oPBFieldInfo = new PBBase.CPBFieldInfo(1, "zhenfa_id", false, false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
					gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
				}
				{
					PBBase.CPBFieldInfo oPBFieldInfo = new PBBase.CPBFieldInfo(2, "gm_lv", false, false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
					gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
				}
				{
					PBBase.CPBFieldInfo oPBFieldInfo = new PBBase.CPBFieldInfo(3, "ay_lv", false, false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
					gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
				}
				{
					PBBase.CPBFieldInfo oPBFieldInfo = new PBBase.CPBFieldInfo(4, "gm_exp", false, false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
					gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
				}
				{
					PBBase.CPBFieldInfo oPBFieldInfo = new PBBase.CPBFieldInfo(5, "ay_exp", false, false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
					gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
				}
				{
					// Field 6 embeds a message, so it passes the Effects descriptor and the
					// MESSAGE data type, not INT32 as fields 1 to 5 do.
					PBBase.CPBFieldInfo oPBFieldInfo = new PBBase.CPBFieldInfo(6, "effect", false, false,PackChEquip.Effects.GetPBMsgInfo(),typeof(PackChEquip.Effects),(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false,false);
					gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
				}
				
				// Called after all six fields are added, before the descriptor is returned.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
	public class Spirit : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		
		// 阵法列表
		public System.Collections.Generic.List<Zhenfa> zhenfas
		{
			// No initializer backs this list, so it is null until assigned.
			get { return _zhenfas; }
			set { _zhenfas = value; }
		}
		private System.Collections.Generic.List<Zhenfa> _zhenfas;
		
		// 静态创建PBBase.CPBMessageInfo类描述PBMsgInfo结构，用于外部访问相关信息
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				
				gs_PBMsgInfo.strPkgName = "PackSpirit";
				gs_PBMsgInfo.strMsgName = "Spirit";
				gs_PBMsgInfo.tpCreateMsg = typeof(Spirit);
				
				{
					// Calls Zhenfa.GetPBMsgInfo, which on first use also calls
					// PackChEquip.Effects.GetPBMsgInfo; the repeated field passes true for the
					// third and fourth arguments.
					PBBase.CPBFieldInfo oPBFieldInfo = new PBBase.CPBFieldInfo(1, "zhenfas", true, true,Zhenfa.GetPBMsgInfo(),typeof(System.Collections.Generic.List<Zhenfa>),(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false,false);
					gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
				}
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
