/*
 * Carries one string, auto_free_conf, and describes it to PBBase as a single STRING field numbered
 * 1 in a lazily built static CPBMessageInfo. The property reads and writes a plain reference
 * rather than a nullable value, so an unassigned value reads back as null instead of throwing.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;
using mVjiDBJbRPt2wl7USA;

namespace PackChPet
{
	public class M2C_CH_PET_AUTO_FREE_CONF : IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_CH_PET_AUTO_FREE_CONF()
		{
			UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (M2C_CH_PET_AUTO_FREE_CONF.gs_PBMsgInfo == null)
			{
				M2C_CH_PET_AUTO_FREE_CONF.gs_PBMsgInfo = new CPBMessageInfo();
				// Uses the same package-name lookup as the other two message classes in PackChPet.
				M2C_CH_PET_AUTO_FREE_CONF.gs_PBMsgInfo.strPkgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(50392);
				M2C_CH_PET_AUTO_FREE_CONF.gs_PBMsgInfo.strMsgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(53644);
				M2C_CH_PET_AUTO_FREE_CONF.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_AUTO_FREE_CONF);
				// The fourth argument is true here, while the INT32 fields in the sibling classes
				// pass false.
				CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(53612), false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				M2C_CH_PET_AUTO_FREE_CONF.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				M2C_CH_PET_AUTO_FREE_CONF.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_CH_PET_AUTO_FREE_CONF.gs_PBMsgInfo;
		}

		public string auto_free_conf
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._auto_free_conf;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._auto_free_conf = value;
			}
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		private string _auto_free_conf;
	}
}
