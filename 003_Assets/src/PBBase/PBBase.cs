/*
 * Encodes and decodes protobuf-style varints, length-prefixed blobs and strings, floats and scaled
 * coordinates into caller-supplied byte arrays, and keeps static opcode-to-message-info
 * registries. Encoders take a buffer, its size and a write position and return the bytes written,
 * or a negative value when space runs out. Decoders take a data length and read position and
 * return the bytes consumed, or a negative value on short input. Signed values follow a sign-bit
 * scheme chosen by a private static field, which both peers must share. Path coordinates are
 * delta-coded against x/y state passed by ref, so calls must go in array-index order starting at
 * 1.
 */
using System;
using System.Collections.Generic;

// PBByte <-------> Value

namespace PBBase
{
	public class CPBBase
	{
		/// <summary>
		/// Shared UTF-8 decoder used by pbc_decode_string to turn payload bytes into a string.
		/// </summary>
		private static readonly System.Text.UTF8Encoding decoding = new System.Text.UTF8Encoding();

		/// <summary>
		/// Formats iCount bytes starting at iFromIndex as two-digit lowercase hex separated by
		/// single spaces, e.g. {0x0a, 0xff} gives "0a ff"; a zero or negative count yields an empty
		/// string.
		/// </summary>
		public static void Bin2Txt(byte[] buf, int iFromIndex, int iCount, ref string strTxt)
		{
			if (iCount <= 0)
			{
				strTxt = "";
				return;
			}

			strTxt = String.Format("{0:x2}", (int)buf[iFromIndex]);
			for (int i = 1; i < iCount; ++i)
				strTxt += String.Format(" {0:x2}", (int)buf[iFromIndex + i]);
		}

		/// <summary>
		/// Registries keyed by opcode, filled by RegisterPBMsg; GetPBMsgInfo looks only in the
		/// combined map.
		/// </summary>
		public static Dictionary<int, CPBMessageInfo> MapID2PBMsgInfo_S2C = new Dictionary<int, CPBMessageInfo>();
		public static Dictionary<int, CPBMessageInfo> MapID2PBMsgInfo_C2S = new Dictionary<int, CPBMessageInfo>();
		public static Dictionary<int, CPBMessageInfo> MapID2PBMsgInfo_All = new Dictionary<int, CPBMessageInfo>();

		public static bool PBDBG_ENABLE_TRACE_ENC_DEC_FIELD = true;

		/// <summary>
		/// 16 MiB cap on a length-prefixed payload, checked by pbc_encode_blob and
		/// pbc_decode_string.
		/// </summary>
		public static int PB_MAX_STRING_LEN = 1024 * 1024 * 16;

		// 坐标的比例（精度）
		private static int PB_COORD_RATE = 10;
		/// <summary>
		/// When true, coordinates are multiplied by PB_COORD_RATE (10) and sent as varints, e.g.
		/// 12.37 becomes 123 and decodes to 12.3, and path arrays are delta-coded; when false they
		/// travel as floats.
		/// </summary>
		private static bool PB_ENABLE_COORD_PATH_TRANSFER_OPT = true;

		/// <summary>
		/// When true, floats go out as the varint of value*100000 truncated to uint, e.g. 1.5
		/// becomes 150000, and the decoder divides by 100000.
		/// </summary>
		public static bool PB_FLOAT_TRANS_AS_INT = false;

		// ------------------------------------------------------------------
		// 针对路径进行优化的支持：  改变最高字节的定义 (原始标准规定最高位1表示编码还没有结束)
		// 改变标准，但确实可以优化：负数时，也可以不用额外的编码
		// 除非特殊需要，一般情况下如果要救编解码有效性，两端都应该设置完全一致
		// ------------------------------------------------------------------
		private enum ePB_SIGN_BIT_TRANSFER_METHOD              // pbc_decode_int64 解码时需要
		{
			/// <summary>
			/// First byte holds the low 6 bits of the magnitude, with 0x40 as the sign and 0x80 as
			/// the continue bit; later bytes carry 7 bits each. Example: -5 is the single byte
			/// 0x45.
			/// </summary>
			PB_NEGATIVE_BIT_TRANSFER_FIRST_BYTE = 0 ,    // 首字节的 0x40 位表示负数
			/// <summary>
			/// The magnitude is shifted left once and the sign stored in bit 0, then written as a
			/// plain varint: 5 becomes 10 (0x0a) and -5 becomes 11 (0x0b).
			/// </summary>
			PB_NEGATIVE_BIT_TRANSFER_0_BIT = 1 ,            // (缺省值) 负数最低比特位上携带符号位信息
		}

