/*
 * Describes ch_task, the per-task entry that M2C_TASK_GET_OWN_TASKLIST carries in its arr_task
 * list. It uses a lazily built and cached CPBMessageInfo that lists four int32 fields numbered 1
 * to 4.
 */
using PBBase;

#pragma warning disable 1591

namespace PackTask
{
	public class ch_task : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;



		public ch_task()
		{

		}

		public static CPBMessageInfo GetPBMsgInfo()
		{	
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackTask";
				gs_PBMsgInfo.strMsgName = "ch_task";
				gs_PBMsgInfo.tpCreateMsg = typeof(ch_task);

				CPBFieldInfo fldInfo;

				fldInfo = new CPBFieldInfo(1, "task_id", false,false, null, typeof( int ),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);

				// status, need_cnt and fin_cnt pass true as the fourth flag, unlike task_id. Their
				// properties expose int?, so an absent value reads as null.
				fldInfo = new CPBFieldInfo(2, "status", false,true, null, typeof( int ),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);

				fldInfo = new CPBFieldInfo(3, "need_cnt", false,true, null, typeof( int ),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);

				fldInfo = new CPBFieldInfo(4, "fin_cnt", false,true, null, typeof( int ),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);

				gs_PBMsgInfo.AddFldInfoFinished();

			}
			return gs_PBMsgInfo;
		}

		public int task_id
		{
			get
			{
				// Unlike the other three, task_id throws InvalidOperationException when read
				// before it is set.
				return _task_id.Value;
			}
			set
			{
				_task_id = value;
			}
		}
		public int? status
		{
			get
			{
				return _status;
			}
			set
			{
				_status = value;
			}
		}
		public int? need_cnt
		{
			get
			{
				return _need_cnt;
			}
			set
			{
				_need_cnt = value;
			}
		}
		public int? fin_cnt
		{
			get
			{
				return _fin_cnt;
			}
			set
			{
				_fin_cnt = value;
			}
		}

		/// <summary>
		/// All four start null; only task_id's getter unwraps with .Value.
		/// </summary>
		private int? _task_id = null;
		private int? _status = null;
		private int? _need_cnt = null;
		private int? _fin_cnt = null;

	}
}
#pragma warning restore 1591
