using System;

public interface IBinReader
{
    byte GetByte(int iPos);
    int GetReadPos();
    int GetReadFrom();
    int GetDataLeft();
    bool SkipBytes(int iCount);
    bool ReadBool(ref bool bVal);
    bool ReadString(ref string strTxt);
    bool ReadBlob(ref byte[] bytes);
    bool ReadByte(ref byte val);
    bool ReadSByte(ref sbyte val);
    bool ReadInt16(ref Int16 val, bool bSignBit);
    bool ReadUInt16(ref UInt16 val);
    bool ReadInt32(ref Int32 val, bool bSignBit);
    bool ReadUInt32(ref UInt32 val);
    bool ReadInt64(ref Int64 val, bool bSignBit);
    bool ReadUInt64(ref UInt64 val);
    bool ReadFloat(ref float val);
    bool ReadFloat1000(ref float val);
    bool ReadFloat100(ref float val);
    bool ReadFloat10(ref float val);
    bool ReadCoord(ref float val);
    bool ReadPath(ref float val, int iIdx);
    bool nonPBCReadUShort(ref ushort val);
    void SetPBC(bool bPBC);
    bool IsPBC();

    void enableTraceBin(bool bEnableTraceBin);
}
