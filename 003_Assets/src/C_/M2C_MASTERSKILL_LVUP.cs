
/*
 * Describes a message with one nested field that holds a master_skill_detail. GetPBMsgInfo builds
 * this description once and caches it. Building it also calls master_skill_detail.GetPBMsgInfo, so
 * the nested description exists before AddFldInfoFinished closes this one.
 */
using PBBase;

namespace PackMasterSkill
{
	public class M2C_MASTERSKILL_LVUP : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private master_skill_detail _master_skill;
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public M2C_MASTERSKILL_LVUP()
		{
			ProtectedRuntime.RuntimeInitializer.Initialize();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(126540);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(126780);
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_MASTERSKILL_LVUP);
				// Field 1 uses type code 21, which every nested-message field in these files uses.
				// It passes the nested type's own description together with its runtime type.
				PBBase.CPBFieldInfo fieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(126824), false, false, PackMasterSkill.master_skill_detail.GetPBMsgInfo(), typeof(PackMasterSkill.master_skill_detail), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
		/// <summary>
		/// A plain reference property that is null until set. The getter returns the stored object
		/// itself, so any change to that object is visible through this message.
		/// </summary>
		public PackMasterSkill.master_skill_detail master_skill
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._master_skill;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._master_skill = value;
			}
		}
	}
}
