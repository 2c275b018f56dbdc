// 翅膀协议各消息的包名、消息名 (Wing.cs 的消息类引用它们)
namespace PackWing
{
    public partial class C2M_WING_GET_FIGURE_LIST
    {
        private const string strPkgName = "PackWing";
        private const string strMsgName = "C2M_WING_GET_FIGURE_LIST";
    }

    public partial class M2C_WING_GET_FIGURE_LIST
    {
        private const string strPkgName = "PackWing";
        private const string strMsgName = "M2C_WING_GET_FIGURE_LIST";
    }

    public partial class C2M_WING_ACTIVE
    {
        private const string strPkgName = "PackWing";
        private const string strMsgName = "C2M_WING_ACTIVE";
    }

    public partial class M2C_WING_ACTIVE
    {
        private const string strPkgName = "PackWing";
        private const string strMsgName = "M2C_WING_ACTIVE";
    }

    public partial class C2M_WING_MERGE
    {
        private const string strPkgName = "PackWing";
        private const string strMsgName = "C2M_WING_MERGE";
    }

    public partial class M2C_WING_MERGE
    {
        private const string strPkgName = "PackWing";
        private const string strMsgName = "M2C_WING_MERGE";
    }

    public partial class C2M_WING_SWITH_FIGURE
    {
        private const string strPkgName = "PackWing";
        private const string strMsgName = "C2M_WING_SWITH_FIGURE";
    }

    public partial class M2C_WING_SWITH_FIGURE
    {
        private const string strPkgName = "PackWing";
        private const string strMsgName = "M2C_WING_SWITH_FIGURE";
    }
}
