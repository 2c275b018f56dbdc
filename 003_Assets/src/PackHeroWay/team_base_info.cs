/*
 * Holds one message record of six fields, three strings and three integers, each behind a plain
 * property. GetPBMsgInfo builds a static CPBMessageInfo that registers each field's number, name
 * and type, and returns that same instance on every later call.
 */
namespace PackHeroWay
{

// PBBase
using PBBase;

public class team_base_info : PBBase.IPBData
{
	private static CPBMessageInfo gs_PBMsgInfo;

	public static CPBMessageInfo GetPBMsgInfo()
	{
		// The description is built only on the first call; later calls return the cached object.
		if(gs_PBMsgInfo == null)
		{
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.tpCreateMsg = typeof(team_base_info);
			gs_PBMsgInfo.strMsgName = "team_base_info";
			gs_PBMsgInfo.strPkgName = "PackHeroWay";
			CPBFieldInfo fldInfo = null;
			fldInfo = new CPBFieldInfo(1, "id", false, false, null,typeof(string),20,false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			fldInfo = new CPBFieldInfo(2, "title", false, false, null,typeof(string),20,false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			fldInfo = new CPBFieldInfo(3, "cpt_nick", false, false, null,typeof(string),20,false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			fldInfo = new CPBFieldInfo(4, "member_num", false, false, null,typeof(int),12,false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			fldInfo = new CPBFieldInfo(5, "total_fc", false, false, null,typeof(int),12,false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			fldInfo = new CPBFieldInfo(6, "is_code", false, false, null,typeof(int),12,false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			// Called only after all six fields have been added.
			gs_PBMsgInfo.AddFldInfoFinished();
		}
		
		return gs_PBMsgInfo;
	}
	
	public string id
	{
		 get{
			 return _id;
		 }
		 set{
			_id = value;
		 }
	}
	
	public string title
	{
		 get{
			 return _title;
		 }
		 set{
			_title = value;
		 }
	}
	
	public string cpt_nick
	{
		 get{
			 return _cpt_nick;
		 }
		 set{
			_cpt_nick = value;
		 }
	}
	
	public int member_num
	{
		 get{
			 // Reading before any assignment throws InvalidOperationException, because the
			 // nullable backing field has no value.
			 return _member_num.Value;
		 }
		 set{
			_member_num = value;
		 }
	}
	
	public int total_fc
	{
		 get{
			 return _total_fc.Value;
		 }
		 set{
			_total_fc = value;
		 }
	}
	
	public int is_code
	{
		 get{
			 return _is_code.Value;
		 }
		 set{
			_is_code = value;
		 }
	}
	
	private string _id;
	private string _title;
	private string _cpt_nick;
	/// <summary>
	/// Null marks an integer field that was never set; the string fields also start as null.
	/// </summary>
	private int? _member_num;
	private int? _total_fc;
	private int? _is_code;
}
}
