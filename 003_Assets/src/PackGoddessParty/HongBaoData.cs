/*
 * Carries a string and a 32-bit integer as one message, and lazily builds a static CPBMessageInfo
 * recording its package name, message name, the type to instantiate and those two fields as
 * numbers 1 and 2.
 */
using System.Runtime.CompilerServices;
using System.Text;
using PBBase;

namespace PackGoddessParty
{
	public class HongBaoData : IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HongBaoData()
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				PBBase.CPBFieldInfo fieldInfo;
				gs_PBMsgInfo = new CPBMessageInfo();
				// The package name uses the same call and argument, 103862, as the other two
				// message classes in this namespace, so all three report the same package.
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(103862);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(104542);
				gs_PBMsgInfo.tpCreateMsg = typeof(HongBaoData);
				fieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18962), false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// Both fields pass false as the fourth constructor argument, and neither property
				// here is typed int?.
				fieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25566), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		public string nick
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._nick;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._nick = value;
			}
		}
		public int gold_num
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// An unset gold_num throws InvalidOperationException on read, while an unset nick
				// simply returns null.
				return this._gold_num.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._gold_num = new int?(value);
			}
		}
		private static CPBMessageInfo gs_PBMsgInfo;
		private string _nick;
		private int? _gold_num;
	}
}
