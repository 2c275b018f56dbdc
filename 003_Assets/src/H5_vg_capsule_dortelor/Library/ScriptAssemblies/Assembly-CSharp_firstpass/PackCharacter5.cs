/*
 * Defines a message with an integer id and level, laid out like BianshenSkill: INT32 fields 1 and
 * 2, with only the message name different. Properties wrap nullable fields and throw on read until
 * they are set.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackCharacter
{
	public class GoddessSkill : IPBData
	{
		public int id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if id has not been assigned yet.
				return this._id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._id = new int?(value);
			}
		}

		public int level
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._level.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._level = new int?(value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public GoddessSkill()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// Lazily builds the field table, then caches and reuses it on every later call.
			if (GoddessSkill.gs_PBMsgInfo == null)
			{
				GoddessSkill.gs_PBMsgInfo = new CPBMessageInfo();
				GoddessSkill.gs_PBMsgInfo.tpCreateMsg = typeof(GoddessSkill);
				GoddessSkill.gs_PBMsgInfo.strPkgName = "PackCharacter";
				GoddessSkill.gs_PBMsgInfo.strMsgName = "GoddessSkill";
				CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				GoddessSkill.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new CPBFieldInfo(2, "level", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				GoddessSkill.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				GoddessSkill.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return GoddessSkill.gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _id;

		private int? _level;
	}
}
