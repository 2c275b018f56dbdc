/*
 * Describes a reward entry with five fields: byte level and id, and int equip_num, weight and
 * equip_id. GetPBMsgInfo builds the static descriptor once and caches it. Every property is backed
 * by a nullable, so unset fields can be detected. Field numbers come from the descriptor, not from
 * the order of the properties below, which differs from it.
 */
using System.Runtime.CompilerServices;

namespace PackYaoZhu
{
	public class Rewards : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Rewards()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackYaoZhu";
				gs_PBMsgInfo.strMsgName = "Rewards";
				gs_PBMsgInfo.tpCreateMsg = typeof(Rewards);
				// The byte fields level (1) and id (5) use typeof(byte) and code 14, where the int
				// fields use 12.
				PBBase.CPBFieldInfo cpbfieldInfo = new PBBase.CPBFieldInfo(1, "level", false, false, null, typeof(byte), 14, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new PBBase.CPBFieldInfo(2, "equip_num", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new PBBase.CPBFieldInfo(3, "weight", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				// equip_id is field 4 even though its property is declared right after level, so
				// keep these numbers when reordering members.
				cpbfieldInfo = new PBBase.CPBFieldInfo(4, "equip_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new PBBase.CPBFieldInfo(5, "id", false, false, null, typeof(byte), 14, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public byte level
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if level was never set; every getter in this
				// class works the same way.
				return this._level.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// As a byte, level holds only 0 to 255, so callers must narrow larger values
				// before assigning them.
				this._level = new byte?(value);
			}
		}

		public int equip_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._equip_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._equip_id = new int?(value);
			}
		}

		public int equip_num
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._equip_num.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._equip_num = new int?(value);
			}
		}

		public int weight
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._weight.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._weight = new int?(value);
			}
		}

		public byte id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._id = new byte?(value);
			}
		}

		
		private byte? _level;

		private int? _equip_id;

		private int? _equip_num;

		private int? _weight;

		/// <summary>
		/// Stored as a nullable byte to match the byte type given for field 5 in the descriptor.
		/// </summary>
		private byte? _id;
	}
}