		/// <summary>
		/// Read by both pbc_encode_i64_with_sign_bit and pbc_decode_int64, so the two ends must use
		/// the same value.
		/// </summary>
		private static ePB_SIGN_BIT_TRANSFER_METHOD PB_SIGN_BIT_TRANSFER_METHOD = ePB_SIGN_BIT_TRANSFER_METHOD.PB_NEGATIVE_BIT_TRANSFER_0_BIT;

		public static bool PB_SIGN_BIT_ALWARYS_TRANSFER_SOLE = false;

		public static bool PBDBG_ENABLE_TRACE_BIN_PKG = true;

		public static IPBLogger g_pIPBLogger = null;

		public CPBBase() { }

		/// <summary>
		/// Writes a non-negative magnitude plus a separate sign flag using the selected scheme;
		/// returns the bytes written, or -1 as soon as the next byte would pass iBufSize.
		/// </summary>
		public static int pbc_encode_i64_with_sign_bit(long number, bool bNeg, byte[] buffer, int iBufSize, int iWritePos)
		{
			int size = 0;
			int free;
			byte b;

			switch (PB_SIGN_BIT_TRANSFER_METHOD)
			{
				case ePB_SIGN_BIT_TRANSFER_METHOD.PB_NEGATIVE_BIT_TRANSFER_FIRST_BYTE:
					{
						free = iBufSize - iWritePos;

						// 首字节：低6位存数值，0x40 为符号位，0x80 为连续位
						b = (byte)(number & 0x3f);
						// The continue bit is set when more than 6 bits remain. Example: positive
						// 100 gives first byte 0x24|0x80 = 0xa4, then 100>>6 = 1 gives 0x01, two
						// bytes in all.
						if (number >= 64)
							b |= 0x80;
						if (bNeg)
							b |= 0x40;

						if (free <= size)
							return -1;
						buffer[iWritePos + size] = b;
						size++;

						number >>= 6;
						while (number > 0)
						{
							b = (byte)(number & 0x7f);
							if (number >= 128)
								b |= 0x80;

							if (free <= size)
								return -1;
							buffer[iWritePos + size] = b;
							size++;

							number >>= 7;
						}
						return size;
					}

				case ePB_SIGN_BIT_TRANSFER_METHOD.PB_NEGATIVE_BIT_TRANSFER_0_BIT:
					{
						PBAssert.AssertTrue(number >= 0);

						// Example: 100 becomes 200, written as 0xc8 (low 7 bits plus the continue
						// bit) then 0x01.
						number <<= 1;
						if (bNeg)
							number |= 1;

						free = iBufSize - iWritePos;
						while (number >= 128)
						{
							if (free <= size)
								return -1;

							// add a continue bit
							buffer[iWritePos + size] = (byte)(number | 0x80);

							number >>= 7;
							size++;
						}

						if (free <= size)
							return -1;
						buffer[iWritePos + size] = (byte)number;
						return size + 1;
					}

				default:
					PBAssert.AssertTrue(false);
					return -1;
			}
		}

		/// <summary>
		/// Without the sign flag, a negative int is reinterpreted as uint and takes 5 bytes; with
		/// it, the value is split into magnitude and sign for pbc_encode_i64_with_sign_bit.
		/// </summary>
		public static int pbc_encode32_ex(int number, byte[] buffer, int iBufSize, int iWritePos, bool bSingBitNeeded)
		{
			int size = 0;
			if (!bSingBitNeeded)
			{
				size = pbc_encode32((uint)number, buffer, iBufSize, iWritePos);
			}
			else if (number >= 0)
			{
				size = pbc_encode_i64_with_sign_bit(number, false, buffer, iBufSize, iWritePos);
			}
			else
			{
				size = pbc_encode_i64_with_sign_bit(-number, true, buffer, iBufSize, iWritePos);
			}
			return size;
		}

