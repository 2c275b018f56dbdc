/*
 * Describes a PackGene message named xilian_effects, with an int own, a string effect_type and a
 * float effect_value, and holds those values for one instance. The first GetPBMsgInfo call builds
 * and stores a static descriptor. It adds the fields with numbers 1, 3 and 4, in that order, and
 * then calls AddFldInfoFinished. Every later call returns the stored object.
 */
using System;
using PBBase;

namespace PackGene
{
	public class xilian_effects : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// This stays null until own is assigned. The getter reads Value, so an unset own throws
		/// InvalidOperationException rather than returning 0.
		/// </summary>
		private int? _own;

		/// <summary>
		/// This is a plain reference, so an unset effect_type reads back as null without throwing.
		/// </summary>
		private string _effect_type;

		private float? _effect_value;

		public xilian_effects()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo cPBFieldInfo;
			CPBMessageInfo result;
			if (xilian_effects.gs_PBMsgInfo == null)
			{
				xilian_effects.gs_PBMsgInfo = new CPBMessageInfo();
				xilian_effects.gs_PBMsgInfo.strPkgName = "PackGene";
				xilian_effects.gs_PBMsgInfo.strMsgName = "xilian_effects";
				xilian_effects.gs_PBMsgInfo.tpCreateMsg = typeof(xilian_effects);
				cPBFieldInfo = new CPBFieldInfo(1, "own", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				xilian_effects.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// The field number is passed explicitly, so this field is 3 even though it is the
				// second one added.
				cPBFieldInfo = new CPBFieldInfo(3, "effect_type", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				xilian_effects.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(4, "effect_value", false, false, null, typeof(float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false);
				xilian_effects.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				xilian_effects.gs_PBMsgInfo.AddFldInfoFinished();
				result = xilian_effects.gs_PBMsgInfo;
			}
			else
			{
				result = xilian_effects.gs_PBMsgInfo;
			}
			return result;
		}

		public int own
		{
			get
			{
				return this._own.Value;
			}
			set
			{
				this._own = new int?(value);
			}
		}

		public string effect_type
		{
			get
			{
				return this._effect_type;
			}
			set
			{
				this._effect_type = value;
			}
		}

		public float effect_value
		{
			get
			{
				// This throws InvalidOperationException if effect_value was never set.
				return this._effect_value.Value;
			}
			set
			{
				this._effect_value = new float?(value);
			}
		}
	}
}
