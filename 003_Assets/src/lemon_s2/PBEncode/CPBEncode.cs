/*
 * Serializes an object into a binary buffer by following a message descriptor that gives each
 * field's id, data type and flags for repeated, int-keyed hash and optional. Encode finds the
 * descriptor, prepares the writer and calls PBEncode_Table. PBEncode_Table writes a max-field-id
 * byte and a presence bitmap. Then, for each present field, it writes a 2-byte length followed by
 * the payload from PBEncode_Field. PBEncode_Field sends the value to PBEncode_IntHash,
 * PBEncode_Array, PBEncode_Table or PBEncode_Value, and the collection paths recurse back for each
 * element. Failures return false with text in strErr. When PBLoggerConsole.g_bDumpTableTxt is set,
 * a brace-delimited "name = value" rendering of the same data is built in strTableTxt.
 */
namespace PBEncode
{
    using System.Runtime.CompilerServices;
    using PBBase;

    public class CPBEncode
    {
        private readonly System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
        /// <summary>
        /// Optional sink for encode warnings; PrintEncodeWarning hands the message to it when it is
        /// non-null and otherwise writes to the console.
        /// </summary>
        private IPBDbgOutput pIPBDbgOutput;

        #region process struct or byte pFldVal directly

        /// <summary>
        /// Writes one scalar value, choosing the binary form from the field's declared data type
        /// rather than the value's runtime type. iArrayIdx is 0 for a plain field, the 1-based
        /// position inside an array, or the running entry count inside an int hash. Only PBDT_PATH
        /// uses it. Returns false with strErr set on a type mismatch or a rejected write.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool PBEncode_Value(object obj, IBinWriter bw, ref string strErr, ref string strTableTxt, CPBMessageInfo pMsgInfo, CPBFieldInfo pFldInfo, int iArrayIdx)
        {
            bool iRet = true;
            string msgName = null;
            System.Type tp = null;
            PBMSG_DATATYPE iType;
            string szVal = null;
            byte[] pArr;
            sbyte tmp8;
            short tmp16;
            int tmp32;
            bool tmpB;
            float tmpF;
            byte tmpU8;
            ushort tmpU16;
            uint tmpU32;
            long tmpU64;
            ulong tmp64;

            msgName = pMsgInfo.strMsgName;
            // The runtime type name only goes into error messages; dispatch below uses the
            // descriptor's iDataType.
            tp = obj.GetType();
            iType = (PBMSG_DATATYPE)pFldInfo.iDataType;
            switch (iType)
            {
                case PBMSG_DATATYPE.PBDT_MESSAGE:
                    // Nested messages go through PBEncode_Table, which needs the referenced
                    // descriptor, so reaching this branch means the caller routed a message field
                    // wrongly.
                    strErr = string.Format("msg {0}.{1} field {2}.{3} is a message, can not be written as value", msgName, tp.Name, pMsgInfo.strMsgName, pFldInfo.strFldName);
                    iRet = false;
                    break;
                case PBMSG_DATATYPE.PBDT_STRING:
                    // String, blob and bool are type-checked with "is", so a wrong value type
                    // becomes an error return instead of a cast exception.
                    if (!(obj is string))
                    {
                        strErr = string.Format("msg {0}.{1} field {2}.{3} value is not a string", msgName, tp.Name, pMsgInfo.strMsgName, pFldInfo.strFldName);
                        iRet = false;
                        break;
                    }

                    szVal = (string)obj;
                    // A false result from WriteString is reported as the string being too long.
                    if (!bw.WriteString(szVal))
                    {
                        strErr = string.Format("msg {0}.{1} string field {2}.{3} too long", msgName, tp.Name, pMsgInfo.strMsgName, pFldInfo.strFldName);
                        iRet = false;
                        break;
                    }

                    // String values are quoted in the text dump so they can be told apart from
                    // numbers.
                    if (PBLoggerConsole.g_bDumpTableTxt)
                        strTableTxt += "\"" + szVal + "\"";
                    break;
                case PBMSG_DATATYPE.PBDT_BLOB:
                    if (!(obj is byte[]))
                    {
                        strErr = string.Format("msg {0}.{1} bytes field {2}.{3} illegal type", msgName, tp.Name, pMsgInfo.strMsgName, pFldInfo.strFldName);
                        iRet = false;
                        break;
                    }

                    pArr = (byte[])obj;
                    if (!bw.WriteBlob(pArr))
                    {
                        strErr = string.Format("msg {0}.{1} bytes field {2}.{3} can not be written to bin", msgName, tp.Name, pMsgInfo.strMsgName, pFldInfo.strFldName);
                        iRet = false;
                        break;
                    }

                    if (PBLoggerConsole.g_bDumpTableTxt)
                        strTableTxt = string.Concat(strTableTxt, "\"", pArr, "\"");
                    break;
                case PBMSG_DATATYPE.PBDT_INT8:
                    // Unboxing needs the exact boxed type: a boxed int in a PBDT_INT8 field throws
                    // InvalidCastException here instead of returning false, and the same holds for
                    // every numeric and float case below.
                    tmp8 = (sbyte)obj;
                    iRet = bw.WriteSByte(tmp8);
                    if (!iRet)
                    {
                        strErr = string.Format("msg {0}.{1} int field {2}.{3} can not be written to bin", msgName, tp.Name, pMsgInfo.strMsgName, pFldInfo.strFldName);
                        break;
                    }

                    if (PBLoggerConsole.g_bDumpTableTxt)
                        strTableTxt += $"{tmp8}";
                    break;
                case PBMSG_DATATYPE.PBDT_INT16:
                    tmp16 = (short)obj;
                    // Signed widths pass a flag to the writer that is true if either the global
                    // PB_SIGN_BIT_ALWARYS_TRANSFER_SOLE switch or the field's own
                    // bSignBitTransferSole is set.
                    iRet = bw.WriteInt16(tmp16, CPBBase.PB_SIGN_BIT_ALWARYS_TRANSFER_SOLE || pFldInfo.bSignBitTransferSole);
                    if (!iRet)
                    {
                        strErr = string.Format("msg {0}.{1} int field {2}.{3} can not be written to bin", msgName, tp.Name, pMsgInfo.strMsgName, pFldInfo.strFldName);
                        break;
                    }

                    if (PBLoggerConsole.g_bDumpTableTxt)
                        strTableTxt += $"{tmp16}";
                    break;
                case PBMSG_DATATYPE.PBDT_INT32:
                    tmp32 = (int)obj;
                    iRet = bw.WriteInt32(tmp32, CPBBase.PB_SIGN_BIT_ALWARYS_TRANSFER_SOLE || pFldInfo.bSignBitTransferSole);
                    if (!iRet)
                    {
                        strErr = string.Format("msg {0}.{1} int field {2}.{3} can not be written to bin", msgName, tp.Name, pMsgInfo.strMsgName, pFldInfo.strFldName);
                        break;
                    }

                    if (PBLoggerConsole.g_bDumpTableTxt)
                        strTableTxt += $"{tmp32}";
                    break;
                case PBMSG_DATATYPE.PBDT_INT64:
                    tmpU64 = (long)obj;
                    iRet = bw.WriteInt64(tmpU64, CPBBase.PB_SIGN_BIT_ALWARYS_TRANSFER_SOLE || pFldInfo.bSignBitTransferSole);
                    if (!iRet)
                    {
                        strErr = string.Format("msg {0}.{1} int64 field {2}.{3} can not be written to bin", msgName, tp.Name, pMsgInfo.strMsgName, pFldInfo.strFldName);
                        break;
                    }

                    if (PBLoggerConsole.g_bDumpTableTxt)
                        strTableTxt += $"{tmpU64}";
                    break;
                case PBMSG_DATATYPE.PBDT_UINT8:
                    tmpU8 = (byte)obj;
                    iRet = bw.WriteByte(tmpU8);
                    if (!iRet)
                    {
                        strErr = string.Format("msg {0}.{1} uint8 field {2}.{3} can not be written to bin", msgName, tp.Name, pMsgInfo.strMsgName, pFldInfo.strFldName);
                        break;
                    }

                    if (PBLoggerConsole.g_bDumpTableTxt)
                        strTableTxt += $"{tmpU8}";
                    break;
                case PBMSG_DATATYPE.PBDT_UINT16:
                    tmpU16 = (ushort)obj;
                    // Unsigned widths take no sign-bit flag.
                    iRet = bw.WriteUInt16(tmpU16);
                    if (!iRet)
                    {
                        strErr = string.Format("msg {0}.{1} uint16 field {2}.{3} can not be written to bin", msgName, tp.Name, pMsgInfo.strMsgName, pFldInfo.strFldName);
                        break;
                    }

                    if (PBLoggerConsole.g_bDumpTableTxt)
                        strTableTxt += $"{tmpU16}";
                    break;
                case PBMSG_DATATYPE.PBDT_UINT32:
                    tmpU32 = (uint)obj;
                    iRet = bw.WriteUInt32(tmpU32);
                    if (!iRet)
                    {
                        strErr = string.Format("msg {0}.{1} uint32 field {2}.{3} can not be written to bin", msgName, tp.Name, pMsgInfo.strMsgName, pFldInfo.strFldName);
                        break;
                    }

                    if (PBLoggerConsole.g_bDumpTableTxt)
                        strTableTxt += $"{tmpU32}";
                    break;
                case PBMSG_DATATYPE.PBDT_UINT64:
                    tmp64 = (ulong)obj;
                    iRet = bw.WriteUInt64(tmp64);
                    if (!iRet)
                    {
                        strErr = string.Format("msg {0}.{1} uint64 field {2}.{3} can not be written to bin", msgName, tp.Name, pMsgInfo.strMsgName, pFldInfo.strFldName);
                        break;
                    }

                    if (PBLoggerConsole.g_bDumpTableTxt)
                        strTableTxt += $"{tmp64}";
                    break;
                case PBMSG_DATATYPE.PBDT_FLOAT:
                    tmpF = (float)obj;
                    iRet = bw.WriteFloat(tmpF);
                    if (!iRet)
                    {
                        strErr = string.Format("msg {0}.{1} float field {2}.{3} can not be written to bin", msgName, tp.Name, pMsgInfo.strMsgName, pFldInfo.strFldName);
                        break;
                    }

                    if (PBLoggerConsole.g_bDumpTableTxt)
                        strTableTxt += $"{tmpF}";
                    break;
                case PBMSG_DATATYPE.PBDT_FLOAT100:
                    tmpF = (float)obj;
                    // PBDT_FLOAT, FLOAT100, FLOAT10, FLOAT1000 and COORD all take a float and
                    // differ only in the writer method called, so any scaling or rounding happens
                    // in the writer.
                    iRet = bw.WriteFloat100(tmpF);
                    if (!iRet)
                    {
                        strErr = string.Format("msg {0}.{1} float100 field {2}.{3} can not be written to bin", msgName, tp.Name, pMsgInfo.strMsgName, pFldInfo.strFldName);
                        break;
                    }

                    if (PBLoggerConsole.g_bDumpTableTxt)
                        strTableTxt += $"{tmpF}";
                    break;
                case PBMSG_DATATYPE.PBDT_FLOAT10:
                    tmpF = (float)obj;
                    iRet = bw.WriteFloat10(tmpF);
                    if (!iRet)
                    {
                        strErr = string.Format("msg {0}.{1} PBDT_FLOAT10 field {2}.{3} can not be written to bin", msgName, tp.Name, pMsgInfo.strMsgName, pFldInfo.strFldName);
                        break;
                    }

                    if (PBLoggerConsole.g_bDumpTableTxt)
                        strTableTxt += $"{tmpF}";
                    break;
                case PBMSG_DATATYPE.PBDT_FLOAT1000:
                    tmpF = (float)obj;
                    iRet = bw.WriteFloat1000(tmpF);
                    if (!iRet)
                    {
                        strErr = string.Format("msg {0}.{1} PBDT_FLOAT1000 field {2}.{3} can not be written to bin", msgName, tp.Name, pMsgInfo.strMsgName, pFldInfo.strFldName);
                        break;
                    }

                    if (PBLoggerConsole.g_bDumpTableTxt)
                        strTableTxt += $"{tmpF}";
                    break;
                case PBMSG_DATATYPE.PBDT_COORD:
                    tmpF = (float)obj;
                    iRet = bw.WriteCoord(tmpF);
                    if (!iRet)
                    {
                        strErr = string.Format("msg {0}.{1} coord field {2}.{3} can not be written to bin", msgName, tp.Name, pMsgInfo.strMsgName, pFldInfo.strFldName);
                        break;
                    }

                    if (PBLoggerConsole.g_bDumpTableTxt)
                        strTableTxt += $"{tmpF}";
                    break;
                case PBMSG_DATATYPE.PBDT_BOOL:
                    // Checked first so that a non-bool value gives an error instead of an
                    // exception.
                    if (!(obj is bool))
                    {
                        strErr = string.Format("msg {0}.{1} field {2}.{3} value can not take as bool value", msgName, tp.Name, pMsgInfo.strMsgName, pFldInfo.strFldName);
                        iRet = false;
                        break;
                    }

                    tmpB = (bool)obj;
                    iRet = bw.WriteBool(tmpB);
                    if (!iRet)
                    {
                        strErr = string.Format("msg {0}.{1} bool field {2}.{3} can not be written to bin", msgName, tp.Name, pMsgInfo.strMsgName, pFldInfo.strFldName);
                        break;
                    }

                    if (PBLoggerConsole.g_bDumpTableTxt)
                        strTableTxt += tmpB ? "true" : "false";
                    break;
                case PBMSG_DATATYPE.PBDT_PATH:
                    tmpF = (float)obj;
                    // PBDT_PATH is the only type whose encoding also gets the element index.
                    iRet = bw.WritePath(tmpF, iArrayIdx);
                    if (!iRet)
                    {
                        strErr = string.Format("msg {0}.{1} path field {2}.{3} can not be written to bin", msgName, tp.Name, pMsgInfo.strMsgName, pFldInfo.strFldName);
                        break;
                    }

                    if (PBLoggerConsole.g_bDumpTableTxt)
                        strTableTxt += $"{tmpF}";
                    break;
                // Any data type not listed above is rejected without writing anything.
                default:
                    strErr = string.Format("msg {1}.{3} unsupported read bin data type {0}", pFldInfo.iDataType, pMsgInfo.strMsgName, pMsgInfo.strMsgName, pFldInfo.strFldName);
                    iRet = false;
                    break;
            }
            return iRet;
        }