		/// <summary>
		/// Unrolled varint of at most 5 bytes. The low 7 bits are written first, each with 0x80
		/// when more follow; e.g. 300 becomes 0xac 0x02. Running out of room returns -1, -2 or -3,
		/// so callers should treat any value of zero or less as failure.
		/// </summary>
		public static int pbc_encode32(uint number, byte[] buffer, int iBufSize, int iWritePos)
		{
			int free = iBufSize - iWritePos;
			if (free < 1)
				return -1;

			if (number < 0x80)
			{
				buffer[iWritePos] = (byte)number;
				return 1;
			}

			if (free < 2)
				return -2;
			buffer[iWritePos] = (byte)(number | 0x80);

			if (number < 0x4000)
			{
				buffer[iWritePos + 1] = (byte)(number >> 7);
				return 2;
			}

			if (free < 3)
				return -3;
			buffer[iWritePos + 1] = (byte)((number >> 7) | 0x80);

			if (number < 0x200000)
			{
				buffer[iWritePos + 2] = (byte)(number >> 14);
				return 3;
			}

			if (free < 4)
				return -1;
			buffer[iWritePos + 2] = (byte)((number >> 14) | 0x80);

			if (number < 0x10000000)
			{
				buffer[iWritePos + 3] = (byte)(number >> 21);
				return 4;
			}

			if (free < 5)
				return -1;
			buffer[iWritePos + 3] = (byte)((number >> 21) | 0x80);
			buffer[iWritePos + 4] = (byte)(number >> 28);
			return 5;
		}

		/// <summary>
		/// 64-bit counterpart of pbc_encode32_ex, with the same choice between a plain varint and
		/// magnitude-plus-sign.
		/// </summary>
		public static int pbc_encode64_ex(long number, byte[] buffer, int iBufSize, int iWritePos, bool bSingBitNeeded)
		{
			int size = 0;
			if (!bSingBitNeeded)
			{
				size = pbc_encode64((ulong)number, buffer, iBufSize, iWritePos);
			}
			else if (number >= 0)
			{
				size = pbc_encode_i64_with_sign_bit(number, false, buffer, iBufSize, iWritePos);
			}
			else
			{
				size = pbc_encode_i64_with_sign_bit(-number, true, buffer, iBufSize, iWritePos);
			}
			return size;
		}

		/// <summary>
		/// Values that fit in 32 bits go through the unrolled pbc_encode32; larger ones use the
		/// loop, up to 10 bytes for a full ulong such as a negative long cast to unsigned.
		/// </summary>
		public static int pbc_encode64(ulong number, byte[] buffer, int iBufSize, int iWritePos)
		{
			int size = 0, ret;

			// handle as 32bit if hi part is empty
			if ((number & 0xFFFFFFFF) == number)
			{
				ret = pbc_encode32((uint)number, buffer, iBufSize, iWritePos);
				return ret;
			}

			int free = iBufSize - iWritePos;
			while (number >= 0x80)
			{
				if (free <= size)
					return -1;

				// add a continue bit
				buffer[iWritePos + size] = (byte)(number | 0x80);

				number >>= 7;
				size++;
			}

			if (free <= size)
				return -1;
			buffer[iWritePos + size] = (byte)number;
			return size + 1;
		}

		/// <summary>
		/// Decodes an unsigned varint into two 32-bit halves. The first four bytes fill bits 0-27
		/// of low; later bytes gather in nlow from bit 28 upward. Returns bytes consumed, -1/-2/-3
		/// on short data, or 10 with both halves zero when ten bytes all carry the continue bit.
		/// </summary>
		public static int pbc_decode_internal(byte[] buffer, int iDataLen, int iReadPos, ref int iLow, ref int iHi)
		{
			int count;
			uint low;
			ulong nlow;
			int toread = iDataLen - iReadPos;

			if (toread < 1)
				return -1;

			if ((buffer[iReadPos] & 0x80) == 0)
			{
				iLow = buffer[iReadPos];
				iHi = 0;
				return 1;
			}

			low = (uint)(buffer[iReadPos] & 0x7f);
			for (count = 1; count < 4; ++count)
			{
				if (toread <= count)
					return -2;

				low |= (uint)(buffer[iReadPos + count] & 0x7f) << (7 * count);
				if ((buffer[iReadPos + count] & 0x80) == 0)
				{
					iLow = (int)low;
					iHi = 0;
					return count + 1;
				}
			}

			nlow = 0;
			for (count = 4; count < 10; ++count)
			{
				if (toread <= count)
					return -3;

				nlow |= (ulong)(buffer[iReadPos + count] & 0x7f) << (7 * (count - 4));
				if ((buffer[iReadPos + count] & 0x80) == 0)
				{
					iHi = (int)(nlow >> 4);
					// The low 4 bits of nlow become bits 28-31 of iLow and the rest go to iHi.
					// Example: 2^32 is 80 80 80 80 10, so nlow = 0x10, iHi = 1 and iLow = 0.
					iLow = (int)low | ((int)(uint)nlow & 15) << 28;
					return count + 1;
				}
			}

			iLow = 0;
			iHi = 0;
			return 10;
		}

