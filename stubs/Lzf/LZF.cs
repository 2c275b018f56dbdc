// Stand-in for the outside LZF library (Lzf.LZF, a C# port of Marc Lehmann's liblzf): real LZF decompression,
// with the 5-argument Decompress that GameSocket calls on compressed JSON messages.
namespace Lzf
{
	public class LZF
	{
		/// <summary>
		/// Unpacks input[start .. start+length) into output[0 .. output_length).
		/// Returns the number of bytes written, or 0 when the data is bad or the output is too small.
		/// </summary>
		public int Decompress(byte[] input, int start, int length, byte[] output, int output_length)
		{
			int ip = start;
			int end = start + length;
			int op = 0;
			if (start < 0 || end > input.Length || output_length > output.Length)
				return 0;

			while (ip < end)
			{
				int ctrl = input[ip++];
				if (ctrl < 32)
				{
					// literal run of ctrl+1 bytes
					ctrl++;
					if (op + ctrl > output_length || ip + ctrl > end)
						return 0;
					System.Buffer.BlockCopy(input, ip, output, op, ctrl);
					ip += ctrl;
					op += ctrl;
				}
				else
				{
					// back reference
					int len = ctrl >> 5;
					int back = op - ((ctrl & 0x1f) << 8) - 1;
					if (len == 7)
					{
						if (ip >= end)
							return 0;
						len += input[ip++];
					}
					if (ip >= end)
						return 0;
					back -= input[ip++];
					len += 2;
					if (back < 0 || op + len > output_length)
						return 0;
					for (int i = 0; i < len; i++)
						output[op++] = output[back++];
				}
			}
			return op;
		}
	}
}
