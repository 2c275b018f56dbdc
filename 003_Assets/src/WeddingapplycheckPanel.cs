/// <summary>
/// Panel with two pages keyed "apply" and "members". The static SelectPageId chooses the page when
/// the toggle group initializes. Each show requests a fresh apply list.
/// </summary>
public class WeddingapplycheckPanel : mygui2.MyPanel2
{
	public const string APPLY = "apply";
	public const string MONEY = "members";

	private WeddingapplylistLogicLogic applylist;

	private WeddingMoneyListLogic moneylist;

	public static string SelectPageId = "apply";
	protected override void OnInitComp(string id)
	{
		if (id == "wadding_child")
		{
			(_cur_sender as UnityEngine.UI.ToggleGroup).SelectItemById(SelectPageId);
			entity.WeddingOrder me = PluginMM.wedding.model.my_orderinfo;
			int now = TimeUtils.GetServerTimeSec();
			// Both ends are exclusive: with start 100 and end 200, only 101 to 199 counts as live,
			// and a null order hides the child.
			bool end = me == null || now >= me.end_time || now <= me.start_time;
			if (end)
			{
				SetActive("wadding_child", false);
			}
			else if (PluginMM.func_open.IsFuncOpen(128))
			{
				SetActive("wadding_child", true);
			}
			else
			{
				SetActive("wadding_child", false);
			}
		}
	}
	protected override void OnInit()
	{

	}
	protected override void OnShow()
	{
		PluginMM.wedding.model.SendGetApplyList();
	}
	protected override void OnClick(string id)
	{

	}
}
