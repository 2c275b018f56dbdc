/*
 * Describes a PackGashapon message that carries an int named times and a list of equip entries,
 * and holds those values for one instance. GetPBMsgInfo builds a single static descriptor on its
 * first call, adding each field's number, name and type before calling AddFldInfoFinished. Later
 * calls return that same descriptor.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackGashapon
{
	public class M2C_GASHAPON_GASHAPON : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// This stays null until the times setter runs. The getter reads Value, so reading times
		/// before any assignment throws InvalidOperationException.
		/// </summary>
		private int? _times;

		private List<equip> _equips;

		public M2C_GASHAPON_GASHAPON()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo cPBFieldInfo;
			CPBMessageInfo result;
			if (M2C_GASHAPON_GASHAPON.gs_PBMsgInfo == null)
			{
				M2C_GASHAPON_GASHAPON.gs_PBMsgInfo = new CPBMessageInfo();
				M2C_GASHAPON_GASHAPON.gs_PBMsgInfo.strPkgName = "PackGashapon";
				M2C_GASHAPON_GASHAPON.gs_PBMsgInfo.strMsgName = "M2C_GASHAPON_GASHAPON";
				M2C_GASHAPON_GASHAPON.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GASHAPON_GASHAPON);
				cPBFieldInfo = new CPBFieldInfo(1, "times", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				M2C_GASHAPON_GASHAPON.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// The equips entry embeds the descriptor returned by equip.GetPBMsgInfo, so that
				// call runs before this descriptor is finished.
				cPBFieldInfo = new CPBFieldInfo(2, "equips", true, true, equip.GetPBMsgInfo(), typeof(List<equip>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				M2C_GASHAPON_GASHAPON.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				M2C_GASHAPON_GASHAPON.gs_PBMsgInfo.AddFldInfoFinished();
				result = M2C_GASHAPON_GASHAPON.gs_PBMsgInfo;
			}
			else
			{
				result = M2C_GASHAPON_GASHAPON.gs_PBMsgInfo;
			}
			return result;
		}

		public int times
		{
			get
			{
				return this._times.Value;
			}
			set
			{
				this._times = new int?(value);
			}
		}

		public List<equip> equips
		{
			get
			{
				// Unlike times, an unset list reads back as null and does not throw.
				return this._equips;
			}
			set
			{
				this._equips = value;
			}
		}
	}
}
