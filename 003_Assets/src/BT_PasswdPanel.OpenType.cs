// 建队类别 (Show's sort_id: 平等队伍 / 非平等队伍)
public partial class BT_PasswdPanel
{
	public enum OpenType
	{
		Normal = 1,			// value not fixed by the code
		King_Normal = 2,	// value not fixed by the code
	}
}
