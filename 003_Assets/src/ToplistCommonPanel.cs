using mygui2;

// 通用排行榜面板: 内嵌的 ToplistCommonLogic 向它取要显示的排行榜类型
public class ToplistCommonPanel : MyPanel2, IfToplistSortId
{
	public int cur_top_sort_id;
	private ToplistCommonLogic _toplist_logic;

	public int GetCurTopSortId()
	{
		return cur_top_sort_id;
	}
}
