/*
 * Holds the values of one message whose three fields are 32-bit integers. On first request it also
 * builds a shared CPBMessageInfo that records the package name, the message name, the type to
 * create and fields numbered 1 to 3. GetPBMsgInfo caches that description in a static field. The
 * properties only read and write per-instance int? backing fields.
 */
using System.Runtime.CompilerServices;
using System.Text;
using PBBase;

namespace PackGoddessParty
{
	public class C2PKB_GODDESS_PARTY_ACT_JOIN : IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2PKB_GODDESS_PARTY_ACT_JOIN()
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Construction runs only while gs_PBMsgInfo is null, so later calls return the cached
			// object without adding the fields again.
			if (gs_PBMsgInfo == null)
			{
				PBBase.CPBFieldInfo fieldInfo;
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(103862);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(104428);
				gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_GODDESS_PARTY_ACT_JOIN);
				fieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20172), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// Fields 2 and 3 pass true as the fourth argument where field 1 passes false, and
				// they are the two values exposed as int? below.
				fieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(104488), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(104522), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		public int sort_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Reading sort_id before setting it throws InvalidOperationException, because
				// _sort_id starts null; the two int? properties return null instead.
				return this._sort_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._sort_id = new int?(value);
			}
		}
		public int? drop_equip_type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._drop_equip_type;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._drop_equip_type = value;
			}
		}
		public int? gen_time
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._gen_time;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._gen_time = value;
			}
		}
		private static CPBMessageInfo gs_PBMsgInfo;
		private int? _sort_id;
		private int? _drop_equip_type;
		private int? _gen_time;
	}
}
