/*
 * Describes a message with four fields (gcid, appear, voicekey and a list of CharmRecord details)
 * and holds their values. GetPBMsgInfo builds one shared descriptor on its first call and returns
 * that same object afterward. While it builds, it pulls in the descriptors of appear_base and
 * CharmRecord for the nested fields. The scalar gcid lives in a nullable backing field, so unset
 * can be told apart from zero, while the other fields are plain references that stay null until
 * assigned.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PackTeam;

namespace PackCharm
{
	public class B2C_CHARM_GET_ROLE_DETAIL : PBBase.IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public B2C_CHARM_GET_ROLE_DETAIL()
		{
		}

		/// <summary>
		/// Fills the static descriptor lazily; the cache is assigned before any field is added, and
		/// the nested GetPBMsgInfo calls for appear_base and CharmRecord run inside this block, so
		/// those descriptors exist before this one is finished.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (B2C_CHARM_GET_ROLE_DETAIL.gs_PBMsgInfo == null)
			{
				B2C_CHARM_GET_ROLE_DETAIL.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				B2C_CHARM_GET_ROLE_DETAIL.gs_PBMsgInfo.strPkgName = "game";
				B2C_CHARM_GET_ROLE_DETAIL.gs_PBMsgInfo.strMsgName = "B2C_CHARM_GET_ROLE_DETAIL";
				B2C_CHARM_GET_ROLE_DETAIL.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_CHARM_GET_ROLE_DETAIL);
				// Field tags 1 to 4 run in the order the properties are declared, each name
				// spelled like its property.
				B2C_CHARM_GET_ROLE_DETAIL.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "gcid", false, false, null, typeof(ulong), 19, false, false));
				B2C_CHARM_GET_ROLE_DETAIL.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "appear", false, false, appear_base.GetPBMsgInfo(), typeof(appear_base), 21, false, false));
				B2C_CHARM_GET_ROLE_DETAIL.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(3, "voicekey", false, true, null, typeof(string), 20, false, false));
				B2C_CHARM_GET_ROLE_DETAIL.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(4, "details", true, true, CharmRecord.GetPBMsgInfo(), typeof(List<CharmRecord>), 21, false, false));
				// Called once, after the last field has been added.
				B2C_CHARM_GET_ROLE_DETAIL.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return B2C_CHARM_GET_ROLE_DETAIL.gs_PBMsgInfo;
		}

		public ulong gcid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Reading gcid before it has been set throws InvalidOperationException, because
				// the nullable backing field holds no value.
				return this._gcid.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._gcid = new ulong?(value);
			}
		}

		public appear_base appear
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._appear;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._appear = value;
			}
		}

		public string voicekey
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._voicekey;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._voicekey = value;
			}
		}

		public List<CharmRecord> details
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._details;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._details = value;
			}
		}

		/// <summary>
		/// Shared by every instance; stays null until the first GetPBMsgInfo call.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private ulong? _gcid;

		private appear_base _appear;

		private string _voicekey;

		private List<CharmRecord> _details;
	}
}
