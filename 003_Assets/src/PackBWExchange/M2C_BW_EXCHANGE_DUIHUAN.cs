/*
 * Describes a one-field message. On the first GetPBMsgInfo call it builds a single shared
 * CPBMessageInfo, and it keeps the id value in a nullable backing field behind an int property.
 */
using System.Runtime.CompilerServices;
using PBBase;
using UnityEngine;

namespace PackBWExchange
{
	public class M2C_BW_EXCHANGE_DUIHUAN : IPBData
	{

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(M2C_BW_EXCHANGE_DUIHUAN.gs_PBMsgInfo == null)
			{
				M2C_BW_EXCHANGE_DUIHUAN.gs_PBMsgInfo = new CPBMessageInfo();
				M2C_BW_EXCHANGE_DUIHUAN.gs_PBMsgInfo.strMsgName = "M2C_BW_EXCHANGE_DUIHUAN";
				M2C_BW_EXCHANGE_DUIHUAN.gs_PBMsgInfo.strPkgName = "PackBWExchange";
				CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof(int), 12, false, false);
				M2C_BW_EXCHANGE_DUIHUAN.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				M2C_BW_EXCHANGE_DUIHUAN.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BW_EXCHANGE_DUIHUAN);
				M2C_BW_EXCHANGE_DUIHUAN.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_BW_EXCHANGE_DUIHUAN.gs_PBMsgInfo;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_BW_EXCHANGE_DUIHUAN()
		{
		}
		public int id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Reading id before any assignment throws InvalidOperationException, because Value
				// is read from a null int?. An assigned 0 reads back as 0.
				return this._id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._id = new int?(value);
			}
		}
/// <summary>
/// Null until the first GetPBMsgInfo call, then returned on every later call.
/// </summary>
private static CPBMessageInfo gs_PBMsgInfo;
	private int? _id;
 }
}