		public static int pbc_decode_i64_with_sign_bit(byte[] buffer, int iDataLen, int iReadPos, ref long i64Val)
		{
			// Decodes using whichever signed scheme PB_SIGN_BIT_TRANSFER_METHOD selects.
			int ret = pbc_decode_int64(buffer, iDataLen, iReadPos, ref i64Val, true);

			return ret;
		}
		public static int pbc_decode_i64_no_sign_bit(byte[] buffer, int iDataLen, int iReadPos, ref long i64Val)
		{
			// Plain unsigned varint, used for length prefixes and unsigned fields.
			int ret = pbc_decode_int64(buffer, iDataLen, iReadPos, ref i64Val, false);
			return ret;
		}
		/*
		 *   bytes 字节
		 * */
		public static int pbc_encode_blob(byte[] buffer, int iBufSize, int iWritePos, byte[] bytes)
		{
			// Writes a varint length followed by the raw bytes and returns their total, e.g. a
			// 3-byte array takes prefix 0x03 plus 3 bytes, giving 4; any failure returns -1.
			int free;
			int count;
			int op;
			int i;
			int ret = 0;

			count = bytes.Length;
			if (count > PB_MAX_STRING_LEN)
				return -1;

			op = pbc_encode32((uint)count, buffer, iBufSize, iWritePos);
			if (op <= 0)
				return -1;

			ret += op;
			ret += count;

			// The length prefix and the payload must both fit between iWritePos and iBufSize
			// before any payload byte is copied.
			free = iBufSize - iWritePos;
			if (free < ret)
				return -1;

			if (count > 0)
			{
				PBAssert.AssertTrue(count == bytes.Length);

				for (i = 0; i < bytes.Length; ++i)
					buffer[iWritePos + op + i] = bytes[i];
			}

			return ret;
		}
        /// <summary>
        /// 字符串编码，这里先只支持UTF-8字符编码
        /// </summary>
		public static int pbc_encode_string(byte[] buffer, int iBufSize, int iWritePos, byte[] bytes)
		{
			// Same wire form as a blob; the caller passes bytes it has already encoded, UTF-8 per
			// the summary.
			return pbc_encode_blob(buffer, iBufSize, iWritePos, bytes);
		}

		public static int pbc_decode_blob(byte[] buffer, int iDataLen, int iReadPos, ref byte[] val)
		{
			// Reads the varint length, then copies that many bytes into a new array. A zero length
			// leaves val null and returns only the prefix size; too few remaining bytes returns
			// -1.
			int ret = 0;
			int i;
			int decret;
			int toread;
			long i64val = 0;
			uint ucount;

			val = null;

			decret = pbc_decode_i64_no_sign_bit(buffer, iDataLen, iReadPos, ref i64val);
			if (decret <= 0)
				return -1;

			ret += decret;

			// Only the low 32 bits of the decoded length are used.
			ucount = (uint)i64val;
			if (ucount == 0)
				return ret;

			toread = iDataLen - iReadPos - ret;
			if (toread < ucount)
				return -1;

			val = new byte[ucount];
			for (i = 0; i < ucount; ++i)
			{
				val[i] = buffer[iReadPos + decret + i];
			}

			ret += (int)ucount;
			return ret;
		}

