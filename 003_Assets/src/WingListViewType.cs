// 翅膀列表的用途: 穿戴 或 合成
public enum WingListViewType
{
	WearViewType,
	MergeViewType,
}
