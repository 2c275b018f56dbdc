/*
 * Declares the contract for a binary writer. It offers raw byte access by position, typed value
 * writes that each return a bool, scaled float and coordinate writes, and a mode switch set
 * through SetPBC.
 */
using System;

public interface IBinWriter
{
    byte  GetByte(int iPos);
    bool SetByte(int iPos, byte by);
    bool WriteBytes(byte[] bytes, int iLen, int iOffsetBegin);
    int GetWritePos();
    bool WriteBool(bool bVal);
    bool WriteString(string strTxt);
    bool WriteBlob(byte[] bytes);
    bool WriteByte(byte val);
    bool WriteSByte(sbyte val);
    /// <summary>
    /// The signed integer writes take a bSignBit flag, and the interface leaves its meaning to
    /// implementations.
    /// </summary>
    bool WriteInt16(Int16 val, bool bSignBit);
    bool WriteUInt16(UInt16 val);
    bool WriteInt32(Int32 val, bool bSignBit);
    bool WriteUInt32(UInt32 val);
    bool WriteInt64(Int64 val, bool bSignBit);
    bool WriteUInt64(UInt64 val);
    bool WriteFloat(float val);
    bool WriteFloat1000(float val);
    bool WriteFloat100(float val);
    bool WriteFloat10(float val);
    bool WriteCoord(float val);
    bool WritePath(float val, int iIdx);
    bool WriteUInt(UInt32 val);
    bool nonPBCWriteUShort(ushort val);
    bool nonPBCSetShort(int iPos, Int16 val);
    /// <summary>
    /// WriteObj has two overloads: one takes the same bSignBit flag as the signed writes, the other
    /// omits it.
    /// </summary>
    bool WriteObj(object obj, bool bSignBit);
    bool WriteObj(object obj);
    int GetBufLeft();
    void SetPBC(bool bPBC);
    int GetWriteFrom();

    void enableTraceBin(bool bEnableTraceBin);
}