		public static int pbc_decode_string(byte[] buffer, int iDataLen, int iReadPos, ref string val)
		{
			int decret;
			long i64val = 0;
			uint ucount;
			int ret = 0;
			int toread;

			val = "";

			decret = pbc_decode_i64_no_sign_bit(buffer, iDataLen, iReadPos, ref i64val);
			if (decret <= 0)
				return -1;

			ret += decret;

			ucount = (uint)i64val;
			if (ucount == 0)
				return ret;

			if ((long)ucount > PB_MAX_STRING_LEN)
				return -1;

			toread = iDataLen - iReadPos - ret;
			if (toread < ucount)
				return -1;

			val = decoding.GetString(buffer, iReadPos + decret, (int)ucount);
			ret += (int)ucount;
			return ret;
		}

		/* 解码64bit整型 */
		public static int pbc_decode_int64(byte[] buffer, int iDataLen, int iReadPos,
		  ref long i64Val, bool bSignBitNeeded)
		{
			// Decodes one varint into i64Val and returns the bytes consumed; with bSignBitNeeded
			// the active signed scheme is applied. i64Val is zeroed first, so it is 0 on every
			// early failure.
			int toread;
			int count;
			byte cur;
			bool bIsNeg;
			int shift;
			long val;
			uint low;
			ulong nlow;

			i64Val = 0;

			if (iDataLen <= 0)
				return -1;
			if (iReadPos < 0)
				return -1;

			toread = iDataLen - iReadPos;
			if (toread < 1)
				return -1;

			if (!bSignBitNeeded)
			{
				cur = buffer[iReadPos];
				if ((cur & 0x80) == 0)
				{
					i64Val = cur;
					return 1;
				}

				low = (uint)(cur & 0x7f);
				for (count = 1; count < 4; ++count)
				{
					if (toread <= count)
						return -2;

					cur = buffer[iReadPos + count];
					low |= (uint)(cur & 0x7f) << (7 * count);
					if ((cur & 0x80) == 0)
					{
						i64Val = low;
						return count + 1;
					}
				}

				nlow = 0;
				for (count = 4; count < 10; ++count)
				{
					if (toread <= count)
						return -3;

					cur = buffer[iReadPos + count];
					nlow |= (ulong)(cur & 0x7f) << (7 * (count - 4));
					if ((cur & 0x80) == 0)
					{
						i64Val = (long)nlow;
						// The upper groups are shifted above the 28 bits gathered by the first
						// four bytes; 80 80 80 80 10 again gives 2^32.
						i64Val = i64Val << 28 | low;
						return count + 1;
					}
				}

				i64Val = 0;
				return 10;
			}

			switch (PB_SIGN_BIT_TRANSFER_METHOD)
			{
				/* 负数直接转换为正数，然后首字节的 0x40 位表示负数 */
				case ePB_SIGN_BIT_TRANSFER_METHOD.PB_NEGATIVE_BIT_TRANSFER_FIRST_BYTE:
					{
						cur = buffer[iReadPos];
						// Example: the single byte 0x45 has 0x40 set and no continue bit, so it
						// decodes to -(0x45 & 0x3f) = -5.
						bIsNeg = (cur & 0x40) != 0;

						if ((cur & 0x80) == 0)
						{
							i64Val = cur & 0x3f;
							if (bIsNeg)
								i64Val = -i64Val;
							return 1;
						}

						i64Val = cur & 0x3f;
						shift = 6;
						for (count = 1; count < 20; ++count)
						{
							if (toread <= count)
								return -3;

							cur = buffer[iReadPos + count];
							val = cur & 0x7f;
							i64Val |= val << shift;
							shift += 7;

							if ((cur & 0x80) == 0)
							{
								if (bIsNeg)
									i64Val = -i64Val;
								return count + 1;
							}
						}

						PBAssert.AssertTrue(false);
						return -1;
					}

				case ePB_SIGN_BIT_TRANSFER_METHOD.PB_NEGATIVE_BIT_TRANSFER_0_BIT:
					{
						i64Val = 0;
						shift = 0;
						for (count = 0; count < 20; ++count)
						{
							if (toread <= count)
								return -3;

							cur = buffer[iReadPos + count];
							val = cur & 0x7f;
							i64Val |= val << shift;
							shift += 7;

							if ((cur & 0x80) == 0)
							{
								// Bit 0 carries the sign: 0x0b is 11, which shifts to 5 and is
								// negated to -5.
								bIsNeg = (i64Val & 1) == 1;
								i64Val >>= 1;
								if (bIsNeg)
									i64Val = -i64Val;
								return count + 1;
							}
						}

						PBAssert.AssertTrue(false);
						return -1;
					}

				default:
					PBAssert.AssertTrue(false);
					return -1;
			}
		}

