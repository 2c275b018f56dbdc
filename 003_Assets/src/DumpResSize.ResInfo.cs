using System.Collections.Generic;

internal static partial class DumpResSize
{
    private partial class ResInfo
    {
        public ResInfo(string rel_pathname, ResType type, int self_size)
        {
            this.rel_pathname = rel_pathname;
            this.type = type;
            this.self_size = self_size;
            up_items = new List<ResInfo>();
            down_items = new List<ResInfo>();
            dep_items = new Dictionary<string, ResInfo>();
        }

        public ResInfo(resource.FileInfo info, ResType type)
            : this(info.rel_pathname, type, info.size) { }
    }
}
