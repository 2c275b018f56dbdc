/*
 * Describes the PackTask message pairs for listing the caller's tasks, accepting a task and
 * finishing a task, each pair as a C2M_ and an M2C_ class. Every class lazily builds one static
 * CPBMessageInfo on the first GetPBMsgInfo call. It fills in the package name, the message name,
 * the type to create and the fields, then returns that same cached object on later calls.
 * M2C_TASK_GET_OWN_TASKLIST nests ch_task's descriptor for its list of tasks. Single task_id
 * values sit in nullable backing fields and are read through .Value.
 */
using System.Collections.Generic;
using PBBase;

#pragma warning disable 1591

namespace PackTask
{
	public class C2M_TASK_GET_OWN_TASKLIST : IPBData
	{
		/// <summary>
		/// Cached descriptor shared by all instances of this class; it stays null until
		/// GetPBMsgInfo first runs.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo = null;



		public C2M_TASK_GET_OWN_TASKLIST()
		{

		}

		public static CPBMessageInfo GetPBMsgInfo()
		{	
			// Built only once: the second and later calls skip straight to the return with the
			// cached object.
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackTask";
				gs_PBMsgInfo.strMsgName = "C2M_TASK_GET_OWN_TASKLIST";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TASK_GET_OWN_TASKLIST);
				// This request registers no fields, so the descriptor is finished right after its
				// names and type are set.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}

	public class M2C_TASK_GET_OWN_TASKLIST : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;



		public M2C_TASK_GET_OWN_TASKLIST()
		{

		}

		public static CPBMessageInfo GetPBMsgInfo()
		{	
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackTask";
				gs_PBMsgInfo.strMsgName = "M2C_TASK_GET_OWN_TASKLIST";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TASK_GET_OWN_TASKLIST);

				CPBFieldInfo fldInfo;

				// Field 1 is a list of ch_task; calling ch_task.GetPBMsgInfo here builds that
				// nested descriptor first if it does not exist yet.
				fldInfo = new CPBFieldInfo(1, "arr_task", true,true, ch_task.GetPBMsgInfo(), typeof( List<ch_task> ),(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);

				// Field 2 is a plain int list, so no nested descriptor is passed.
				fldInfo = new CPBFieldInfo(2, "arr_task_id", true,true, null, typeof( List<int> ),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);

				// Called last, after every field of this message has been added.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public List<ch_task> arr_task
		{
			get
			{
				return _arr_task;
			}
			set
			{
				_arr_task = value;
			}
		}
		public List<int> arr_task_id
		{
			get
			{
				return _arr_task_id;
			}
			set
			{
				_arr_task_id = value;
			}
		}

		/// <summary>
		/// Both lists start null, so a reader gets null rather than an empty list until a value is
		/// assigned.
		/// </summary>
		private List<ch_task> _arr_task = null;
		private List<int> _arr_task_id = null;

	}

	public class C2M_TASK_ACCEPT_TASK : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;



		public C2M_TASK_ACCEPT_TASK()
		{

		}

		public static CPBMessageInfo GetPBMsgInfo()
		{	
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackTask";
				gs_PBMsgInfo.strMsgName = "C2M_TASK_ACCEPT_TASK";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TASK_ACCEPT_TASK);

				CPBFieldInfo fldInfo;

				// task_id is the only field, number 1, with both flags false, unlike the list
				// fields of the list response.
				fldInfo = new CPBFieldInfo(1, "task_id", false,false, null, typeof( int ),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);

				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int task_id
		{
			get
			{
				// Reading before any assignment throws InvalidOperationException, because the
				// nullable backing field is still null.
				return _task_id.Value;
			}
			set
			{
				_task_id = value;
			}
		}

		/// <summary>
		/// Null until set, which stays distinct from a task_id of 0.
		/// </summary>
		private int? _task_id = null;

	}

	public class M2C_TASK_ACCEPT_TASK : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;



		public M2C_TASK_ACCEPT_TASK()
		{

		}

		public static CPBMessageInfo GetPBMsgInfo()
		{	
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackTask";
				gs_PBMsgInfo.strMsgName = "M2C_TASK_ACCEPT_TASK";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TASK_ACCEPT_TASK);

				CPBFieldInfo fldInfo;

				fldInfo = new CPBFieldInfo(1, "task_id", false,false, null, typeof( int ),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);

				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int task_id
		{
			get
			{
				return _task_id.Value;
			}
			set
			{
				_task_id = value;
			}
		}

		private int? _task_id = null;

	}

	public class C2M_TASK_FINISH_TASK : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;



		public C2M_TASK_FINISH_TASK()
		{

		}

		public static CPBMessageInfo GetPBMsgInfo()
		{	
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackTask";
				gs_PBMsgInfo.strMsgName = "C2M_TASK_FINISH_TASK";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TASK_FINISH_TASK);

				CPBFieldInfo fldInfo;

				// The finish request carries only task_id as field 1, like the accept pair.
				fldInfo = new CPBFieldInfo(1, "task_id", false,false, null, typeof( int ),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);

				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int task_id
		{
			get
			{
				return _task_id.Value;
			}
			set
			{
				_task_id = value;
			}
		}

		private int? _task_id = null;

	}

	public class M2C_TASK_FINISH_TASK : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;



		public M2C_TASK_FINISH_TASK()
		{

		}

		public static CPBMessageInfo GetPBMsgInfo()
		{	
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackTask";
				gs_PBMsgInfo.strMsgName = "M2C_TASK_FINISH_TASK";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TASK_FINISH_TASK);

				CPBFieldInfo fldInfo;

				fldInfo = new CPBFieldInfo(1, "task_id", false,false, null, typeof( int ),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);

				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int task_id
		{
			get
			{
				// Throws if the response never had task_id assigned.
				return _task_id.Value;
			}
			set
			{
				_task_id = value;
			}
		}

		private int? _task_id = null;

	}
}
#pragma warning restore 1591
