/*
 * Defines a message type with an integer id and level for the PBBase message layer, which learns
 * the type's fields from GetPBMsgInfo. Each property writes to a nullable backing field, so an
 * unset field is kept apart from a value of zero.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackCharacter
{
	public class BianshenSkill : IPBData
	{
		public int id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Reading id before it is assigned throws InvalidOperationException, because the
				// nullable field has no value.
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
		public BianshenSkill()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// The field table is built on the first call and cached in the static field, and later
			// calls return that same instance. Field numbers 1 and 2 map to id and level, and
			// AddFldInfoFinished is called once both are added.
			if (BianshenSkill.gs_PBMsgInfo == null)
			{
				BianshenSkill.gs_PBMsgInfo = new CPBMessageInfo();
				BianshenSkill.gs_PBMsgInfo.tpCreateMsg = typeof(BianshenSkill);
				BianshenSkill.gs_PBMsgInfo.strPkgName = "PackCharacter";
				BianshenSkill.gs_PBMsgInfo.strMsgName = "BianshenSkill";
				CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				BianshenSkill.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new CPBFieldInfo(2, "level", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				BianshenSkill.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				BianshenSkill.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return BianshenSkill.gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _id;

		private int? _level;
	}
}
