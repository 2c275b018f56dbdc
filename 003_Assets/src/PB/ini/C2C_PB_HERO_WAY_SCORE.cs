/*
 * Defines camp_update, a flat message with three values for one camp: zhenying, is_ta_killed and
 * kill_num. Each is held in a nullable field behind a non-nullable property, so reading one that
 * was never set throws InvalidOperationException. GetPBMsgInfo builds the CPBMessageInfo once,
 * with entries numbered 1 to 3 in property order, and caches it in a static field for every later
 * call.
 */
using PBBase;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace PackHeroWay
{
	public class camp_update : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;

		private int? _zhenying;
		public int zhenying
		{
			get { return _zhenying.Value; }
			set { _zhenying = value; }
		}
		
		private bool? _is_ta_killed;
		public bool is_ta_killed
		{
			get { return _is_ta_killed.Value; }
			set { _is_ta_killed = value; }
		}
		
		private int? _kill_num ;
		public int kill_num
		{
			get { return _kill_num.Value; }
			set { _kill_num = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public camp_update()
		{
		}
		
		
		/// <summary>
		/// No entry here has a nested description, so unlike camp_result, building this never
		/// triggers another class's GetPBMsgInfo. The zhenying entry reuses name argument 19514, as
		/// camp_result does.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] public static CPBMessageInfo GetPBMsgInfo()
		{
			if (camp_update.gs_PBMsgInfo == null)
			{
				camp_update.gs_PBMsgInfo = new CPBMessageInfo();
				CPBFieldInfo pbFldInfo;
				
				camp_update.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(108754);
				camp_update.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(107278);
				camp_update.gs_PBMsgInfo.tpCreateMsg = typeof(camp_update);
				
				pbFldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19514), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				camp_update.gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				
				pbFldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(108780), false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				camp_update.gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				
				pbFldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19610), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				camp_update.gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				
				camp_update.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return camp_update.gs_PBMsgInfo;
		}
		
	}
}