		/// <summary>
		/// Writes either the scaled varint or the float's 4 raw bytes in the running machine's
		/// memory order; raw mode needs 4 free bytes and returns -1 otherwise.
		/// </summary>
		public static unsafe int pbc_encode_float(float fVal, byte[] buffer, int iBufSize, int iWritePos)
		{
			int ret = -1;

			if (PB_FLOAT_TRANS_AS_INT)
			{
				ret = pbc_encode32((uint)(fVal * 100000), buffer, iBufSize, iWritePos);
			}
			else
			{
				int i;
				int free = iBufSize - iWritePos;
				if (free < 4)
					return -1;

				byte* val = (byte*)&fVal;
				for (i = 0; i < 4; ++i)
					buffer[iWritePos + i] = *(val + i);

				ret = 4;
			}
			return ret;
		}

        /// <summary>
        /// float解码，4个字节转换
        /// </summary>
		public static unsafe int pbc_decode_float(byte[] buffer, int iDataLen, int iReadPos, ref float val)
		{
			// Mirror of pbc_encode_float: reads an unsigned varint and divides by 100000, or
			// copies 4 bytes back into a float.
			int ret = -1;
			val = 0.0F;
			if (PB_FLOAT_TRANS_AS_INT)
			{
				long i64val = 0;
				int decret = pbc_decode_int64(buffer, iDataLen, iReadPos, ref i64val, false);
				if (decret <= 0)
					return -1;

				val = i64val;
				val /= 100000;
				ret = decret;
			}
			else
			{
				int i;
				int toread = iDataLen - iReadPos;
				if (toread < 4)
					return -1;

				float fTemp = 0.0F;
				byte* pval = (byte*)&fTemp;
				for (i = 0; i < 4; ++i)
					*(pval + i) = buffer[iReadPos + i];

				val = fTemp;
				ret = 4;
			}
			return ret;
		}

		/* 坐标编解码*/
		public static int pbc_encode_coord(float fCoord, byte[] buffer, int iBufSize, int iWritePos)
		{
			// Scales by PB_COORD_RATE and truncates to uint, e.g. 12.37 becomes 123.7 and then
			// 123; the decoder turns this into 12.3.
			int ret;
			float fEncode;
			bool usepath = PB_ENABLE_COORD_PATH_TRANSFER_OPT;
			if (usepath)
			{
				fEncode = PB_COORD_RATE * fCoord;
				ret = pbc_encode32((uint)fEncode, buffer, iBufSize, iWritePos);
			}
			else
			{
				ret = pbc_encode_float(fCoord, buffer, iBufSize, iWritePos);
			}
			return ret;
		}
		/// <summary>
		/// Reads an unsigned varint and divides by PB_COORD_RATE, or falls back to the float
		/// decoder when the optimisation is off.
		/// </summary>
		public static int pbc_decode_coord(byte[] buffer, int iDataLen, int iReadPos, ref float val)
		{
			int ret = -1;
			val = 0.0f;
			bool usepath = PB_ENABLE_COORD_PATH_TRANSFER_OPT;
			if (usepath)
			{
				long i64val = 0;
				int retok = pbc_decode_int64(buffer, iDataLen, iReadPos, ref i64val, false);
				if (retok <= 0)
					return -1;

				val = i64val;
				val /= PB_COORD_RATE;
				ret = retok;
			}
			else
			{
				ret = pbc_decode_float(buffer, iDataLen, iReadPos, ref val);
			}
			return ret;
		}
        /// <summary>
        /// 坐标编解码 (路径模式)
        /// </summary>
		public static int pbc_decode_path(byte[] buffer, int iDataLen, int iReadPos, int iArrayIdx, ref float val, ref int iLastX, ref int iLastY)
		{
			// iArrayIdx counts from 1. Indices 1 and 2 are absolute x and y; later odd indices are
			// x deltas and even ones y deltas, added to iLastX/iLastY, which the caller must carry
			// across calls for one array.
			int ret = -1;
			if (PB_ENABLE_COORD_PATH_TRANSFER_OPT)
			{
				int retok;
				long i64val = 0L;

				PBAssert.AssertTrue(iArrayIdx >= 1);

				val = 0.0f;

				// Only deltas may be negative, so only indices above 2 are read with the sign bit,
				// matching the split in pbc_encode_path.
				retok = pbc_decode_int64(buffer, iDataLen, iReadPos, ref i64val, (iArrayIdx > 2));
				if (retok <= 0)
					return -1;

				//奇数位放x数据，偶数位放y数据；前两个是绝对值，其后是相对上一个点的差值
				if (iArrayIdx == 1)
				{
					iLastX = (int)i64val;
				}
				else if (iArrayIdx == 2)
				{
					iLastY = (int)i64val;
				}
				else if (iArrayIdx % 2 == 1)
				{
					i64val += iLastX;
					iLastX = (int)i64val;
				}
				else
				{
					i64val += iLastY;
					iLastY = (int)i64val;
				}

				float fCoord = (float)i64val;
				fCoord /= (float)PB_COORD_RATE;
				val = fCoord;

				PBAssert.AssertTrue(val >= 0);

				ret = retok;
			}
			else
			{
				ret = pbc_decode_float(buffer, iDataLen, iReadPos, ref val);
			}

			return ret;
		}

