/*
 * Holds one record of eight values (ints, bytes, a string and a bool) and describes its field
 * layout through a CPBMessageInfo that is built once and shared. Value-typed fields sit in
 * nullable backing fields. Every property except nick and is_xianji unwraps its field with Value
 * and throws if the field was never set. nick and is_xianji pass null straight through.
 */
using PBBase;
using System;

namespace PackPetRefresh
{
	public class PetData : IPBData
	{
		/// <summary>
		/// Shared descriptor cache; null until GetPBMsgInfo first runs.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _id;

		private byte? _sort_id;

		/// <summary>
		/// A reference type, so it needs no wrapper; the property stores and returns null
		/// unchanged.
		/// </summary>
		private string _nick;

		private int? _res_id;

		private byte? _quality;

		private byte? _aptitude;

		private bool? _is_xianji;

		private int? _shouhun_num;

		public int id
		{
			get
			{
				// Value throws InvalidOperationException if id was never set, and the same holds
				// for sort_id, res_id, quality, aptitude and shouhun_num.
				return this._id.Value;
			}
			set
			{
				this._id = new int?(value);
			}
		}

		public byte sort_id
		{
			get
			{
				return this._sort_id.Value;
			}
			set
			{
				this._sort_id = new byte?(value);
			}
		}

		public string nick
		{
			get
			{
				return this._nick;
			}
			set
			{
				this._nick = value;
			}
		}

		public int res_id
		{
			get
			{
				return this._res_id.Value;
			}
			set
			{
				this._res_id = new int?(value);
			}
		}

		public byte quality
		{
			get
			{
				return this._quality.Value;
			}
			set
			{
				this._quality = new byte?(value);
			}
		}

		public byte aptitude
		{
			get
			{
				return this._aptitude.Value;
			}
			set
			{
				this._aptitude = new byte?(value);
			}
		}

		/// <summary>
		/// Returns bool? so an unset flag reads as null, unlike the other value properties.
		/// </summary>
		public bool? is_xianji
		{
			get
			{
				return this._is_xianji;
			}
			set
			{
				this._is_xianji = value;
			}
		}

		public int shouhun_num
		{
			get
			{
				return this._shouhun_num.Value;
			}
			set
			{
				this._shouhun_num = new int?(value);
			}
		}

		public PetData()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			// The descriptor is built only on the first call; later calls return the cached
			// instance.
			if (PetData.gs_PBMsgInfo == null)
			{
				PetData.gs_PBMsgInfo = new CPBMessageInfo();
				PetData.gs_PBMsgInfo.strPkgName = ScriptEncode.Get("QCOqrQ==");
				PetData.gs_PBMsgInfo.strMsgName = ScriptEncode.Get("XzbA6vjfeZa958Y=");
				PetData.gs_PBMsgInfo.tpCreateMsg = typeof(PetData);
				// Fields 1 to 8 follow backing-field order, and each declared type matches the C#
				// type, for example field 2 is a byte registered as PBDT_UINT8.
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo((byte)1, ScriptEncode.Get("C3AlZRov"), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				PetData.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo((byte)2, ScriptEncode.Get("iXA="), false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
				PetData.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo((byte)3, ScriptEncode.Get("XzbA6vjfeQ=="), false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				PetData.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo((byte)4, ScriptEncode.Get("XTKh"), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				PetData.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo((byte)5, ScriptEncode.Get("XTyM"), false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
				PetData.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo((byte)6, ScriptEncode.Get("XTmg"), false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
				PetData.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// The fourth argument is true only here, on the one value field exposed as
				// nullable.
				cPBFieldInfo = new CPBFieldInfo((byte)7, ScriptEncode.Get("XT28"), false, true, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				PetData.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// Field 8's name is passed as a plain literal instead of through ScriptEncode.Get.
				cPBFieldInfo = new CPBFieldInfo((byte)8, "shouhun_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				PetData.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// Runs only after all eight fields are added.
				PetData.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return PetData.gs_PBMsgInfo;
		}
	}
}