        #endregion

        #region process repeat pFldVal

        /// <summary>
        /// Encodes a repeated field. It writes the element count as a uint32 and then each element
        /// in list order. Message elements use the field's referenced descriptor, and other
        /// elements use PBEncode_Value with the parent message and field descriptor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool PBEncode_Array(object obj, IBinWriter bw, ref string strErr, ref string strTableTxt, CPBMessageInfo pMsgInfo, CPBFieldInfo pFldInfo)
        {
            bool bRet = false;
            string msgName = null;
            System.Type tp = null;
            System.Collections.IList lst = null;
            PBMSG_DATATYPE iType;
            int i = 0;

            msgName = pMsgInfo.strMsgName;
            tp = obj.GetType();
            // Any IList is accepted, so both arrays and List<T> values work.
            lst = obj as System.Collections.IList;
            if (lst == null)
            {
                strErr = string.Format("message {1} field {2} is not a array data !!!", msgName, pMsgInfo.strMsgName, pFldInfo.strFldName);
                return false;
            }

            // The count is written before any element. An empty list therefore produces just a
            // zero count, and the dump shows "{\n}".
            if (!bw.WriteUInt32((uint)lst.Count))
            {
                strErr = string.Format("msg {0}.{1} field {2}.{3} length can not be written to bin", msgName, tp.Name, pMsgInfo.strMsgName, pFldInfo.strFldName);
                return false;
            }

            if (PBLoggerConsole.g_bDumpTableTxt)
                strTableTxt += "{\n";

            iType = (PBMSG_DATATYPE)pFldInfo.iDataType;
            foreach (var olst in lst)
            {
                // Incremented before use, so the first element has index 1, which is passed on as
                // iArrayIdx.
                i++;
                if (olst == null)
                    throw new System.NullReferenceException();

                if (i != 1 && PBLoggerConsole.g_bDumpTableTxt)
                    strTableTxt += ",";

                // Each nested message element is written by PBEncode_Table with its own header and
                // bitmap but no length prefix of its own; only the enclosing field carries a
                // length.
                if (iType == PBMSG_DATATYPE.PBDT_MESSAGE)
                    bRet = PBEncode_Table(olst, bw, ref strErr, ref strTableTxt, pFldInfo.pMsgInfoRef);
                else
                    bRet = PBEncode_Value(olst, bw, ref strErr, ref strTableTxt, pMsgInfo, pFldInfo, i);

                // Stops at the first failing element and leaves the bytes already written in the
                // buffer.
                if (!bRet)
                    return false;
            }

            if (PBLoggerConsole.g_bDumpTableTxt)
                strTableTxt += "}";

            return true;
        }

