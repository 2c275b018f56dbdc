/*
 * Declares message classes for a shooting activity: target describes one entry,
 * C2M_SHOOT_ACTIVITY_INFO carries no fields, and M2C_SHOOT_ACTIVITY_INFO holds a list of target
 * plus scalar settings. Each class builds its PBBase.CPBMessageInfo on the first GetPBMsgInfo call
 * and caches it in a static field. The descriptor of M2C_SHOOT_ACTIVITY_INFO embeds the descriptor
 * of target, so target.GetPBMsgInfo runs, or returns its cached result, while the outer descriptor
 * is being built. Scalar properties read through Nullable.Value and throw when unset, except
 * act_type, which exposes the nullable directly.
 */
using System.Collections.Generic;


namespace PackShootActivity
{
    /// <summary>
    /// Element type of the targets list below, and also a full message with its own descriptor.
    /// </summary>
    public class target : PBBase.IPBData
    {
		/// <summary>
		/// Cached descriptor, built once and then shared by all instances.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _id;
		private int? _equip_id;
		private int? _quality;
		private int? _once_num;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public target()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo cpbfieldInfo;
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackShootActivity";
				gs_PBMsgInfo.strMsgName = "Shootactivity.pb.target";
				gs_PBMsgInfo.tpCreateMsg = typeof(target);
				// Four int fields numbered 1 to 4 in property order, all registered with the same
				// argument values apart from number and name.
				cpbfieldInfo = new PBBase.CPBFieldInfo(1, "id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new PBBase.CPBFieldInfo(2, "equip_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new PBBase.CPBFieldInfo(3, "quality", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new PBBase.CPBFieldInfo(4, "once_num", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				// Called once, after all four fields are added.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}


        public int id
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException when id was never set.
				return this._id.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._id = new int?(value);
            }
        }

        public int equip_id
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// As with id, reading before assignment throws.
				return this._equip_id.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._equip_id = new int?(value);
            }
        }

        public int quality
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// As with id, reading before assignment throws.
				return this._quality.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._quality = new int?(value);
            }
        }

        public int once_num
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// As with id, reading before assignment throws.
				return this._once_num.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._once_num = new int?(value);
            }
        }
    }

    /// <summary>
    /// Has no fields; its descriptor holds only names and type.
    /// </summary>
    public class C2M_SHOOT_ACTIVITY_INFO : PBBase.IPBData
    {
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2M_SHOOT_ACTIVITY_INFO()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackShootActivity";
				gs_PBMsgInfo.strMsgName = "Shootactivity.pb.C2M_SHOOT_ACTIVITY_INFO";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHOOT_ACTIVITY_INFO);
				// Finalizes an empty field set.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
    }

    public class M2C_SHOOT_ACTIVITY_INFO : PBBase.IPBData
    {
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// The list reference is stored as is and stays null until assigned.
		/// </summary>
		private List<target> _targets;
		private int? _equip_id;
		private bool? _is_use_gold;
		private int? _act_type;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public M2C_SHOOT_ACTIVITY_INFO()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo cpbfieldInfo;
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackShootActivity";
				gs_PBMsgInfo.strMsgName = "Shootactivity.pb.M2C_SHOOT_ACTIVITY_INFO";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHOOT_ACTIVITY_INFO);
				// Passes the target descriptor as the element description. On a first build this
				// call also constructs that descriptor, so calling
				// M2C_SHOOT_ACTIVITY_INFO.GetPBMsgInfo first leaves both static caches filled.
				cpbfieldInfo = new PBBase.CPBFieldInfo(1, "targets", true, true, target.GetPBMsgInfo(), typeof(List<target>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new PBBase.CPBFieldInfo(2, "equip_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				// Registered with the same argument pattern as the other bool fields in these
				// messages.
				cpbfieldInfo = new PBBase.CPBFieldInfo(3, "is_use_gold", false, false, null, typeof(bool), 17, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				// Differs from the equip_id registration only in the second boolean argument after
				// the name, which is true here, and act_type is the only property exposed as int?
				// rather than int.
				cpbfieldInfo = new PBBase.CPBFieldInfo(4, "act_type", false, true, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}


        public List<target> targets
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Returns the stored reference, so adding to the returned list changes this
				// message.
				return this._targets;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._targets = value;
            }
        }

        public int equip_id
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if equip_id was never assigned.
				return this._equip_id.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._equip_id = new int?(value);
            }
        }

        public bool is_use_gold
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if is_use_gold was never assigned.
				return this._is_use_gold.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._is_use_gold = new bool?(value);
            }
        }

        public int? act_type
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Returns the nullable as stored, so an unset field yields null instead of
				// throwing; on a new message this gives null, while reading equip_id would throw.
				return this._act_type;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Assigning null puts the field back to unset.
				this._act_type = value;
            }
        }
    }
}
