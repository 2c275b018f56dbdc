/*
 * Defines PKM2C_HERO_WAY_VS_INFO, which carries end_time, a list of camp_vs values and
 * my_zhenying. The two ints sit in nullable fields behind non-nullable properties, so reading
 * either before it is set throws InvalidOperationException, while camps reads as null until
 * assigned. GetPBMsgInfo lazily builds and caches the CPBMessageInfo, calling camp_vs.GetPBMsgInfo
 * for the list entry so that the nested description exists first.
 */
using PBBase;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace PackHeroWay
{
	public class PKM2C_HERO_WAY_VS_INFO : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;

		private int? _end_time;
		public int end_time
		{
			get { return _end_time.Value; }
			set { _end_time = value; }
		}
		
		private List<camp_vs> _camps;
		public List<camp_vs> camps
		{
			get { return _camps; }
			set { _camps = value; }
		}
		
		private int? _my_zhenying;
		public int my_zhenying
		{
			get { return _my_zhenying.Value; }
			set { _my_zhenying = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public PKM2C_HERO_WAY_VS_INFO()
		{
		}
		

		
		/// <summary>
		/// Entries are added in order 1, 2, 3 and then closed with AddFldInfoFinished. Any later
		/// call returns the cached object without rebuilding it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] public static CPBMessageInfo GetPBMsgInfo()
		{
			if (PKM2C_HERO_WAY_VS_INFO.gs_PBMsgInfo == null)
			{
				PKM2C_HERO_WAY_VS_INFO.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				PBBase.CPBFieldInfo pbFldInfo;
				
				PKM2C_HERO_WAY_VS_INFO.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(108538);
				PKM2C_HERO_WAY_VS_INFO.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(107278);
				PKM2C_HERO_WAY_VS_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_HERO_WAY_VS_INFO);
				
				pbFldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16142), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				PKM2C_HERO_WAY_VS_INFO.gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				
				// Uses the same argument pattern as the camps entry of PKM2C_HERO_WAY_FINISH:
				// true, true, a nested description, PBDT_MESSAGE, and name argument 32000. Only
				// the element type camp_vs differs.
				pbFldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32000), true, true, camp_vs.GetPBMsgInfo(), typeof(List<camp_vs>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				PKM2C_HERO_WAY_VS_INFO.gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				
				pbFldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(108586), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				PKM2C_HERO_WAY_VS_INFO.gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				
				PKM2C_HERO_WAY_VS_INFO.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return PKM2C_HERO_WAY_VS_INFO.gs_PBMsgInfo;
		}
		
	}
}