        #endregion

        #region process int hash pFldVal

        /// <summary>
        /// Encodes a Hashtable with integer keys. It writes a 2-byte entry count, then for each
        /// entry a uint32 key followed by the value. The value is a nested message or a scalar,
        /// depending on the field's data type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool PBEncode_IntHash(object obj, IBinWriter bw, ref string strErr, ref string strTableTxt, CPBMessageInfo pMsgInfo, CPBFieldInfo pFldInfo)
        {
            bool bRet = true;
            string msgName = null;
            System.Collections.Hashtable ht = null;
            int iIdx;
            PBMSG_DATATYPE iType;
            System.Collections.IDictionaryEnumerator itr = null;
            System.Collections.DictionaryEntry itm;
            long iKeyInt;
            long tt;

            msgName = pMsgInfo.strMsgName;
            // "is" also accepts subclasses of Hashtable; any other dictionary type is rejected.
            if (!(obj is System.Collections.Hashtable))
            {
                strErr = string.Format("message {1} pFldVal {2} need hash hold value !!!", msgName, pMsgInfo.strMsgName, pFldInfo.strFldName);
                return false;
            }

            ht = (System.Collections.Hashtable)obj;
            if (!pFldInfo.bIsIntHash)
            {
                strErr = string.Format("message {1} field {2} is not int hash", msgName, pMsgInfo.strMsgName, pFldInfo.strFldName);
                return false;
            }

            if (PBLoggerConsole.g_bDumpTableTxt)
                strTableTxt += "{\n";

            iType = (PBMSG_DATATYPE)pFldInfo.iDataType;
            // 0x7FFF is 32767, so at most 32766 entries are allowed, which keeps the count below
            // the signed 16-bit maximum.
            if (ht.Count >= 0x7FFF)
            {
                strErr = string.Format("message {1} field {2} hash count is too large", msgName, pMsgInfo.strMsgName, pFldInfo.strFldName);
                return false;
            }

            // The hash count uses a 2-byte field here, while PBEncode_Array writes its count as a
            // uint32.
            if (!bw.nonPBCWriteUShort((ushort)ht.Count))
            {
                strErr = string.Format("message {1} field {2} count can not be written to bin", msgName, pMsgInfo.strMsgName, pFldInfo.strFldName);
                return false;
            }

            iIdx = 0;
            itr = ht.GetEnumerator();
            // Entries come out in the Hashtable's enumeration order, which is not sorted by key,
            // so the byte order and the dump order follow that enumeration.
            while (itr.MoveNext())
            {
                iIdx++;
                itm = (System.Collections.DictionaryEntry)itr.Current;
                // Only boxed int or long keys pass; a short or uint key is rejected even though
                // its value would fit.
                if (!(itm.Key is long || itm.Key is int))
                {
                    strErr = string.Format("message {1} field {2} key must be a int value !", msgName, pMsgInfo.strMsgName, pFldInfo.strFldName);
                    return false;
                }

                if (iIdx != 1 && PBLoggerConsole.g_bDumpTableTxt)
                    strTableTxt += ",";

                // Each key is unboxed to its own exact type and then widened to long, because
                // unboxing an int straight to long would throw.
                if (itm.Key is int)
                    tt = (int)itm.Key;
                else
                    tt = (long)itm.Key;

                iKeyInt = tt;
                if (PBLoggerConsole.g_bDumpTableTxt)
                    strTableTxt += string.Format("{0} : ", iKeyInt);

                // The cast keeps the low 32 bits: an int key of -1 is written as 4294967295.
                if (!bw.WriteUInt32((uint)iKeyInt))
                {
                    strErr = string.Format("message {1} hash key can not be written to bin", msgName, pMsgInfo.strMsgName);
                    return false;
                }

                // iIdx is a running count of entries, starting at 1, and it goes to PBEncode_Value
                // as the element index.
                if (iType == PBMSG_DATATYPE.PBDT_MESSAGE)
                    bRet = PBEncode_Table(itm.Value, bw, ref strErr, ref strTableTxt, pFldInfo.pMsgInfoRef);
                else
                    bRet = PBEncode_Value(itm.Value, bw, ref strErr, ref strTableTxt, pMsgInfo, pFldInfo, iIdx);

                if (!bRet)
                    return false;
            }

            if (PBLoggerConsole.g_bDumpTableTxt)
                strTableTxt += "}";

            return true;
        }

