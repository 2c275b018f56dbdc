/*
 * Holds a report with an int type, two strings and two nullable int task values. On the first
 * GetPBMsgInfo call it builds one cached CPBMessageInfo that lists these as fields 1 to 5, in
 * property order.
 */
using PBBase;
namespace PackReport
{
	//msg define
	//////////////////////////////////////////////////
	public class C2B_REPORT : IPBData
    {
	   /// <summary>
	   /// type reads Value and throws if it was never set. task_id and task_status instead expose
	   /// the nullable itself, so an unset task value reads as null.
	   /// </summary>
	   public int type{get {return _type.Value;} set{_type = value;}}
      private static CPBMessageInfo gs_PBMsgInfo;
      private int? _type;
	   public string var1{get {return _var1;} set{_var1 = value;}}
      private string _var1;
	   public string var2{get {return _var2;} set{_var2 = value;}}
      private string _var2;
	   public int? task_id{get {return _task_id;} set{_task_id = value;}}
      private int? _task_id;
	   public int? task_status{get {return _task_status;} set{_task_status = value;}}
      private int? _task_status;
		public C2B_REPORT()
		{
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackReport";
				gs_PBMsgInfo.strMsgName = "C2B_REPORT";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_REPORT);
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "type", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false));
				// The fourth argument is true for the two strings and the two nullable task
				// fields, and false only for type.
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "var1", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, "var2", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(4, "task_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(5, "task_status", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false));
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}    };
}
