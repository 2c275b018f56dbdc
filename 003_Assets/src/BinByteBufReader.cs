using System;

public class BinByteBufReader : IBinReader {

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SetPBC(bool bPBC) {
        m_bPBC = bPBC;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool IsPBC() {
        return m_bPBC;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void enableTraceBin(bool bEnableTraceBin) {
        m_bEnableTraceBin = bEnableTraceBin;
    }

    /// <summary>
    /// 从 iReadPosFromRaw 读到 iDataEnd (不含)
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Init(byte[] byBuf, int iDataEnd, int iReadPosFromRaw) {
        buffer = byBuf;
        iDataLen = iDataEnd;
        iReadPos = iReadPosFromRaw;
        iReadPosFrom = iReadPosFromRaw;
        iLastX = 0;
        iLastY = 0;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public byte[] GetBuffer() {
        return buffer;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public int GetReadPos() {
        return iReadPos;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public int GetReadFrom() {
        return iReadPosFrom;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public int GetDataLeft() {
        return iDataLen - iReadPos;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public byte GetByte(int iPos) {
        PBAssert.AssertTrue(iPos >= 0);
        PBAssert.AssertTrue(iPos < iDataLen);
        return buffer[iPos];
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool SkipBytes(int iCount) {
        if (iCount < 0 || iCount > GetDataLeft()) {
            return false;
        }
        iReadPos += iCount;
        return true;
    }

    private void Trace(string strTag, object val) {
        if (null != PBBase.CPBBase.g_pIPBLogger && m_bEnableTraceBin) {
            PBBase.CPBBase.g_pIPBLogger.WriteLog(PBLogType.LOGTYPE_BYTEBUF, strTag, string.Format("ReadPos:{0}, Val:{1}", GetReadPos() - GetReadFrom(), val));
        }
    }

    // 非压缩模式：按小端字节序读 iLen 个字节
    private bool nonpbc_ReadRaw(int iLen, ref ulong val) {
        if (GetDataLeft() < iLen) {
            return false;
        }
        ulong tmp = 0;
        for (int i = 0; i < iLen; i++) {
            tmp |= (ulong)buffer[iReadPos + i] << (8 * i);
        }
        iReadPos += iLen;
        val = tmp;
        return true;
    }

    private bool pbc_ReadVarint(ref long val, bool bSignBit) {
        long tmp = 0;
        int readLen = PBBase.CPBBase.pbc_decode_int64(buffer, iDataLen, iReadPos, ref tmp, bSignBit);
        if (readLen <= 0) {
            return false;
        }
        iReadPos += readLen;
        val = tmp;
        return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool ReadByte(ref byte val) {
        if (GetDataLeft() < 1) {
            return false;
        }
        val = buffer[iReadPos++];
        Trace("ReadByte", val);
        return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool ReadSByte(ref sbyte val) {
        byte by = 0;
        if (!ReadByte(ref by)) {
            return false;
        }
        val = (sbyte)by;
        return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool ReadBool(ref bool val) {
        byte by = 0;
        if (!ReadByte(ref by)) {
            return false;
        }
        val = by != 0;
        return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool ReadString(ref string val) {
        string tmp = "";
        int readLen = PBBase.CPBBase.pbc_decode_string(buffer, iDataLen, iReadPos, ref tmp);
        if (readLen <= 0) {
            return false;
        }
        iReadPos += readLen;
        val = tmp;
        Trace("ReadString", val);
        return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool ReadBlob(ref byte[] val) {
        byte[] tmp = null;
        int readLen = PBBase.CPBBase.pbc_decode_blob(buffer, iDataLen, iReadPos, ref tmp);
        if (readLen <= 0) {
            return false;
        }
        iReadPos += readLen;
        val = tmp ?? new byte[0];
        Trace("ReadBlob", val.Length);
        return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool ReadInt16(ref short val, bool bSignBit) {
        long l = 0;
        ulong u = 0;
        bool bRet = m_bPBC ? pbc_ReadVarint(ref l, bSignBit) : nonpbc_ReadRaw(2, ref u);
        if (bRet) {
            val = m_bPBC ? (short)l : (short)u;
            Trace("ReadInt16", val);
        }
        return bRet;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool ReadUInt16(ref ushort val) {
        long l = 0;
        ulong u = 0;
        bool bRet = m_bPBC ? pbc_ReadVarint(ref l, false) : nonpbc_ReadRaw(2, ref u);
        if (bRet) {
            val = m_bPBC ? (ushort)l : (ushort)u;
            Trace("ReadUInt16", val);
        }
        return bRet;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool ReadInt32(ref int val, bool bSignBit) {
        long l = 0;
        ulong u = 0;
        bool bRet = m_bPBC ? pbc_ReadVarint(ref l, bSignBit) : nonpbc_ReadRaw(4, ref u);
        if (bRet) {
            val = m_bPBC ? (int)l : (int)u;
            Trace("ReadInt32", val);
        }
        return bRet;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool ReadUInt32(ref uint val) {
        long l = 0;
        ulong u = 0;
        bool bRet = m_bPBC ? pbc_ReadVarint(ref l, false) : nonpbc_ReadRaw(4, ref u);
        if (bRet) {
            val = m_bPBC ? (uint)l : (uint)u;
            Trace("ReadUInt32", val);
        }
        return bRet;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool ReadInt64(ref long val, bool bSignBit) {
        long l = 0;
        ulong u = 0;
        bool bRet = m_bPBC ? pbc_ReadVarint(ref l, bSignBit) : nonpbc_ReadRaw(8, ref u);
        if (bRet) {
            val = m_bPBC ? l : (long)u;
            Trace("ReadInt64", val);
        }
        return bRet;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool ReadUInt64(ref ulong val) {
        long l = 0;
        ulong u = 0;
        bool bRet = m_bPBC ? pbc_ReadVarint(ref l, false) : nonpbc_ReadRaw(8, ref u);
        if (bRet) {
            val = m_bPBC ? (ulong)l : u;
            Trace("ReadUInt64", val);
        }
        return bRet;
    }

    private unsafe bool nonpbc_ReadFloat(ref float val) {
        ulong u = 0;
        if (!nonpbc_ReadRaw(4, ref u)) {
            return false;
        }
        uint tmp = (uint)u;
        val = *(float*)&tmp;
        return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool ReadFloat(ref float val) {
        if (!m_bPBC) {
            return nonpbc_ReadFloat(ref val);
        }
        float tmp = 0;
        int readLen = PBBase.CPBBase.pbc_decode_float(buffer, iDataLen, iReadPos, ref tmp);
        if (readLen <= 0) {
            return false;
        }
        iReadPos += readLen;
        val = tmp;
        Trace("ReadFloat", val);
        return true;
    }

    // 与 BinByteBufWriter.WriteFloatAsInt 对应：写入的是 val * 1000 的整数
    private bool ReadFloatAsInt(ref float val, int iRate) {
        PBAssert.AssertTrue(iRate > 0);
        if (!m_bPBC) {
            return nonpbc_ReadFloat(ref val);
        }
        long l = 0;
        if (!pbc_ReadVarint(ref l, false)) {
            return false;
        }
        val = l / 1000f;
        Trace("ReadFloat" + iRate, val);
        return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool ReadFloat1000(ref float val) {
        return ReadFloatAsInt(ref val, 1000);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool ReadFloat100(ref float val) {
        return ReadFloatAsInt(ref val, 100);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool ReadFloat10(ref float val) {
        return ReadFloatAsInt(ref val, 10);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool ReadCoord(ref float val) {
        if (!m_bPBC) {
            return nonpbc_ReadFloat(ref val);
        }
        float tmp = 0;
        int readLen = PBBase.CPBBase.pbc_decode_coord(buffer, iDataLen, iReadPos, ref tmp);
        if (readLen <= 0) {
            return false;
        }
        iReadPos += readLen;
        val = tmp;
        Trace("ReadCoord", val);
        return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool ReadPath(ref float val, int iArrayIdx) {
        if (!m_bPBC) {
            return nonpbc_ReadFloat(ref val);
        }
        float tmp = 0;
        int readLen = PBBase.CPBBase.pbc_decode_path(buffer, iDataLen, iReadPos, iArrayIdx, ref tmp, ref iLastX, ref iLastY);
        if (readLen <= 0) {
            return false;
        }
        iReadPos += readLen;
        val = tmp;
        Trace("ReadPath", val);
        return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool nonPBCReadUShort(ref ushort val) {
        ulong u = 0;
        if (!nonpbc_ReadRaw(2, ref u)) {
            return false;
        }
        val = (ushort)u;
        Trace("ReadUShort", val);
        return true;
    }

    // 以下为直接取值的读法 (二进制协议包用)，读失败抛异常
    private static void Check(bool bOK, string strWhat) {
        if (!bOK) {
            throw new Exception("BinByteBufReader." + strWhat + " out of data");
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public byte ReadByte() {
        byte val = 0;
        Check(ReadByte(ref val), "ReadByte");
        return val;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public string ReadString() {
        string val = "";
        Check(ReadString(ref val), "ReadString");
        return val;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public short ReadInt16() {
        short val = 0;
        Check(ReadInt16(ref val, false), "ReadInt16");
        return val;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ushort ReadUInt16() {
        ushort val = 0;
        Check(ReadUInt16(ref val), "ReadUInt16");
        return val;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public int ReadInt32() {
        int val = 0;
        Check(ReadInt32(ref val, false), "ReadInt32");
        return val;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public uint ReadUInt32() {
        uint val = 0;
        Check(ReadUInt32(ref val), "ReadUInt32");
        return val;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public long ReadInt64() {
        long val = 0;
        Check(ReadInt64(ref val, false), "ReadInt64");
        return val;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ulong ReadUInt64() {
        ulong val = 0;
        Check(ReadUInt64(ref val), "ReadUInt64");
        return val;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public float ReadCoord() {
        float val = 0;
        Check(ReadCoord(ref val), "ReadCoord");
        return val;
    }

    private bool m_bEnableTraceBin = false;

    private int iLastX = 0;
    private int iLastY = 0;
    private byte[] buffer = null;
    private int iDataLen = 0;
    private int iReadPos = 0;
    private int iReadPosFrom = 0;
    private bool m_bPBC = false;
}