        #endregion

        #region Process One Message pFldVal

        /// <summary>
        /// Dispatches one field value by its descriptor. An int-hash flag wins over the repeated
        /// flag, so a field with both is encoded as a hash. A single field goes to PBEncode_Table
        /// for messages and to PBEncode_Value with index 0 for everything else.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool PBEncode_Field(object obj, IBinWriter bw, ref string strErr, ref string strTableTxt, CPBMessageInfo pMsgInfo, CPBFieldInfo pFldInfo)
        {
            bool bRet;
            PBMSG_DATATYPE iType;

            // The logged figure is the number of bytes written since the writer's start position
            // at the moment this field begins, so it is an offset, not the field's size.
            if (CPBBase.PBDBG_ENABLE_TRACE_ENC_DEC_FIELD && CPBBase.g_pIPBLogger != null)
                CPBBase.g_pIPBLogger.WriteLog("statistic", "enc_dec", string.Format("count msgname:{0} fldname:{1} written:{2}", pMsgInfo.strMsgName, pFldInfo.strFldName, bw.GetWritePos() - bw.GetWriteFrom()));

            if (pFldInfo.bIsIntHash)
                bRet = PBEncode_IntHash(obj, bw, ref strErr, ref strTableTxt, pMsgInfo, pFldInfo);
            else if (pFldInfo.bRepeat)
                bRet = PBEncode_Array(obj, bw, ref strErr, ref strTableTxt, pMsgInfo, pFldInfo);
            else
            {
                iType = (PBMSG_DATATYPE)pFldInfo.iDataType;
                if (iType == PBMSG_DATATYPE.PBDT_MESSAGE)
                    bRet = PBEncode_Table(obj, bw, ref strErr, ref strTableTxt, pFldInfo.pMsgInfoRef);
                else
                    bRet = PBEncode_Value(obj, bw, ref strErr, ref strTableTxt, pMsgInfo, pFldInfo, 0);
            }
            return bRet;
        }

