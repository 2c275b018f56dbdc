/*
 * Turns a byte buffer into an object of a reflected message type, following field descriptions
 * from PBBase.CPBMessageInfo and CPBFieldInfo. Decode resets a shared reader on the buffer and
 * hands it to PBDecode_Table, which reads a field-presence bitmap. For each field present,
 * PBDecode_Table calls PBDecode_Field, which dispatches to PBDecode_IntHash, PBDecode_Array,
 * PBDecode_Value or back into PBDecode_Table for nested messages. Every step signals failure by
 * returning null and writing a message into strErr, and any null aborts all enclosing levels. When
 * PBLoggerConsole.g_bDumpTableTxt is set, the same pass also builds a brace-and-comma text form of
 * the decoded values in strTableTxt.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;

namespace PBDecode
{
	/// <summary>
	/// Decoder whose methods all work on one reader passed down the recursion, so read order is the
	/// wire order of fields, elements and nested messages.
	/// </summary>
	public class CPBDecode
	{
		private readonly UTF8Encoding encoding = new UTF8Encoding();
		/// <summary>
		/// Reused by every Decode call, which re-initialises it, so one instance cannot decode two
		/// buffers at the same time.
		/// </summary>
		private BinByteBufReader m_br = new BinByteBufReader();
		/// <summary>
		/// Receives PrintDecodeWarning output; while null, warnings go to the console instead.
		/// </summary>
		PBBase.IPBDbgOutput pIPBDbgOutput;


		/// <summary>
		/// Reads one scalar of the field's iDataType and returns it boxed, or null with strErr set;
		/// callers treat null as failure, so a successful read must never yield null. iArrayIdx is
		/// 0 for a plain field and the 1-based element or hash-item position otherwise, and only
		/// the path type uses it.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private object PBDecode_Value(IBinReader br, ref string strErr, ref string strTableTxt, PBBase.CPBMessageInfo pMsgInfo, PBBase.CPBFieldInfo pFldInfo, int iArrayIdx)
		{
			byte ui8Value= 0;
			sbyte i8Value = 0;
			short i16Value = 0;
			ushort ui16Value = 0;
			int i32Value = 0;
			uint ui32Value = 0;
			Int64 i64Value = 0;
			UInt64 ui64Value = 0;
			float f32Value = 0.0f;
			bool bValue = false;
			int iCurrentDataLeft;
			string strValue = "" ;
			object oValue=null;
			bool bOK;
			byte[] pBinBuf;

			// Checks for an empty remainder up front, so every type case can assume at least one
			// byte is available.
			iCurrentDataLeft = br.GetDataLeft();
			if (iCurrentDataLeft <= 0)
			{
				strErr = string.Format("PBDecode_Value 解码越界读 [{0}].[{1}]", pMsgInfo.strMsgName, pFldInfo.strFldName);
				return null;
			}

			// Unsigned types use the plain readers, while the signed 16/32/64-bit cases pass a
			// flag that is true when either the global PB_SIGN_BIT_ALWARYS_TRANSFER_SOLE or the
			// field's own bSignBitTransferSole is set.
			switch(pFldInfo.iDataType)
			{
				case (int)PBBase.PBMSG_DATATYPE.PBDT_INT8:
					bOK = br.ReadSByte(ref i8Value);
					if (bOK) {
						oValue = i8Value;
						if (PBLoggerConsole.g_bDumpTableTxt)
						strTableTxt += string.Format("{0}", i8Value);
					} else {
						strErr = string.Format("PBDT_INT8 解码出错 [{0}].[{1}]", pMsgInfo.strMsgName, pFldInfo.strFldName);
					}
				break;
				case (int)PBBase.PBMSG_DATATYPE.PBDT_INT16:
					bOK = br.ReadInt16(ref i16Value,PBBase.CPBBase.PB_SIGN_BIT_ALWARYS_TRANSFER_SOLE || pFldInfo.bSignBitTransferSole);
					if (bOK) {
						oValue = i16Value;
						if (PBLoggerConsole.g_bDumpTableTxt)
						strTableTxt += string.Format("{0}", i16Value);
					} else {
						strErr = string.Format("PBDT_INT16 解码出错 [{0}].[{1}]", pMsgInfo.strMsgName, pFldInfo.strFldName);
					}
				break;
				case (int)PBBase.PBMSG_DATATYPE.PBDT_INT32:
					bOK = br.ReadInt32(ref i32Value,PBBase.CPBBase.PB_SIGN_BIT_ALWARYS_TRANSFER_SOLE || pFldInfo.bSignBitTransferSole);
					if (bOK) {
						oValue = i32Value;
						if (PBLoggerConsole.g_bDumpTableTxt)
						strTableTxt += string.Format("{0}", i32Value);
					} else {
						strErr = string.Format("PBDT_INT32 解码出错 [{0}].[{1}]", pMsgInfo.strMsgName, pFldInfo.strFldName);
					}
				break;
				case (int)PBBase.PBMSG_DATATYPE.PBDT_INT64:
					bOK = br.ReadInt64(ref i64Value,PBBase.CPBBase.PB_SIGN_BIT_ALWARYS_TRANSFER_SOLE || pFldInfo.bSignBitTransferSole);
					if (bOK) {
						oValue = i64Value;
						if (PBLoggerConsole.g_bDumpTableTxt)
						strTableTxt += string.Format("{0}", i64Value);
					} else {
						strErr = string.Format("PBDT_INT64 解码出错 [{0}].[{1}]", pMsgInfo.strMsgName, pFldInfo.strFldName);
					}
				break;
				case (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8:
					bOK = br.ReadByte(ref ui8Value);
					if (bOK) {
						oValue = ui8Value;
						if (PBLoggerConsole.g_bDumpTableTxt)
						strTableTxt += string.Format("{0}", ui8Value);
					} else {
						strErr = string.Format("PBDT_UINT8 解码出错 [{0}].[{1}]", pMsgInfo.strMsgName, pFldInfo.strFldName);
					}
				break;
				case (int)PBBase.PBMSG_DATATYPE.PBDT_UINT16:
					bOK = br.ReadUInt16(ref ui16Value);
					if (bOK) {
						oValue = ui16Value;
						if (PBLoggerConsole.g_bDumpTableTxt)
						strTableTxt += string.Format("{0}", ui16Value);
					} else {
						strErr = string.Format("PBDT_UINT16 解码出错 [{0}].[{1}]", pMsgInfo.strMsgName, pFldInfo.strFldName);
					}
				break;
				case (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32:
					bOK = br.ReadUInt32(ref ui32Value);
					if (bOK) {
						oValue = ui32Value;
						if (PBLoggerConsole.g_bDumpTableTxt)
						strTableTxt += string.Format("{0}", ui32Value);
					} else {
						strErr = string.Format("PBDT_UINT32 解码出错 [{0}].[{1}]", pMsgInfo.strMsgName, pFldInfo.strFldName);
					}
				break;
				case (int) PBBase.PBMSG_DATATYPE.PBDT_UINT64:
					bOK = br.ReadUInt64(ref ui64Value);
					if (bOK) {
						oValue = ui64Value;
						if (PBLoggerConsole.g_bDumpTableTxt)
						strTableTxt += string.Format("{0}", ui64Value);
					} else {
						strErr = string.Format("PBDT_UINT64 解码出错 [{0}].[{1}]", pMsgInfo.strMsgName, pFldInfo.strFldName);
					}
				break;
				case (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT:
					f32Value = 0;
					bOK = br.ReadFloat(ref f32Value);
					if (bOK) {
						oValue = f32Value;
					
						if (PBLoggerConsole.g_bDumpTableTxt)
						strTableTxt += string.Format("{0}", f32Value);
					} else {
						strErr = string.Format("PBDT_FLOAT 解码出错 [{0}].[{1}]", pMsgInfo.strMsgName, pFldInfo.strFldName);
					}
				break;
				case (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT10:
					f32Value = 0;
					bOK = br.ReadFloat10(ref f32Value);
					if (bOK) {
						oValue = f32Value;
						if (PBLoggerConsole.g_bDumpTableTxt)
						strTableTxt += string.Format("{0}", f32Value);
					} else {
						strErr = string.Format("PBDT_FLOAT10 解码出错 [{0}].[{1}]", pMsgInfo.strMsgName, pFldInfo.strFldName);
					}
				break;
				case (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT1000:
					f32Value = 0;
					bOK = br.ReadFloat1000(ref f32Value);
					if (bOK) {
						oValue = f32Value;
						if (PBLoggerConsole.g_bDumpTableTxt)
						strTableTxt += string.Format("{0}", f32Value);
					} else {
						strErr = string.Format("PBDT_FLOAT1000 解码出错 [{0}].[{1}]", pMsgInfo.strMsgName, pFldInfo.strFldName);
					}
				break;
				case (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT100:
					f32Value = 0;
					bOK = br.ReadFloat100(ref f32Value);
					if (bOK) {
						oValue = f32Value;
						if (PBLoggerConsole.g_bDumpTableTxt)
						strTableTxt += string.Format("{0}", f32Value);
					} else {
						strErr = string.Format("PBDT_FLOAT100 解码出错 [{0}].[{1}]", pMsgInfo.strMsgName, pFldInfo.strFldName);
					}
				break;	
				case (int)PBBase.PBMSG_DATATYPE.PBDT_COORD:
					f32Value = 0;
					bOK = br.ReadCoord(ref f32Value);
					if (bOK) {
						oValue = f32Value;
						if (PBLoggerConsole.g_bDumpTableTxt)
						strTableTxt += string.Format("{0}", f32Value);
					} else {
						strErr = string.Format("PBDT_COORD 解码出错 [{0}].[{1}]", pMsgInfo.strMsgName, pFldInfo.strFldName);
					}
				break;
				case (int)PBBase.PBMSG_DATATYPE.PBDT_PATH:
					f32Value = 0;
					// Passes the element position so the reader can interpret the value relative
					// to earlier items of the same array.
					bOK = br.ReadPath(ref f32Value, iArrayIdx);
					if (bOK) {
						oValue = f32Value;
						if (PBLoggerConsole.g_bDumpTableTxt)
						strTableTxt += string.Format("{0}", f32Value);
					} else {
						strErr = string.Format("PBDT_Path 解码出错 [{0}].[{1}]", pMsgInfo.strMsgName, pFldInfo.strFldName);
					}
				break;
				case (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL:
					bValue = false;
					bOK = br.ReadBool(ref bValue);
					if (bOK) {
						// In the text dump a bool shows as img when true and null when false, not
						// as True/False.
						oValue = bValue;
						if (PBLoggerConsole.g_bDumpTableTxt)
						strTableTxt += bValue ? "img":"null";
					} else {
						strErr = string.Format("PBDT_BOOL 解码出错 [{0}].[{1}]", pMsgInfo.strMsgName, pFldInfo.strFldName);
					}
				break;
				case (int)PBBase.PBMSG_DATATYPE.PBDT_STRING:
					strValue = "";
					bOK = br.ReadString(ref strValue);
					if (bOK){
						if (PBLoggerConsole.g_bDumpTableTxt)
						strTableTxt += "\"" + strValue + "\"";
						oValue = strValue;
					} else {
						strErr = string.Format("PBDT_STRING 解码出错 [{0}].[{1}]", pMsgInfo.strMsgName, pFldInfo.strFldName);
					}
				break;
				case (int)PBBase.PBMSG_DATATYPE.PBDT_BLOB:
					pBinBuf = null;
					bOK = br.ReadBlob(ref pBinBuf);
					if (bOK)
					{
						if (PBLoggerConsole.g_bDumpTableTxt)
							strTableTxt += "[BLOB]";
						oValue = pBinBuf;
					}
					else
					{
						strErr = string.Format("PBDT_BLOB 解码出错 [{0}].[{1}]", pMsgInfo.strMsgName, pFldInfo.strFldName);
					}
				break;
				// An unknown type leaves oValue null, so the field counts as a decode failure.
				default:
					strErr = string.Format("不是合法类型 [{0}] [{1}].[{3}]", pFldInfo.iDataType, pMsgInfo.strMsgName, pMsgInfo.strMsgName, pFldInfo.strFldName);
				break;
			}

			return oValue;
		}

		/// <summary>
		/// Reads a map with integer keys: a 16-bit item count, then for each item a 32-bit key
		/// followed by a value or nested message of the field's type. Returns the filled Hashtable,
		/// or null on the first failure.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private object PBDecode_IntHash(IBinReader br, ref string strErr, ref string strTableTxt, PBBase.CPBMessageInfo pMsgInfo, PBBase.CPBFieldInfo pFldInfo)
		{
#region DECODE_METHOD_AUTO_GEN
			Hashtable oValue = null;
			PBBase.PBMSG_DATATYPE eDataType;
			ushort ui16HashItemCount = 0;
			uint ui32Key = 0;
			int iHashItemCount;
			int iCurrentHashItemCount;
			bool bOK;
			object oArrayItemValue = null;

			// The container comes from tpFldCreate and is cast to Hashtable, so that type must
			// derive from Hashtable.
			oValue = (Hashtable)Activator.CreateInstance(pFldInfo.tpFldCreate);
			if (PBLoggerConsole.g_bDumpTableTxt)
				strTableTxt += "{";

			eDataType = (PBBase.PBMSG_DATATYPE)pFldInfo.iDataType;
			// The item count is read with nonPBCReadUShort, unlike keys and array counts, which go
			// through ReadUInt32; a map therefore holds at most 65535 items.
			bOK = br.nonPBCReadUShort(ref ui16HashItemCount);
			if (!bOK)
			{
				strErr = string.Format("PBDecode_IntHash 解码HashItemCount出错 [{0}].[{1}]", pMsgInfo.strMsgName, pFldInfo.strFldName);
				return null;
			}

			// Items are numbered from 1, and that number is what PBDecode_Value gets as iArrayIdx.
			iHashItemCount = ui16HashItemCount;
			iCurrentHashItemCount = 1;
			while (iCurrentHashItemCount <= iHashItemCount)
			{
				ui32Key = 0;
				bOK = br.ReadUInt32(ref ui32Key);
				if (!bOK)
				{
					strErr = string.Format("PBDecode_IntHash 解码Key出错 [{0}].[{1}]", pMsgInfo.strMsgName, pFldInfo.strFldName);
					return null;
				}

				if (iCurrentHashItemCount != 1 && PBLoggerConsole.g_bDumpTableTxt)
					strTableTxt += ",";
				if (PBLoggerConsole.g_bDumpTableTxt)
					strTableTxt += string.Format("[{0}]=", ui32Key);

				oArrayItemValue = null;
				// The item type is the field's own iDataType: a message type recurses through
				// pMsgInfoRef, and anything else is read as a scalar.
				if (eDataType != PBBase.PBMSG_DATATYPE.PBDT_MESSAGE)
					oArrayItemValue = PBDecode_Value(br, ref strErr, ref strTableTxt, pMsgInfo, pFldInfo, iCurrentHashItemCount);
				else
					oArrayItemValue = PBDecode_Table(br, ref strErr, ref strTableTxt, pFldInfo.pMsgInfoRef);

				// strErr has already been set by the failing call, so the partly filled table is
				// simply dropped.
				if (null == oArrayItemValue)
					return null;

				// The key is cast from uint to int without overflow checking, so keys above
				// int.MaxValue become negative; Hashtable.Add throws if a key repeats within one
				// map.
				oValue.Add((int)ui32Key, oArrayItemValue);
				++iCurrentHashItemCount;
			}

			if (PBLoggerConsole.g_bDumpTableTxt)
				strTableTxt += "}";

#endregion
			return oValue;
		}
		/// <summary>
		/// Reads a repeated field: a 32-bit element count, then that many scalars or nested
		/// messages. Returns an IList built from tpFldCreate, which is empty but not null when the
		/// count is 0.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private object PBDecode_Array(IBinReader br, ref string strErr, ref string strTableTxt, PBBase.CPBMessageInfo pMsgInfo, PBBase.CPBFieldInfo pFldInfo)
		{
#region DECODE_METHOD_AUTO_GEN
			uint ui32ArrayItemCount = 0;
			int iCurrentArrayItemCount;
			IList oValue = null;
			PBBase.PBMSG_DATATYPE eDataType;
			object oArrayItemValue;

			// 不管什么类型的数组，都先读取数组的大小然后在循环读取每一个对象
			bool bOK = br.ReadUInt32(ref ui32ArrayItemCount);
			// The list is created only after the count reads successfully, so a bad count costs no
			// allocation.
			if (!bOK)
			{
				strErr = string.Format("PBDecode_Array 解码数组大小出错 [{0}].[{1}]", pMsgInfo.strMsgName, pFldInfo.strFldName);
				return null;
			}

			oValue = (IList)Activator.CreateInstance(pFldInfo.tpFldCreate);
			eDataType = (PBBase.PBMSG_DATATYPE)pFldInfo.iDataType;
			if (PBLoggerConsole.g_bDumpTableTxt)
				strTableTxt += "{";

			// The loop counter starts at 1 and runs while it is at most the count, so a count of 3
			// reads items 1, 2 and 3 and passes those numbers on as iArrayIdx.
			iCurrentArrayItemCount = 1;
			while (iCurrentArrayItemCount <= ui32ArrayItemCount)
			{
				if (iCurrentArrayItemCount != 1 && PBLoggerConsole.g_bDumpTableTxt)
					strTableTxt += ",";

				if (eDataType != PBBase.PBMSG_DATATYPE.PBDT_MESSAGE)
					oArrayItemValue = PBDecode_Value(br, ref strErr, ref strTableTxt, pMsgInfo, pFldInfo, iCurrentArrayItemCount);
				else
					oArrayItemValue = PBDecode_Table(br, ref strErr, ref strTableTxt, pFldInfo.pMsgInfoRef);

				// A single failed element discards the whole array, and the failure propagates up
				// through PBDecode_Field to the enclosing table.
				if (null == oArrayItemValue)
					return null;

				oValue.Add(oArrayItemValue);
				++iCurrentArrayItemCount;
			}

			if (PBLoggerConsole.g_bDumpTableTxt)
				strTableTxt += "}";

#endregion

			return oValue;
		}
		/// <summary>
		/// Chooses how to read one field from its metadata, checking in order bIsIntHash, then
		/// bRepeat, then whether the type is a nested message. A hash flag therefore wins even if
		/// bRepeat is also set.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private object PBDecode_Field(IBinReader br, ref string strErr, ref string strTableTxt, PBBase.CPBMessageInfo pMsgInfo, PBBase.CPBFieldInfo pFldInfo)
		{
#region idx_value_Pair_Read
			object oValue = null;

			// The trace position is relative to the reader's start offset, so it matches offsets
			// within this message rather than within the whole buffer.
			if (PBBase.CPBBase.PBDBG_ENABLE_TRACE_ENC_DEC_FIELD)
			if (PBBase.CPBBase.g_pIPBLogger != null) PBBase.CPBBase.g_pIPBLogger.WriteLog(PBLogType.PB_LOG_TRACE, "PBDecode_Field", string.Format("TRACE_ENC_DEC_FIELD [{0}].[{1}] curpos:{2}", pMsgInfo.strMsgName, pFldInfo.strFldName, br.GetReadPos() - br.GetReadFrom()));

			if (pFldInfo.bIsIntHash) {
				oValue = PBDecode_IntHash(br, ref strErr, ref strTableTxt, pMsgInfo, pFldInfo);
			} else {
				if (pFldInfo.bRepeat) {
					oValue = PBDecode_Array(br, ref strErr, ref strTableTxt, pMsgInfo, pFldInfo);
				} else {
					#region 正常数据
					if (pFldInfo.iDataType == (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE) {
						// 结构体成员
						oValue = PBDecode_Table(br, ref strErr, ref strTableTxt, pFldInfo.pMsgInfoRef);
					} else {
						// 值读取，注意值可为 null
						oValue = PBDecode_Value(br, ref strErr, ref strTableTxt, pMsgInfo, pFldInfo, 0);
					}
					#endregion
				}
			}
			#endregion
			return oValue;
		}

		/// <summary>
		/// Decodes one message: a byte giving the highest field number present, a presence bitmap,
		/// then for each set bit a 16-bit length followed by the field data. It instantiates
		/// tpCreateMsg, fills properties named after the fields, and returns null if any read fails
		/// or a required field is absent.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private object PBDecode_Table(IBinReader br, ref string strErr, ref string strTableTxt, PBBase.CPBMessageInfo pMsgInfo)
		{
			byte btFldFlage = 0;
			int iFldFlageIdx;
			object oValue = null;
			Dictionary <int, PBBase.CPBFieldInfo> oReqFlds;
			int iCurrentDataLeft;
			int iFldFlageBitMask;
			int iMaxFldIdx;
			int iFldFlageByteIdx;
			int iFldFlageByte;
			int iCurrentReadStart=0, iSkipByte;
			ushort ui16SkipSize;
			PBBase.CPBFieldInfo oFldInfo;
			object oOneField;
			PropertyInfo oPropInfo;

			bool bOK;
			bool bFirstFld;

			// 首字节为最大字段序号
			bOK = br.ReadByte(ref btFldFlage);
			if (!bOK)
			{
				strErr = string.Format("PBDecode_Table 读取字段数出错 消息[{0}]", pMsgInfo.strMsgName);
				return null;
			}
			// Since this is a single byte, a message can carry field numbers up to 255 only.
			iMaxFldIdx = btFldFlage;

			if (PBLoggerConsole.g_bDumpTableTxt)
				strTableTxt += "{";

			oValue = Activator.CreateInstance(pMsgInfo.tpCreateMsg);
			// Works on a copy of RequiredFlds, because entries are removed as fields are seen and
			// the shared metadata must stay intact.
			oReqFlds = new Dictionary<int, PBBase.CPBFieldInfo>(pMsgInfo.RequiredFlds);

			// 字段标记位图
			iCurrentDataLeft = br.GetDataLeft();
			// Bit n of the bitmap belongs to field n, counting bit 0 of the first byte as field 0,
			// which is never used. Example: max index 10 gives 10/8+1 = 2 bytes, and field 9 sits
			// in byte 9/8 = 1 under mask 1 << (9%8) = 2.
			iSkipByte = iMaxFldIdx / 8 + 1;
			if (iSkipByte > iCurrentDataLeft)
			{
				strErr = string.Format("PBDecode_Table 字段标记数据不足 消息[{0}]", pMsgInfo.strMsgName);
				return null;
			}

			// The bitmap start is remembered and then skipped, so its bytes are later fetched by
			// absolute position with GetByte while the read cursor stays on the field data.
			iCurrentReadStart = br.GetReadPos();
			bOK = br.SkipBytes(iSkipByte);
			if (!bOK)
			{
				strErr = string.Format("PBDecode_Table 跳过字段标记出错 消息[{0}]", pMsgInfo.strMsgName);
				return null;
			}

			// 逐个读结构体的每个成员的数据
			bFirstFld = true;
			iFldFlageIdx = 1;
			while (iFldFlageIdx <= iMaxFldIdx)
			{
				iFldFlageByteIdx = iFldFlageIdx / 8;
				iFldFlageBitMask = 1 << (iFldFlageIdx % 8);
				iFldFlageByte = br.GetByte(iCurrentReadStart + iFldFlageByteIdx);

				if ((iFldFlageByte & iFldFlageBitMask) != 0)
				{
					ui16SkipSize = 0;
					// Every present field is prefixed by its byte length. Known fields are decoded
					// directly without using it; only unknown fields rely on it to be skipped.
					bOK = br.nonPBCReadUShort(ref ui16SkipSize);
					if (!bOK)
					{
						strErr = string.Format("PBDecode_Table 读取字段长度出错 消息[{0}]", pMsgInfo.strMsgName);
						return null;
					}

					// A field counts as supplied as soon as its bit is set, even if its number is
					// unknown to this message info.
					oReqFlds.Remove(iFldFlageIdx);
					oFldInfo = pMsgInfo.GetFldInfoById((uint)iFldFlageIdx);
					// Skipping by length lets a sender include field numbers this side has no
					// metadata for, without losing the read position for later fields.
					if (null == oFldInfo)
					{
						// 未知字段，按长度跳过
						bOK = br.SkipBytes(ui16SkipSize);
						if (!bOK)
							return null;
					}
					else
					{
						if (bFirstFld)
							bFirstFld = false;
						else if (PBLoggerConsole.g_bDumpTableTxt)
							strTableTxt += ",";

						if (PBLoggerConsole.g_bDumpTableTxt)
							strTableTxt += string.Format("{0}=", oFldInfo.strFldName);

						// Commas are added only between known fields, so skipped unknown fields
						// leave no trace in the text dump.
						oOneField = PBDecode_Field(br, ref strErr, ref  strTableTxt, pMsgInfo, oFldInfo);
						if (oOneField == null)
							return null;

						// The property is looked up on tpCreateMsg by strFldName, so the message
						// class must expose a writable property with exactly that name.
						oPropInfo = pMsgInfo.tpCreateMsg.GetProperty(oFldInfo.strFldName);
						oPropInfo.SetValue(oValue, oOneField, null);
					}
				}

				iFldFlageIdx += 1;
			}

			// 必须项检查
			foreach (KeyValuePair<int, PBBase.CPBFieldInfo> oReqFld in oReqFlds)
			{
				// Each missing field overwrites strErr, so after the loop it names only the last
				// missing field enumerated.
				strErr = string.Format("PBDecode_Table 缺少必须字段 消息[{0}].[{1}]", pMsgInfo.strMsgName, oReqFld.Value.strFldName);
			}

			// The closing brace is appended only on success, so a failed decode leaves the dump
			// text unbalanced.
			if (oReqFlds.Keys.Count > 0)
				return null;

			if (PBLoggerConsole.g_bDumpTableTxt)
				strTableTxt += "}";

			return oValue;
		}

		/// <summary>
		/// Resolves the message description from a numeric code and decodes with it. If the lookup
		/// leaves pMsgInfo null, the other overload reports the empty-message error.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public object Decode(int lua_code, ref int iCurrentBufPos, ref string strErr, ref string strTableTxt, byte[] pbBuf, int iDataAvailable)
		{
			object oValue = null;
			PBBase.CPBMessageInfo pMsgInfo = null;
			PBBase.CPBBase.GetPBMsgInfo(lua_code, out pMsgInfo);
			oValue = Decode(pMsgInfo,ref iCurrentBufPos, ref  strErr, ref  strTableTxt, pbBuf, iDataAvailable);

			return oValue;
		}

		/// <summary>
		/// Decodes one complete message starting at iCurrentBufPos within the first iDataAvailable
		/// bytes of pbBuf. The message must use up all remaining data, and iCurrentBufPos is
		/// advanced to where reading stopped.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public object Decode(PBBase.CPBMessageInfo pMsgInfo, ref int iCurrentBufPos, ref string strErr, ref string strTableTxt, byte[] pbBuf, int iDataAvailable)
		{
			object oValue = null;

			// The error text and, when dumping, the table text are cleared here, since the
			// recursive readers only append or overwrite.
			strErr = "";

			if (PBLoggerConsole.g_bDumpTableTxt)
			strTableTxt = "";

			if (pMsgInfo == null) {
				strErr = "CPBDecode.Decode 消息信息为空";
				return null;
			}

			// The reader is rebound to this buffer each call, with binary tracing off and PBC mode
			// taken from PB_PROTOBUF_ENABLE_PBC; that mode affects the ReadXxx methods but not the
			// nonPBC ones.
			m_br.Init(pbBuf, iDataAvailable, iCurrentBufPos);
			m_br.enableTraceBin(false);
			m_br.SetPBC(PBC.PB_PROTOBUF_ENABLE_PBC);
			oValue = PBDecode_Table(m_br, ref strErr, ref strTableTxt, pMsgInfo);
			// The position is written back even when decoding fails, so callers can see how far
			// the read got.
			iCurrentBufPos = m_br.GetReadPos();

			if (oValue == null)
				return null;

			// Trailing bytes make the whole decode fail, and their count is appended to whatever
			// strErr already holds.
			if (m_br.GetDataLeft() > 0) {
				string strTemp2;
				strTemp2 = string.Format("CPBDecode.Decode 没有数据可读，消息id:{0}，{1}", pMsgInfo.strMsgName, m_br.GetDataLeft());
				strErr = strErr + strTemp2;
				return null;
			}

			return oValue;
		}

		#region 实用辅助函数
		#region 多种类型Print出错消息
		/// <summary>
		/// Reports a field-level problem as error text followed by message and field name, either
		/// to the console or, when pIPBDbgOutput is set, to that handler with the same three
		/// values.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void PrintDecodeWarning(PBBase.CPBMessageInfo pMsgInfo, PBBase.CPBFieldInfo pFldInfo, string strErr)
		{
			if (null == pIPBDbgOutput)
			{
				Console.WriteLine(string.Format("{0}.{1}.{2}", strErr, pMsgInfo.strMsgName, pFldInfo.strFldName));
			}
			else
			{
				// 通知外部业务层,文件输出解析错误打印
				pIPBDbgOutput.PrintDecodeWarning(pMsgInfo, pFldInfo, strErr);
			}
		}
		#endregion
		#endregion
	}
}
