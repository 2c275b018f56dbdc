/*
 * Serializes primitive values, strings, blobs and paths into a byte array, advancing a write
 * cursor after each value. Every append first asks ReAllocBuf for room. With no caller array, an
 * owned array grows by doubling; after Init hands in a caller array, that array is fixed and a
 * write that doesn't fit returns false. The m_bPBC flag, set by SetPBC, chooses between compact
 * encoders in PBBase.CPBBase, which return the byte count written, and raw copies of a value's
 * in-memory bytes. The positional getters and setters read or patch bytes without moving the
 * cursor, and tracing through the global logger is switched by enableTraceBin.
 */
using System;

/// <summary>
/// Positions are absolute indexes into the active array, so after Init(buf, 8, 64) the first
/// appended byte lands at index 8 and GetLength counts from there.
/// </summary>
public class BinByteBufWriter : IBinWriter {

    /// <summary>
    /// Switches the encoding used by the integer, float, coord and path writers for later calls;
    /// bytes already written keep the encoding they were written with.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void SetPBC(bool bPBC) {
		m_bPBC = bPBC;
	}

    /// <summary>
    /// Returns whether the active array can hold iNewSize bytes counted from index 0, growing the
    /// owned array if needed. With a caller array from Init nothing is resized, so the answer is
    /// only a capacity check. Otherwise the first allocation is exactly iNewSize bytes and later
    /// calls double the size until it fits: with 20 bytes and a request for 50, the size goes 20,
    /// 40, 80.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool ReAllocBuf(int iNewSize) {
        if (null != pbBufUser) {
            return iNewSize <= iBufSize;
        }
        // Requests that already fit, including zero or negative sizes, return here. So the first
        // allocation always has a size of at least 1, and the doubling loop below always ends.
        if (iNewSize <= iBufSize) return true;

        if (null == bufferAlloc) {
            iBufSize = iNewSize;
            bufferAlloc = new byte[iBufSize];
            for (int i = 0; i < bufferAlloc.Length; i++) {
                bufferAlloc[i] = 0;
            }
        } else {
            byte[] byAllocOld = bufferAlloc;
            while (iBufSize < iNewSize) {
                iBufSize *= 2;
            }
            byte[] byAllocNew = new byte[iBufSize];
            int i = 0;
            // Old contents keep the same indexes, so the cursor and every byte written so far stay
            // valid in the new array.
            for (; i < byAllocOld.Length; i++) {
                byAllocNew[i] = byAllocOld[i];
            }
            for (; i < byAllocNew.Length; i++) {
                byAllocNew[i] = 0;
            }
            // The reference is replaced, so an array fetched earlier through GetBuffer does not
            // see later writes. Fetch it again after writing.
            bufferAlloc = byAllocNew;
            byAllocOld = null;
        }
        return true;
    }

	/// <summary>
	/// GetBufLefts this instance.
	/// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public int GetBufLeft() {
        // Reports int.MaxValue while the writer owns a growable array, since ReAllocBuf can still
        // enlarge it. After Init it is the room between the cursor and the end of the caller's
        // array: a size of 64 with the cursor at 20 gives 44.
        int iRet = 0;
        if (null == pbBufUser) {
            iRet = int.MaxValue;
        } else {
            iRet = iBufSize - iWritePos;
        }
        return iRet;
    }

    /// <summary>
    /// Switches the writer to a caller array of iBufSizeNew bytes and starts the cursor at
    /// iWritePosFromRaw. The first iBufSizeNew bytes are zeroed, including any before the start
    /// offset, so byBuf must hold at least that many. Any owned array and the path state in iLastX
    /// and iLastY are left as they were.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Init(byte[] byBuf, int iWritePosFromRaw, int iBufSizeNew) {
        iWritePosFrom = iWritePosFromRaw;
        iWritePos = iWritePosFromRaw;
        for (int i = 0; i < iBufSizeNew; i++) {
            byBuf[i] = 0;
        }
        iBufSize = iBufSizeNew;
        pbBufUser = byBuf;
    }

    /// <summary>
    /// The caller's array takes precedence once Init has run. Before any Init or allocation this
    /// returns null.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public byte[] GetBuffer() {
        byte[] byBufRet = null;
        if (null != pbBufUser) {
            byBufRet = pbBufUser;
        } else {
            byBufRet = bufferAlloc;
        }
        return byBufRet;
    }

    /// <summary>
    /// Bytes appended since the start offset: a start of 8 with the cursor at 20 gives 12.
    /// Positional setters do not change it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public int GetLength() {
		return iWritePos - iWritePosFrom;
	}

    /// <summary>
    /// Reads at an absolute index. The assertions check against capacity, not the cursor, so bytes
    /// past the cursor that were never set read as zero.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public byte GetByte(int iPos) {
		byte ret = 0;
		PBAssert.AssertTrue(iPos >= 0);
		PBAssert.AssertTrue(iPos < iBufSize);
		ret = GetBuffer()[iPos];
        return ret;
    }

    /// <summary>
    /// Copies two bytes into the ushort's memory through a pointer, so they are read in the
    /// machine's native byte order and match what SetUInt16 stored on the same machine. Returns
    /// true whenever the assertions pass.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public unsafe bool GetUInt16(int iPos, ref ushort val) {
        bool bRet = false;
        PBAssert.AssertTrue(iPos >= 0);
        int iOffset = iPos + 2;
        PBAssert.AssertTrue(iOffset <= iBufSize);
        byte[] byBuffer = GetBuffer();
        ushort tmp = 0;
        byte* pby = (byte*)&tmp;
        for (int i = 0; i < 2; i++) {
            pby[i] = byBuffer[iPos + i];
        }
        val = tmp;
        bRet = true;
        return bRet;
    }

    /// <summary>
    /// Overwrites one byte at an absolute index without moving the cursor or growing the array, so
    /// the index must already be inside capacity.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool SetByte(int iPos, byte by) {
		bool ret = false;
		PBAssert.AssertTrue(iPos >= 0);
		int end = iPos + 1;
		PBAssert.AssertTrue(end <= iBufSize);
		byte[] byBuffer = GetBuffer();
		byBuffer[iPos] = by;
		ret = true;
        return ret;
    }

    /// <summary>
    /// Writes two bytes in native order at iPos, which can overwrite bytes already appended. The
    /// cursor stays where it is and nothing is allocated.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public unsafe bool SetUInt16(int iPos, ushort val) {
        bool bRet = false;
        PBAssert.AssertTrue(iPos >= 0);
        int iEnd = iPos + 2;
        PBAssert.AssertTrue(iEnd <= iBufSize);
        byte[] byBuffer = GetBuffer();
        byte* pby = (byte*)&val;
        for (int i = 0; i < 2; i++) {
            byBuffer[iPos + i] = pby[i];
        }
        bRet = true;
        return bRet;
    }

    /// <summary>
    /// Four-byte counterpart of SetUInt16, with the same native byte order and the same capacity
    /// limit.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public unsafe bool SetUInt32(int iPos, uint val) {
        bool bRet = false;
        PBAssert.AssertTrue(iPos >= 0);
        int iEnd = iPos + 4;
        PBAssert.AssertTrue(iEnd <= iBufSize);
        byte[] byBuffer = GetBuffer();
        byte* pby = (byte*)&val;
        for (int i = 0; i < 4; i++) {
            byBuffer[iPos + i] = pby[i];
        }
        bRet = true;
        return bRet;
    }

    /// <summary>
    /// Appends iLen bytes of the source starting at iOffsetBegin. A length of 0 succeeds without
    /// copying. A negative length, or a range that runs past the end of bytes, returns false, and a
    /// null array throws on bytes.Length.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool WriteBytes(byte[] bytes, int iLen, int iOffsetBegin) {
        bool bRet = false;
        if (iLen >= 0) { // 长度可以为0。
            if (iOffsetBegin + iLen <= bytes.Length) {
                // The requested end adds iOffsetBegin as well as iLen. With the cursor at 10, iLen
                // 4 and iOffsetBegin 2 it asks for 16 bytes, copies bytes[2..5] into indexes
                // 10..13 and leaves the cursor at 14.
                int iTargetEnd = iWritePos + iLen + iOffsetBegin;
                byte[] byBuffer = null;
                if (true == ReAllocBuf(iTargetEnd)) {
                    byBuffer = GetBuffer();
                    for (int i = 0; i < iLen; i++) {
                        byBuffer[iWritePos++] = bytes[i + iOffsetBegin];
                    }
                    bRet = true;
                }
            }
        }
        return bRet;
    }
	/// <summary>
	/// Writes the bool.
	/// </summary>
	/// <param name="val">If set to <c>true</c> value.</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool WriteBool(bool val) {
        // Stored as a single byte, 1 or 0, whatever m_bPBC is.
        byte by = val ? (byte)1 : (byte)0;
        return WriteByte(by);
    }

	/// <summary>
	/// Writes the byte.
	/// </summary>
	/// <returns><c>true</c>, if byte was written, <c>false</c> otherwise.</returns>
	/// <param name="val">Value.</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool WriteByte(byte val) {
        // Raw single byte in both modes. The logged position is relative to the start offset, the
        // same measure as GetLength.
        bool bRet = false;
        if (null != PBBase.CPBBase.g_pIPBLogger && m_bEnableTraceBin) {
            PBBase.CPBBase.g_pIPBLogger.WriteLog(PBLogType.LOGTYPE_BYTEBUF, "WriteByte", string.Format("WritePos:{0}, Val:{1}", GetWritePos() - GetWriteFrom(), val));
        }

        int iNewEnd = iWritePos + 1;
        if (true == ReAllocBuf(iNewEnd)) {
            byte[] buffer = GetBuffer();
            buffer[iWritePos++] = val;
            bRet = true;
        }
        return bRet;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public int GetWritePos() {
        return iWritePos;
    }

    /// <summary>
    /// Encodes the string as UTF-8 and passes the bytes to pbc_encode_string in both modes. A null
    /// string throws in Encoding.UTF8.GetBytes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool WriteString(string val) {
        bool bRet = false;
        if (null != PBBase.CPBBase.g_pIPBLogger && m_bEnableTraceBin) {
            PBBase.CPBBase.g_pIPBLogger.WriteLog(PBLogType.LOGTYPE_BYTEBUF, "WriteString", string.Format("WritePos:{0}, Val:{1}", GetWritePos() - GetWriteFrom(), val));
        }
        byte[] strUTF8Bytes = System.Text.Encoding.UTF8.GetBytes(val);
        // Reserves 16 bytes beyond the UTF-8 payload for the encoder's output. With a caller
        // array, the string fails unless that whole margin is free.
        if (true == ReAllocBuf(GetWritePos() + 16 + strUTF8Bytes.Length)) {
            int writeLen = PBBase.CPBBase.pbc_encode_string(GetBuffer(), iBufSize, GetWritePos(), strUTF8Bytes);
            // The encoder returns the number of bytes it wrote. Zero or less counts as failure,
            // and the cursor stays where it was.
            if (writeLen > 0) {
                iWritePos += writeLen;
                bRet = true;
            }
		}
        return bRet;
    }

	/// <summary>
	/// Writes the blob.
	/// </summary>
	/// <returns><c>true</c>, if blob was written, <c>false</c> otherwise.</returns>
	/// <param name="bytes">Bytes.</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool WriteBlob(byte[] bytes) {
        // Same flow as WriteString, using the raw bytes and pbc_encode_blob. bytes must not be
        // null, because its Length is read for the reservation.
        bool bRet = false;
		if (null != PBBase.CPBBase.g_pIPBLogger && m_bEnableTraceBin) {
			PBBase.CPBBase.g_pIPBLogger.WriteLog(PBLogType.LOGTYPE_BYTEBUF, "WriteBlob", string.Format("WriteBlobPos:{0}, blob_len:{1}", GetWritePos() - GetWriteFrom(), bytes.Length));
		}

        if (true == ReAllocBuf(GetWritePos() + 16 + bytes.Length)) {
            int encode_post = PBBase.CPBBase.pbc_encode_blob(GetBuffer(), iBufSize, GetWritePos(), bytes);
            if (encode_post > 0) {
                bRet = true;
                iWritePos += encode_post;
            }
		}
		return bRet;
    }

    /// <summary>
    /// Keeps the bit pattern, so -1 is stored as 255. With tracing on, this method and WriteByte
    /// each log an entry.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool WriteSByte(sbyte val) {
        bool bRet = false;
        if (null != PBBase.CPBBase.g_pIPBLogger && m_bEnableTraceBin) {
            PBBase.CPBBase.g_pIPBLogger.WriteLog(PBLogType.LOGTYPE_BYTEBUF, "WriteSByte", string.Format("WritePos:{0}, Val:{1}", GetWritePos() - GetWriteFrom(), val));
        }
        bRet = WriteByte((byte)val);
        return bRet;
    }

    /// <summary>
    /// Appends the four bytes of val in native order whatever m_bPBC says, reserving only those
    /// four bytes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public unsafe bool nonPBCWriteUInt(uint val) {
        bool bRet = false;

        if (null != PBBase.CPBBase.g_pIPBLogger && m_bEnableTraceBin) {
            PBBase.CPBBase.g_pIPBLogger.WriteLog(PBLogType.LOGTYPE_BYTEBUF, "WriteUInt32", string.Format("WriteUInt32Pos:{0}, Val:{1}", GetWritePos() - GetWriteFrom(), val));
        }

        byte[] byBuffer = null;
        int iEnd = iWritePos + 4;
        if(true == ReAllocBuf(iEnd)) {
            byte* pby = (byte*)&val;
            byBuffer = GetBuffer();
            for (int i = 0; i < 4; i++) {
                byBuffer[iWritePos++] = pby[i];
            }
            bRet = true;
        }
        return bRet;
    }

    /// <summary>
    /// Positional two-byte write in native order, the same as SetUInt16; the cursor is untouched.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public unsafe bool nonPBCSetUShort(int iPos, ushort val) {
        bool bRet = false;
        PBAssert.AssertTrue(iPos >= 0);
        int iEnd = iPos + 2;
        PBAssert.AssertTrue(iEnd <= iBufSize);
        byte[] byBuffer = GetBuffer();
        byte* pby = (byte*)&val;
        for (int i = 0; i < 2; i++) {
            byBuffer[iPos + i] = pby[i];
        }
        bRet = true;
        return bRet;
    }

    /// <summary>
    /// Signed counterpart of nonPBCSetUShort: -2 and 65534 produce the same two bytes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public unsafe bool nonPBCSetShort(int iPos, short val) {
        bool bRet = false;
        PBAssert.AssertTrue(iPos >= 0);
        int iEnd = iPos + 2;
        PBAssert.AssertTrue(iEnd <= iBufSize);
        byte[] byBuffer = GetBuffer();
        byte* pby = (byte*)&val;
        for (int i = 0; i < 2; i++) {
            byBuffer[iPos + i] = pby[i];
        }
        bRet = true;
        return bRet;
    }

    /// <summary>
    /// Appends two raw bytes regardless of m_bPBC, reserving exactly two.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public unsafe bool nonPBCWriteUShort(ushort val) {
        bool bRet = false;
        byte[] byBuffer = null;
        if (null != PBBase.CPBBase.g_pIPBLogger && m_bEnableTraceBin) {
            PBBase.CPBBase.g_pIPBLogger.WriteLog(PBLogType.LOGTYPE_BYTEBUF, "WriteUShort", string.Format("WriteUInt32Pos:{0}, Val:{1}", GetWritePos() - GetWriteFrom(), val));
        }
        int iEnd = iWritePos + 2;
        if (true == ReAllocBuf(iEnd)) {
            byBuffer = GetBuffer();
            byte* pby = (byte*)&val;
            for (int i = 0; i < 2; i++) {
                byBuffer[iWritePos++] = pby[i];
            }
            bRet = true;
        }
        return bRet;
    }

    /// <summary>
    /// Reserves 16 bytes in both modes before choosing an encoding, so with a caller array the
    /// write fails if fewer than 16 bytes remain, even when only two would be written. In PBC mode
    /// the short is widened to int and passed with bSignBit to pbc_encode32_ex; otherwise its two
    /// bytes are copied in native order.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public unsafe bool WriteInt16(short val, bool bSignBit) {
		bool bRet = false;
        int writeLen = 0;

        if (null != PBBase.CPBBase.g_pIPBLogger && m_bEnableTraceBin) {
			PBBase.CPBBase.g_pIPBLogger.WriteLog(PBLogType.LOGTYPE_BYTEBUF, "WriteInt16", string.Format("WriteInt16Pos:{0}, Val:{1} bSignBit:{2}",
				GetWritePos() - GetWriteFrom(), val, bSignBit));
		}
		if (true == ReAllocBuf(iWritePos + 16)) {
			if(true == m_bPBC) {
				writeLen = PBBase.CPBBase.pbc_encode32_ex(val, GetBuffer(), iBufSize, GetWritePos(), bSignBit);
                // A non-positive length from the encoder leaves the cursor unchanged and makes the
                // call return false.
                if(writeLen > 0) {
                    iWritePos += writeLen;
                }
				bRet = writeLen > 0;
			} else {
				byte[] byBuffer = GetBuffer();
				byte* pby = (byte*)&val;
				for (int i = 0; i < 2; i++) {
					byBuffer[iWritePos++] = pby[i];
				}
				bRet = true;
			}
		}

		return bRet;
	}
    /// <summary>
    /// Same flow as WriteInt16 with bSignBit fixed to false. The ushort widens to a non-negative
    /// int, so 65535 stays 65535.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public unsafe bool WriteUInt16(ushort val) {
        bool bRet = false;
        int writeLen = 0;

        if (null != PBBase.CPBBase.g_pIPBLogger && m_bEnableTraceBin) {
            PBBase.CPBBase.g_pIPBLogger.WriteLog(PBLogType.LOGTYPE_BYTEBUF, "WriteUInt16", string.Format("WritePos:{0}, Val:{1}", GetWritePos() - GetWriteFrom(), val));
        }
        if (true == ReAllocBuf(iWritePos + 16)) {
            if (true == m_bPBC) {
                writeLen = PBBase.CPBBase.pbc_encode32_ex(val, GetBuffer(), iBufSize, GetWritePos(), false);
                if (writeLen > 0) {
                    iWritePos += writeLen;
                }
                bRet = writeLen > 0;
            } else {
                byte[] byBuffer = GetBuffer();
                byte* pby = (byte*)&val;
                for (int i = 0; i < 2; i++) {
                    byBuffer[iWritePos++] = pby[i];
                }
                bRet = true;
            }
        }
        return bRet;
    }

    /// <summary>
    /// Same flow as WriteInt16, except that the raw path copies all four bytes of the int.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public unsafe bool WriteInt32(int val, bool bSignBit) {
        bool bRet = false;
        int writeLen = 0;

        if (null != PBBase.CPBBase.g_pIPBLogger && m_bEnableTraceBin) {
            PBBase.CPBBase.g_pIPBLogger.WriteLog(PBLogType.LOGTYPE_BYTEBUF, "WriteInt32", string.Format("WriteInt16Pos:{0}, Val:{1} bSignBit:{2}",
                GetWritePos() - GetWriteFrom(), val, bSignBit));
        }
        if (true == ReAllocBuf(iWritePos + 16)) {
            if (true == m_bPBC) {
                writeLen = PBBase.CPBBase.pbc_encode32_ex(val, GetBuffer(), iBufSize, GetWritePos(), bSignBit);
                if (writeLen > 0) {
                    iWritePos += writeLen;
                }
                bRet = writeLen > 0;
            } else {
                byte[] byBuffer = GetBuffer();
                byte* pby = (byte*)&val;
                for (int i = 0; i < 4; i++) {
                    byBuffer[iWritePos++] = pby[i];
                }
                bRet = true;
            }
        }

        return bRet;
    }

    /// <summary>
    /// Uses bSignBit false. Callers that need the flag set call WriteInt16 directly.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool WriteShort(short val) {
        return WriteInt16(val, false);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool WriteUShort(ushort val) {
        return WriteUInt16(val);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool WriteUInt(uint val) {
        return WriteUInt32(val);
    }

    /// <summary>
    /// Uses bSignBit false, like WriteShort.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool WriteInt(int val) {
        return WriteInt32(val, false);
    }

	/// <summary>
	/// Writes the U int32.
	/// </summary>
	/// <returns><c>true</c>, if U int32 was written, <c>false</c> otherwise.</returns>
	/// <param name="val">Value.</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public unsafe bool WriteUInt32(uint val) { 
        // Same flow as WriteInt32 with bSignBit fixed to false; the raw path copies the four bytes
        // unchanged.
        bool bRet = false;
        int writeLen = 0;

        if (null != PBBase.CPBBase.g_pIPBLogger && m_bEnableTraceBin) {
            PBBase.CPBBase.g_pIPBLogger.WriteLog(PBLogType.LOGTYPE_BYTEBUF, "WriteUInt32", string.Format("WritePos:{0}, Val:{1}", GetWritePos() - GetWriteFrom(), val));
        }
        if (true == ReAllocBuf(iWritePos + 16)) {
            if (true == m_bPBC) {
                // The cast to int turns values above int.MaxValue negative before encoding:
                // 4294967295 arrives as -1.
                writeLen = PBBase.CPBBase.pbc_encode32_ex((int)val, GetBuffer(), iBufSize, GetWritePos(), false);
                if (writeLen > 0) {
                    iWritePos += writeLen;
                }
                bRet = writeLen > 0;
            } else {
                byte[] byBuffer = GetBuffer();
                byte* pby = (byte*)&val;
                for (int i = 0; i < 4; i++) {
                    byBuffer[iWritePos++] = pby[i];
                }
                bRet = true;
            }
        }
        return bRet;
    }

    /// <summary>
    /// 64-bit counterpart of WriteInt32: pbc_encode64_ex in PBC mode, eight native-order bytes
    /// otherwise, both within the same 16-byte reservation.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public unsafe bool WriteInt64(long val, bool bSignBit) {
        bool bRet = false;
        int iWriteLen = 0;
        if (null != PBBase.CPBBase.g_pIPBLogger && m_bEnableTraceBin) {
            PBBase.CPBBase.g_pIPBLogger.WriteLog(PBLogType.LOGTYPE_BYTEBUF, "WriteInt64", string.Format("WriteInt16Pos:{0}, Val:{1} bSignBit:{2}",
                GetWritePos() - GetWriteFrom(), val, bSignBit));
        }
        if (true == ReAllocBuf(iWritePos + 16)) {
            if (true == m_bPBC) {
                iWriteLen = PBBase.CPBBase.pbc_encode64_ex(val, GetBuffer(), iBufSize, GetWritePos(), bSignBit);
                if (iWriteLen > 0) {
                    iWritePos += iWriteLen;
                }
                bRet = iWriteLen > 0;
            } else {
                byte[] byBuffer = null;
                byte* pby = (byte*)&val;
                byBuffer = GetBuffer();
                for (int i = 0; i < 8; i++) {
                    byBuffer[iWritePos++] = pby[i];
                }
                bRet = true;
            }
        }

        return bRet;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public unsafe bool WriteUInt64(ulong val) {
        bool bRet = false;
        int iWriteLen = 0;
        if (null != PBBase.CPBBase.g_pIPBLogger && m_bEnableTraceBin) {
            PBBase.CPBBase.g_pIPBLogger.WriteLog(PBLogType.LOGTYPE_BYTEBUF, "WriteUInt64", string.Format("WritePos:{0}, Val:{1}", GetWritePos() - GetWriteFrom(), val));
        }
        if (true == ReAllocBuf(iWritePos + 16)) {
            if (true == m_bPBC) {
                // The cast to long turns values above long.MaxValue negative: ulong.MaxValue
                // arrives as -1.
                iWriteLen = PBBase.CPBBase.pbc_encode64_ex((long)val, GetBuffer(), iBufSize, GetWritePos(), false);
                if(iWriteLen > 0) {
                    iWritePos += iWriteLen;
                }
                bRet = iWriteLen > 0;
            } else {
                byte[] byBuffer = null;
                byte* pby = (byte*)&val;
                byBuffer = GetBuffer();
                for (int i = 0; i < 8; i++) {
                    byBuffer[iWritePos++] = pby[i];
                }
                bRet = true;
            }
        }
        return bRet;
    }

    /// <summary>
    /// Copies the float's four IEEE 754 bytes in native order but reserves 16, so after Init it
    /// fails when fewer than 16 bytes remain. Every float-based writer here uses it as the raw
    /// fallback.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private unsafe bool nonpbc_WriteFloat(float val) {
        bool bRet = false;
        if (null != PBBase.CPBBase.g_pIPBLogger && m_bEnableTraceBin) {
            PBBase.CPBBase.g_pIPBLogger.WriteLog(PBLogType.LOGTYPE_BYTEBUF, "nonpbc_WriteFloat", string.Format("WriteUInt32Pos:{0}, Val:{1}", GetWritePos() - GetWriteFrom(), val));
        }
        int iEnd = iWritePos + 16;
        if (true == ReAllocBuf(iEnd)) { 
            byte[] byBuffer = GetBuffer();
            byte* pby = (byte*)&val;
            for (int i = 0; i < 4; i++) {
                byBuffer[iWritePos++] = pby[i];
            }
            bRet = true;
        } else {
            bRet = false;
        }
        return bRet;
    }

	/// <summary>
	/// Writes the float.
	/// </summary>
	/// <returns><c>true</c>, if float was written, <c>false</c> otherwise.</returns>
	/// <param name="val">Value.</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool WriteFloat(float val) {
        // In PBC mode, pbc_encode_float decides the bytes and their count; otherwise the raw
        // fallback writes the plain float.
        bool bRet = false;
        int writeLen = 0;

        if (null != PBBase.CPBBase.g_pIPBLogger && m_bEnableTraceBin) {
            PBBase.CPBBase.g_pIPBLogger.WriteLog(PBLogType.LOGTYPE_BYTEBUF, "WriteFloat", string.Format("WritePos:{0}, Val:{1}", GetWritePos() - GetWriteFrom(), val));
        }
        if (true == m_bPBC) {
            if (true == ReAllocBuf(iWritePos + 16)) {
                writeLen = PBBase.CPBBase.pbc_encode_float(val, GetBuffer(), iBufSize, GetWritePos());
                bRet = writeLen > 0;
                if(true == bRet) {
                    iWritePos += writeLen;
                }
            } else {
                bRet = false;
            }
        } else {
            bRet = nonpbc_WriteFloat(val);
        }
        return bRet;
    }

    /// <summary>
    /// In PBC mode the value is multiplied by 1000, cast to long, which truncates toward zero, and
    /// sent to pbc_encode64_ex unsigned. So 2.5f becomes 2500, and -0.0015f gives about -1.5, which
    /// truncates to -1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private bool WriteFloatAsInt(float val, int iRate) {
        bool bRet = false;
        int writeLen = 0;
		string strLogType = null;
        PBAssert.AssertTrue(iRate > 0);
        if (null != PBBase.CPBBase.g_pIPBLogger && m_bEnableTraceBin) {
            strLogType = string.Format("WriteFloat{0}", iRate);
            PBBase.CPBBase.g_pIPBLogger.WriteLog(PBLogType.LOGTYPE_BYTEBUF, strLogType, string.Format("WritePos:{0}, Val:{1}", GetWritePos() - GetWriteFrom(), val));
        }
        if (true == m_bPBC) {
            if (true == ReAllocBuf(iWritePos + 16)) {
                writeLen = PBBase.CPBBase.pbc_encode64_ex((long)(val * 1000), GetBuffer(), iBufSize, GetWritePos(), false);
                if (writeLen > 0) {
                    iWritePos += writeLen;
                }
                // Reaching this assertion with a non-positive length means the encoder rejected
                // the value. The method still returns false in that case.
                PBAssert.AssertTrue(writeLen > 0);
                bRet = writeLen > 0;
            } else {
                bRet = false;
            }
        } else {
            bRet = nonpbc_WriteFloat(val);
        }
        return bRet;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool WriteFloat1000(float val) {
        return WriteFloatAsInt(val, 1000);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool WriteFloat100(float val) {
        return WriteFloatAsInt(val, 100);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool WriteFloat10(float val) {
        return WriteFloatAsInt(val, 10);
    }

    /// <summary>
    /// PBC mode leaves both the bytes and their count to pbc_encode_coord; the raw fallback writes
    /// the plain float.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool WriteCoord(float val) {
        bool bRet = false;
        int writeLen = 0;

        if (null != PBBase.CPBBase.g_pIPBLogger && m_bEnableTraceBin) {
            PBBase.CPBBase.g_pIPBLogger.WriteLog(PBLogType.LOGTYPE_BYTEBUF, "WriteCoord", string.Format("WritePos:{0}, Val:{1}", GetWritePos() - GetWriteFrom(), val));
        }
        if (true == m_bPBC) {
            if (true == ReAllocBuf(iWritePos + 16)) { 
                writeLen = PBBase.CPBBase.pbc_encode_coord(val, GetBuffer(), iBufSize, GetWritePos());
                bRet = writeLen > 0;
                if(true == bRet) {
                    iWritePos += writeLen;
                }
			} else {
                bRet = false;
            }
        } else {
            bRet = nonpbc_WriteFloat(val);
        }
        return bRet;
    }
    /// <summary>
    /// Passes iLastX and iLastY by reference, so pbc_encode_path can update them and each call can
    /// depend on values left by earlier calls on this instance. Init does not reset them, and the
    /// raw fallback ignores both the index and this state.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool WritePath(float val, int iArrayIdx) {
        bool bRet = false;
        int writeLen = 0;

        if (null != PBBase.CPBBase.g_pIPBLogger && m_bEnableTraceBin) {
            PBBase.CPBBase.g_pIPBLogger.WriteLog(PBLogType.LOGTYPE_BYTEBUF, "WritePath", string.Format("WritePos:{0}, Val:{1} iArrayIdx:{2} iLastX:{3} iLastY:{4}", GetWritePos() - GetWriteFrom(), val, iArrayIdx, iLastX, iLastY));
        }
        if (true == m_bPBC) {
            if (true == ReAllocBuf(iWritePos + 16)) {
                writeLen = PBBase.CPBBase.pbc_encode_path(val, iArrayIdx, GetBuffer(), iBufSize, GetWritePos(), ref iLastX, ref iLastY);
                bRet = writeLen > 0;
                if (true == bRet) {
                    iWritePos += writeLen;
                }
			} else {
                bRet = false;
            }
        } else {
            bRet = nonpbc_WriteFloat(val);
        }
        return bRet;
    }

    /// <summary>
    /// Writes the element count through WriteUInt32, then each element with a 1-based index, so
    /// three values use indexes 1, 2 and 3. Stops at the first failure and returns false without
    /// undoing the count or the elements already written. An empty array writes only the count, and
    /// a null array throws.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool WritePath(float[] pos_arr) {
        bool bRet = false;

        if (true == WriteUInt32((uint)pos_arr.Length)) {
            bRet = true;
            for (int i = 0; i < pos_arr.Length; i++) {
                if (false == WritePath(pos_arr[i], i + 1)) {
                    bRet = false;
                    break;
                }
            }
        }
        return bRet;
    }
	/// <summary>
	/// Gets the write from.
	/// </summary>
	/// <returns>The write from.</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public int GetWriteFrom() {
		// Start offset given to Init; 0 while the writer uses its own array.
		return iWritePosFrom;
	}

	/// <summary>
	/// Writes the obj.
	/// </summary>
	/// <returns><c>true</c>, if obj was written, <c>false</c> otherwise.</returns>
	/// <param name="obj">Object.</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public bool WriteObj(object obj) {
		// Uses bSignBit false.
		return WriteObj(obj, false);
	}

	/// <summary>
	/// Writes the obj.
	/// </summary>
	/// <returns><c>true</c>, if obj was written, <c>false</c> otherwise.</returns>
	/// <param name="obj">Object.</param>
	/// <param name="bSignBit">If set to <c>true</c> b sign bit.</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public bool WriteObj(object obj, bool bSignBit) {
		// Dispatches on the exact runtime type, so enums and unlisted types such as double reach
		// the assertion branch, and the method returns false if execution continues. bSignBit
		// reaches only the signed 16, 32 and 64-bit writers.
		bool retWrite = false;
        PBAssert.AssertTrue(null != obj);
        // A null obj throws NullReferenceException here if the assertion above lets execution
        // continue.
        Type objType = obj.GetType();
        if(typeof(bool)== objType) {
            retWrite = WriteBool((bool)obj);
		} else if (typeof(byte) == objType) {
            retWrite = WriteByte((Byte)obj);
		} else if (typeof(sbyte) == objType) {
            retWrite = WriteSByte((sbyte)obj);
		} else if (typeof(short) == objType) {
            retWrite = WriteInt16((short)obj, bSignBit);
		} else if (typeof(ushort) == objType) {
            retWrite = WriteUShort((ushort)obj);
		} else if (typeof(int) == objType) {
            retWrite = WriteInt32((Int32)obj, bSignBit);
		} else if (typeof(uint) == objType) {
            retWrite = WriteUInt((uint)obj);
		} else if (typeof(long) == objType) {
            retWrite = WriteInt64((long)obj, bSignBit);
		} else if (typeof(ulong) == objType) {
            retWrite = WriteUInt64((ulong)obj);
		} else if (typeof(float) == objType) {
            retWrite = WriteFloat((float)obj);
		} else if (typeof(string) == objType) {
            retWrite = WriteString((string)obj);
		} else {
			PBAssert.AssertTrue(false); // 不支持的类型，报错，忽略即可
		}
        return retWrite;
    }

    /// <summary>
    /// Tracing also needs PBBase.CPBBase.g_pIPBLogger to be set. Each writer checks both before
    /// formatting its message, so no strings are built when either is off.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void enableTraceBin(bool bEnableTraceBin) {
        m_bEnableTraceBin = bEnableTraceBin;
    }

    private bool m_bEnableTraceBin = false;

    /// <summary>
    /// Path state that WritePath passes to pbc_encode_path by reference, carried from one call to
    /// the next.
    /// </summary>
    private int iLastX = 0;
    private int iLastY = 0;
    /// <summary>
    /// Owned array, used only while pbBufUser is null. ReAllocBuf swaps in a larger copy when it
    /// grows.
    /// </summary>
    private byte[] bufferAlloc = null;

    /// <summary>
    /// Caller array set by Init. Once set, it takes precedence and is never resized.
    /// </summary>
    private byte[] pbBufUser = null;
    /// <summary>
    /// Capacity of whichever array is active. Every check compares absolute positions against it.
    /// </summary>
    private int iBufSize = 0;
    /// <summary>
    /// Absolute index where the next appended byte goes.
    /// </summary>
    private int iWritePos = 0;
    private int iWritePosFrom = 0;
    private IBinWriter bw_this = null;
	/// <summary>
	/// When true, the compact encoders are used; when false, raw byte copies.
	/// </summary>
	private bool m_bPBC = false;
}
