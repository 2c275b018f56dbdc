/// <summary>
/// Shows the rank-reward tiers of one leaderboard. OnInit caches the reward list widget, and OnShow
/// puts tipstr into the optional label and calls updateview. updateview rebuilds the list from
/// every DB.ToplistRewardList entry whose sort_id equals toplistid, and updateitem fills in each
/// row. Set toplistid and tipstr before the panel is shown.
/// </summary>
public class globalarenarewardPanel : mygui2.MyPanel2
{
	private UnityEngine.UI.List m_rewadlist;
	public int toplistid;
	public string tipstr;
	protected override void OnInit()
	{
		m_rewadlist = FindChild ("rewardlist").GetComponent<UnityEngine.UI.List> ();
	}
	protected override void OnShow()
	{
		UnityEngine.GameObject obj = FindChild ("label", false, false);
		if (obj != null)
		{
			mygui_ext.SetText (obj, tipstr);
		}
		updateview ();
	}
	private void updateview()
	{
		int index;
		entity.ToplistReward info;
		UnityEngine.GameObject item;
		bool isvisible;
		isvisible = base.Visible;
		// A hidden panel keeps its old rows, so the list is only rebuilt while visible.
		if (!isvisible)
		{
			return;
		}
		// Rows are cleared first so reshowing the panel doesn't duplicate tiers.
		m_rewadlist.RemoveAllItems (false);
		index = 0;
		while (index < DB.ToplistRewardList.Count)
		{
			info = DB.ToplistRewardList [index];
			if (info.sort_id == toplistid)
			{
				item = m_rewadlist.AddItem ();
				updateitem (item, info);
			}
			index++;
		}
	}
	private void updateitem(UnityEngine.GameObject item, entity.ToplistReward info)
	{
		UnityEngine.UI.List rewardlist;
		int i;
		System.Collections.ArrayList three_rank_equip;
		int equipid;
		int count;
		UnityEngine.GameObject equipui;

		// A single rank, such as srank = erank = 3, gives "3". A range, such as 4 and 10, gives
		// "4-10".
		if (info.srank == info.erank)
		{
			mygui_ext.FindChild (item, "tianti_jiangli_7").SetText(Lang.GetString ("#{0}", info.srank));
		}
		else
		{
			mygui_ext.FindChild (item, "tianti_jiangli_7").SetText (Lang.GetString ("#{0}", info.srank + "-" + info.erank));
		}
		rewardlist = mygui_ext.FindChild (item, "tianti_rewardlist").GetComponent<UnityEngine.UI.List> ();
		i = 0;
		while (i < info.reward_equips_list.Count)
		{
			// Each entry is an ArrayList holding the equip id at index 0 and the count at index 1.
			three_rank_equip = (System.Collections.ArrayList)info.reward_equips_list [i];
			equipid = System.Convert.ToInt32 (three_rank_equip [0]);
			count = System.Convert.ToInt32 (three_rank_equip [1]);
			equipui = rewardlist.AddItem ();
			equip_ext.SetEquipBoxUI (equipui, equipid, count);
			i++;
		}
	}
	protected override void OnClick (string id)
	{
	}
}