        #endregion

        #region process Message

        /// <summary>
        /// Encodes one message in three parts. First comes a byte holding the highest field id.
        /// Next comes a zeroed presence bitmap of maxId/8+1 bytes. Then, for each field id from 1
        /// to maxId that has a value, a 2-byte payload length is followed by the payload. Bits are
        /// OR'd into the bitmap and lengths are patched in place after each payload is written, so
        /// the writer must support random-access GetByte/SetByte.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool PBEncode_Table(object obj, IBinWriter bw, ref string strErr, ref string strTableTxt, CPBMessageInfo pMsgInfo)
        {
            string msgName = null;
            int iCap;
            System.Type tp = null;
            int iPrePosi;
            int iPosi;
            int bufLeft;
            int iMaxCap;
            CPBFieldInfo pFldInfo = null;
            object objField = null;
            int iStubPosi;
            int i;
            int iBase;
            int iBitBit;
            int iLen;
            bool bFirst;
            System.Reflection.PropertyInfo pproInfo;

            msgName = pMsgInfo.strMsgName;
            iCap = pMsgInfo.GetMaxFieldId();
            // The highest field id must fit in the single header byte.
            if (iCap > 255)
            {
                strErr = string.Format("message {0} max field id is too large", pMsgInfo.strMsgName);
                return false;
            }

            // This header byte is written before the type check below, so a type mismatch still
            // leaves it in the buffer.
            if (!bw.WriteByte((byte)iCap))
            {
                strErr = string.Format("message {1} can not write back bytes to bin !!!", msgName, pMsgInfo.strMsgName);
                return false;
            }

            tp = obj.GetType();
            // Requires an exact type match with the descriptor's tpCreateMsg; a subclass instance
            // is rejected.
            if (tp != pMsgInfo.tpCreateMsg)
            {
                strErr = string.Format("message {0} type {1} wrong !!!", msgName, tp.Name, pMsgInfo.strMsgName);
                return false;
            }

            bufLeft = bw.GetBufLeft();
            iPrePosi = bw.GetWritePos();
            // For example, a highest id of 10 gives 10/8+1 = 2 bitmap bytes, which cover bits for
            // ids 0 to 15.
            iMaxCap = pMsgInfo.GetMaxFieldId() / 8 + 1;
            // The bitmap must fit in the space left, because later fields are written after it and
            // their bits are set in it by absolute position.
            if (iMaxCap > bufLeft)
            {
                strErr = string.Format("message {1} buffer left is not enough", msgName, pMsgInfo.strMsgName);
                return false;
            }

            // The bitmap bytes are written as zeros so that presence bits can be OR'd in later.
            for (i = 0; i < iMaxCap; i++)
                bw.WriteByte(0);

            if (PBLoggerConsole.g_bDumpTableTxt)
                strTableTxt += "{\n";

            bFirst = true;
            // Ids run from 1 to the highest id, and gaps in the numbering are skipped via the null
            // lookup. Payloads therefore appear in ascending id order.
            for (i = 1; i <= iCap; i++)
            {
                pFldInfo = pMsgInfo.GetFldInfoById((uint)i);
                if (pFldInfo == null)
                    continue;

                // For example, field id 9 maps to bitmap byte 9/8 = 1 with mask 1 << (9 % 8) = 2.
                iBase = pFldInfo.fld_id / 8;
                iBitBit = 1 << (pFldInfo.fld_id % 8);
                // The descriptor is looked up again by field name in MapName2FldInfo, and the loop
                // continues with that entry.
                if (!pMsgInfo.MapName2FldInfo.TryGetValue(pFldInfo.strFldName, out pFldInfo))
                {
                    if (pFldInfo.bOptional)
                        continue;

                    strErr = string.Format("message {0} field {1} has no value", pMsgInfo.strMsgName, pFldInfo.strFldName);
                    return false;
                }

                // The value is read by reflection from a public property whose name equals the
                // field name.
                pproInfo = tp.GetProperty(pFldInfo.strFldName);
                objField = pproInfo.GetValue(obj, null);
                // A null optional field is skipped entirely: no bit, no length and no payload. A
                // null required field aborts the whole message.
                if (objField == null)
                {
                    if (pFldInfo.bOptional)
                        continue;

                    strErr = string.Format("message {0} field {1} has no value", pMsgInfo.strMsgName, pFldInfo.strFldName);
                    return false;
                }

                // The presence bit is set only once a value is known to exist, at offset iPrePosi
                // + iBase inside the bitmap.
                bw.SetByte(iPrePosi + iBase, (byte)(bw.GetByte(iPrePosi + iBase) | iBitBit));
                if (!bFirst)
                {
                    if (PBLoggerConsole.g_bDumpTableTxt)
                        strTableTxt += string.Format(",\n{0} = ", pFldInfo.strFldName);
                }
                else
                {
                    bFirst = false;
                    if (PBLoggerConsole.g_bDumpTableTxt)
                        strTableTxt += string.Format("{0} = ", pFldInfo.strFldName);
                }

                iPosi = bw.GetWritePos();
                // A zero length is written as a placeholder; iPosi remembers where it goes so it
                // can be overwritten once the payload size is known.
                if (!bw.nonPBCWriteUShort(0))
                {
                    strErr = string.Format("message {0} can not write pFldVal {1} length to bin", pMsgInfo.strMsgName, pFldInfo.strFldName);
                    return false;
                }

                iStubPosi = bw.GetWritePos();
                if (!PBEncode_Field(objField, bw, ref strErr, ref strTableTxt, pMsgInfo, pFldInfo))
                    return false;

                // Payload size excludes the 2-byte length slot itself.
                iLen = bw.GetWritePos() - iStubPosi;
                // Payloads larger than 1048576 bytes (1 MiB) are rejected.
                if (iLen > 1048576)
                {
                    strErr = string.Format("pFldVal length {0} too large in message {1}.{2}", iLen, pMsgInfo.strMsgName, pFldInfo.strFldName);
                    return false;
                }

                // The real length is written back into the placeholder slot reserved before the
                // payload.
                bw.nonPBCSetShort(iPosi, (short)iLen);
            }

            if (PBLoggerConsole.g_bDumpTableTxt)
                strTableTxt += "}";

            return true;
        }