		/// <summary>
		/// Mirror of pbc_decode_path. Example: points (1.0, 2.0) then (0.5, 2.5) give x=10 and y=20
		/// as plain varints, then delta -5 (0x0b under the bit-0 scheme) and +5 (0x0a).
		/// </summary>
		public static int pbc_encode_path(float fCoord, int iArrayIdx, byte[] buffer, int iBufSize, int iWritePos, ref int iLastX, ref int iLastY)
		{
			int ret = -1;

			if (PB_ENABLE_COORD_PATH_TRANSFER_OPT)
			{
				PBAssert.AssertTrue(iArrayIdx >= 1);
				PBAssert.AssertTrue(fCoord >= 0);

				int iCoord32 = (int)(fCoord * PB_COORD_RATE);

				int iDelta = iCoord32;

				//奇数位放x数据，偶数位放y数据
				if (iArrayIdx == 1)
				{
					iLastX = iDelta;
				}
				else if (iArrayIdx == 2)
				{
					iLastY = iDelta;
				}
				else if (iArrayIdx % 2 == 1)
				{
					iDelta -= iLastX;
					// The tracked value is the absolute scaled coordinate, not the delta, so each
					// delta is measured from the previous point.
					iLastX = iCoord32;
				}
				else
				{
					iDelta -= iLastY;
					iLastY = iCoord32;
				}

				if (iArrayIdx <= 2)
				{
					ret = pbc_encode64((ulong)iDelta, buffer, iBufSize, iWritePos);
				}
				else
				{
					ret = pbc_encode_i64_with_sign_bit(iDelta < 0 ? -iDelta : iDelta, (iDelta < 0), buffer, iBufSize, iWritePos);
				}
			}
			else
			{
				ret = pbc_encode_float(fCoord, buffer, iBufSize, iWritePos);
			}

			return ret;
		}

		/// <summary>
		/// Moves the field id up one bit and back, e.g. 5 becomes 10 and decodes to 5; the low bit
		/// is dropped on decode.
		/// </summary>
		public static int ENCODE_FLD_ID(int iID) { return iID << 1; }
		public static int DECODE_REAL_FLD_ID(int iID) { return iID >> 1; }

		public static bool GetPBMsgInfo(int iOpCode, out CPBMessageInfo pMsgInfo)
		{
			return MapID2PBMsgInfo_All.TryGetValue(iOpCode, out pMsgInfo);
		}

		public static void RegisterPBMsg(int iOpCode, CPBMessageInfo pPBMsgInfo, bool bC2S)
		{
			if (bC2S)
				MapID2PBMsgInfo_C2S[iOpCode] = pPBMsgInfo;
			else
				MapID2PBMsgInfo_S2C[iOpCode] = pPBMsgInfo;

			// A later registration of the same opcode replaces the earlier one, in its direction
			// map and in the combined map alike.
			MapID2PBMsgInfo_All[iOpCode] = pPBMsgInfo;
		}
	}
}
