using PBBase;

namespace Tests.Features
{
    // A server message as the socket hands it on: encoded by the game's codec, decoded by its opcode
    static class Wire
    {
        public static object EncodeDecode(CPBMessageInfo info, IPBData msg, int opcode)
        {
            string txt = "";
            string err = "";
            BinByteBufWriter bw = new BinByteBufWriter();
            Xunit.Assert.True(new PBEncode.CPBEncode().Encode(info, msg, ref err, ref txt, bw), err);
            byte[] data = bw.GetBuffer()[..bw.GetLength()];
            int pos = 0;
            object decoded = new PBDecode.CPBDecode().Decode(opcode, ref pos, ref err, ref txt, data, data.Length);
            Xunit.Assert.True(decoded != null, err);
            return decoded;
        }
    }
}