        #endregion

        #region Process Root Message

        /// <summary>
        /// Finds the descriptor registered under lua_code. If none is registered, it calls the
        /// static method named by PBMessageInfo.FuncName_GetMessageInfo on the object's runtime
        /// type and registers the result under that code, so later calls with the same code find
        /// it. Encoding then proceeds through the descriptor overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Encode(int lua_code, IPBData obj, ref string strErr, ref string strTableTxt, BinByteBufWriter bw)
        {
            CPBMessageInfo inf = null;
            bool bRet;
            bool bLocalInit;
            bLocalInit = CPBBase.GetPBMsgInfo(lua_code, out inf);
            if (!bLocalInit)
            {
                // Invoke with a null target calls a static method. "as" yields null if the result
                // is not a CPBMessageInfo, and that null is then reported by the descriptor
                // overload.
                inf = obj.GetType().GetMethod(PBMessageInfo.FuncName_GetMessageInfo).Invoke(null, null) as CPBMessageInfo;
                CPBBase.RegisterPBMsg(lua_code, inf, true);
            }
            bRet = Encode(inf, obj, ref strErr, ref strTableTxt, bw);

            return bRet;
        }

        /// <summary>
        /// Root entry for a known descriptor. It clears strErr (and strTableTxt when dumping),
        /// rejects a null descriptor or object, configures the writer, and encodes the object as a
        /// top-level message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Encode(CPBMessageInfo pMsgInfo, IPBData obj, ref string strErr, ref string strTableTxt, BinByteBufWriter bw)
        {
            bool bRet;

            // strErr is cleared first so that a successful call leaves it empty.
            strErr = "";

            if (PBLoggerConsole.g_bDumpTableTxt)
                strTableTxt = "";

            if (pMsgInfo == null)
            {
                strErr = "message info is null !!!";
                return false;
            }

            if (obj == null)
            {
                strErr = "message object is null !!!";
                return false;
            }

            // Binary tracing is switched off, and PBC mode is set from PBC.PB_PROTOBUF_ENABLE_PBC
            // before any bytes are written, so the writer's mode applies to the whole message.
            bw.enableTraceBin(false);
            bw.SetPBC(PBC.PB_PROTOBUF_ENABLE_PBC);

            bRet = PBEncode_Table(obj, bw, ref strErr, ref strTableTxt, pMsgInfo);

            return bRet;
        }

        #endregion

        /// <summary>
        /// Reports an encode problem for a message field. It uses pIPBDbgOutput when that is set,
        /// and otherwise prints the error text, message name and field name on one console line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrintEncodeWarning(CPBMessageInfo pMsgInfo, CPBFieldInfo pFldInfo, string strErr)
        {
            if (pIPBDbgOutput != null)
            {
                pIPBDbgOutput.PrintEncodeWarning(pMsgInfo, pFldInfo, strErr);
                return;
            }

            System.Text.StringBuilder strBld = new System.Text.StringBuilder();
            strBld.AppendFormat("{0} {1} {2}", strErr, pMsgInfo.strMsgName, pFldInfo.strFldName);
            System.Console.WriteLine(strBld);
        }

    }
}
