/*
 * Defines five pet equipment message types in the wxmessage package, each implementing
 * PBBase.IPBData. Each class builds one shared CPBMessageInfo on the first call to GetPBMsgInfo.
 * That call names the package, the message and the class, registers each field by number, name and
 * type, then calls AddFldInfoFinished. Field values sit in private backing fields behind public
 * properties: scalar ints in Nullable<int>, and the one repeated field in a List<int>. All five
 * carry pet_equip_bar_id and equip_sort_id as fields 1 and 2. C2M_CH_PET_EQUIP_BW_UPGRADE adds a
 * list as field 3, and C2M_CH_PET_EQUIP_BW_JL adds one int as field 3.
 */
using System;
using System.Collections.Generic;
using PBBase;
namespace PackChPetEquip{//pack_ch_pet.proto
	//宠物装备养成 .wxmessage.M2C_CH_PET_EQUIP_BW_UNPACK
	public class M2C_CH_PET_EQUIP_BW_UNPACK : PBBase.IPBData{
		//消息名字
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Nullable, so a value that was never set stays null instead of reading as 0.
		/// </summary>
		private System.Nullable<int> _pet_equip_bar_id;
		private System.Nullable<int> _equip_sort_id;
		//构造函数
		public M2C_CH_PET_EQUIP_BW_UNPACK()
		{
		}
		//消息定义
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Built on the first call only; later calls, from any instance, return the same static
			// descriptor.
			if(gs_PBMsgInfo==null)
			{
				gs_PBMsgInfo=new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName="wxmessage";
				gs_PBMsgInfo.strMsgName="M2C_CH_PET_EQUIP_BW_UNPACK";
				// Ties the descriptor to this class, so the type it describes is known from the
				// descriptor alone.
				gs_PBMsgInfo.tpCreateMsg=typeof(M2C_CH_PET_EQUIP_BW_UNPACK);
				PBBase.CPBFieldInfo fldInfo;
				// Field number 1 and the string name match the pet_equip_bar_id property. Changing
				// either one here without changing the property leaves them out of step.
				fldInfo=new PBBase.CPBFieldInfo(1,"pet_equip_bar_id",false,false,null,typeof(int),12,false,false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo=new PBBase.CPBFieldInfo(2,"equip_sort_id",false,false,null,typeof(int),12,false,false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Called after every AddFldInfo for this message, closing the field list.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		//字段定义-宠物装备栏id
		public int pet_equip_bar_id			//字段名_宠物装备栏id，字段序号1
		{
			// Reading before a value is set throws InvalidOperationException from Nullable.Value,
			// for example when the field was never assigned.
			get{return _pet_equip_bar_id.Value;}
			set{_pet_equip_bar_id=value;}
		}
		//字段定义-装备分类id
		public int equip_sort_id			//字段名_装备分类id，字段序号2
		{
			get{return _equip_sort_id.Value;}
			set{_equip_sort_id=value;}
		}
	}
	//宠物装备养成 .wxmessage.C2M_CH_PET_EQUIP_BW_UPGRADE
	public class C2M_CH_PET_EQUIP_BW_UPGRADE : PBBase.IPBData{
		//消息名字
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private System.Nullable<int> _pet_equip_bar_id;
		private System.Nullable<int> _equip_sort_id;
		/// <summary>
		/// Unlike the scalars, this stays null until assigned; no empty list is created.
		/// </summary>
		private List<int> _eat_equip_list;
		//构造函数
		public C2M_CH_PET_EQUIP_BW_UPGRADE()
		{
		}
		//消息定义
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo==null)
			{
				gs_PBMsgInfo=new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName="wxmessage";
				gs_PBMsgInfo.strMsgName="C2M_CH_PET_EQUIP_BW_UPGRADE";
				gs_PBMsgInfo.tpCreateMsg=typeof(C2M_CH_PET_EQUIP_BW_UPGRADE);
				PBBase.CPBFieldInfo fldInfo;
				fldInfo=new PBBase.CPBFieldInfo(1,"pet_equip_bar_id",false,false,null,typeof(int),12,false,false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo=new PBBase.CPBFieldInfo(2,"equip_sort_id",false,false,null,typeof(int),12,false,false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Field 3 is registered with typeof(List<int>) and both boolean flags true, where
				// the scalar fields pass false for each.
				fldInfo=new PBBase.CPBFieldInfo(3,"eat_equip_list",true,true,null,typeof(List<int>),12,false,false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		//字段定义-宠物装备栏id
		public int pet_equip_bar_id			//字段名_宠物装备栏id，字段序号1
		{
			get{return _pet_equip_bar_id.Value;}
			set{_pet_equip_bar_id=value;}
		}
		//字段定义-分类装备id
		public int equip_sort_id			//字段名_分类装备id，字段序号2
		{
			get{return _equip_sort_id.Value;}
			set{_equip_sort_id=value;}
		}
		public List<int> eat_equip_list			//字段序号3
		{
			// Returns the stored reference itself, so changes to the returned list show in this
			// message. It is null if never set.
			get{return _eat_equip_list;}
			set{_eat_equip_list=value;}
		}
	}
	//宠物装备养成 .wxmessage.M2C_CH_PET_EQUIP_BW_UPGRADE_OK
	public class M2C_CH_PET_EQUIP_BW_UPGRADE_OK : PBBase.IPBData{
		//消息名字
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private System.Nullable<int> _pet_equip_bar_id;
		private System.Nullable<int> _equip_sort_id;
		//构造函数
		public M2C_CH_PET_EQUIP_BW_UPGRADE_OK()
		{
		}
		//消息定义
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo==null)
			{
				gs_PBMsgInfo=new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName="wxmessage";
				gs_PBMsgInfo.strMsgName="M2C_CH_PET_EQUIP_BW_UPGRADE_OK";
				gs_PBMsgInfo.tpCreateMsg=typeof(M2C_CH_PET_EQUIP_BW_UPGRADE_OK);
				PBBase.CPBFieldInfo fldInfo;
				fldInfo=new PBBase.CPBFieldInfo(1,"pet_equip_bar_id",false,false,null,typeof(int),12,false,false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo=new PBBase.CPBFieldInfo(2,"equip_sort_id",false,false,null,typeof(int),12,false,false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		//字段定义-宠物装备栏id
		public int pet_equip_bar_id			//字段名_宠物装备栏id，字段序号1
		{
			get{return _pet_equip_bar_id.Value;}
			set{_pet_equip_bar_id=value;}
		}
		//字段定义-装备分类id
		public int equip_sort_id			//字段名_装备分类id，字段序号2
		{
			get{return _equip_sort_id.Value;}
			set{_equip_sort_id=value;}
		}
	}
	//宠物装备养成 .wxmessage.C2M_CH_PET_EQUIP_BW_JL
	public class C2M_CH_PET_EQUIP_BW_JL : PBBase.IPBData{
		//消息名字
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private System.Nullable<int> _pet_equip_bar_id;
		private System.Nullable<int> _equip_sort_id;
		/// <summary>
		/// Of the five classes here, only this one holds this field.
		/// </summary>
		private System.Nullable<int> _eat_ch_equip_id;
		//构造函数
		public C2M_CH_PET_EQUIP_BW_JL()
		{
		}
		//消息定义
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo==null)
			{
				gs_PBMsgInfo=new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName="wxmessage";
				gs_PBMsgInfo.strMsgName="C2M_CH_PET_EQUIP_BW_JL";
				gs_PBMsgInfo.tpCreateMsg=typeof(C2M_CH_PET_EQUIP_BW_JL);
				PBBase.CPBFieldInfo fldInfo;
				fldInfo=new PBBase.CPBFieldInfo(1,"pet_equip_bar_id",false,false,null,typeof(int),12,false,false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo=new PBBase.CPBFieldInfo(2,"equip_sort_id",false,false,null,typeof(int),12,false,false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Registered like fields 1 and 2, as a single int, but with number 3.
				fldInfo=new PBBase.CPBFieldInfo(3,"eat_ch_equip_id",false,false,null,typeof(int),12,false,false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		//字段定义-宠物装备栏id
		public int pet_equip_bar_id			//字段名_宠物装备栏id，字段序号1
		{
			get{return _pet_equip_bar_id.Value;}
			set{_pet_equip_bar_id=value;}
		}
		//字段定义-装备分类id
		public int equip_sort_id			//字段名_装备分类id，字段序号2
		{
			get{return _equip_sort_id.Value;}
			set{_equip_sort_id=value;}
		}
		//字段定义-吃的装备id
		public int eat_ch_equip_id			//字段名_吃的装备id，字段序号3
		{
			// Throws InvalidOperationException if read before being set, as the other scalar
			// getters do.
			get{return _eat_ch_equip_id.Value;}
			set{_eat_ch_equip_id=value;}
		}
	}
	//宠物装备养成 .wxmessage.M2C_CH_PET_EQUIP_BW_JL
	public class M2C_CH_PET_EQUIP_BW_JL : PBBase.IPBData{
		//消息名字
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private System.Nullable<int> _pet_equip_bar_id;
		private System.Nullable<int> _equip_sort_id;
		//构造函数
		public M2C_CH_PET_EQUIP_BW_JL()
		{
		}
		//消息定义
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Same two-field descriptor shape as M2C_CH_PET_EQUIP_BW_UPGRADE_OK, but with its own
			// static instance and message name.
			if(gs_PBMsgInfo==null)
			{
				gs_PBMsgInfo=new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName="wxmessage";
				gs_PBMsgInfo.strMsgName="M2C_CH_PET_EQUIP_BW_JL";
				gs_PBMsgInfo.tpCreateMsg=typeof(M2C_CH_PET_EQUIP_BW_JL);
				PBBase.CPBFieldInfo fldInfo;
				fldInfo=new PBBase.CPBFieldInfo(1,"pet_equip_bar_id",false,false,null,typeof(int),12,false,false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo=new PBBase.CPBFieldInfo(2,"equip_sort_id",false,false,null,typeof(int),12,false,false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		//字段定义-宠物装备栏id
		public int pet_equip_bar_id			//字段名_宠物装备栏id，字段序号1
		{
			// Like every scalar getter here, this fails on an unset field rather than returning 0.
			get{return _pet_equip_bar_id.Value;}
			set{_pet_equip_bar_id=value;}
		}
		//字段定义-装备分类id
		public int equip_sort_id			//字段名_装备分类id，字段序号2
		{
			get{return _equip_sort_id.Value;}
			set{_equip_sort_id=value;}
		}
	}
}
