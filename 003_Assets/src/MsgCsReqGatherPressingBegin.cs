using System.IO;

// 请求: 开始按住采集 (静态资源点)
public class MsgCsReqGatherPressingBegin
{
    public class Data
    {
        public ulong Monid;
        public ulong ChId;
        public bool Param;

        public static Builder CreateBuilder()
        {
            return new Builder();
        }

        public byte[] ToByteString()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write(Monid);
            w.Write(ChId);
            w.Write(Param);
            w.Flush();
            return ms.ToArray();
        }

        public class Builder
        {
            Data _data = new Data();

            public ulong Monid { set { _data.Monid = value; } }
            public ulong ChId { set { _data.ChId = value; } }
            public bool Param { set { _data.Param = value; } }

            public Data Build()
            {
                return _data;
            }
        }
    }
}
