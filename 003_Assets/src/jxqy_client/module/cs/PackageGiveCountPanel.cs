/*
 * Shows a dialog for gifting a chosen quantity of one package item to a friend. It is driven by
 * the public ch_info, base_info and roleinfo fields, which must be set before the panel is shown.
 * On show it draws the item, the cost entry and the target friend, and bounds the quantity input.
 * The confirm control asks for confirmation and then sends the item with the typed message through
 * the friend model, while close goes back to the give list panel.
 */
using UnityEngine;
using UnityEngine.UI;
using entity;
using mygui2;

public class PackageGiveCountPanel : MyPanel2
{
	public ChItemPackage ch_info;
	public EquipBase base_info;
	public FriendsData roleinfo;


	private NumberInput m_input;
	private Button m_addbtn;



	protected override void OnInit()
	{
		m_input = this.FindChild<NumberInput>("friend.giveCount.input");


		this.m_addbtn = this.FindChild("friend.giveCount.input.addbutton").GetComponent<Button>();
	}


	protected override void OnShow()
	{
		this.updateview();
	}


	private void updateview()
	{

		GameObject iteminfo;
		GameObject costinfo;
		GameObject targetinfo;
		int num;

		if (this.Visible)
		{
			iteminfo = this.FindChild("friend.giveCount.info");
			equip_ext.SetEquipBoxNoTips(mygui_ext.FindChild(iteminfo, "friend.giveCount.frame"), this.base_info.id, 1, 0, 2, true);
			equip_ext.SetEquipTitle(mygui_ext.FindChild(iteminfo, "friend.giveCount.frame.big.d2"), this.base_info);
			mygui_ext.SetText(mygui_ext.FindChild(iteminfo, "describe"), this.base_info.intro);

			// The quantity can never go below one item.
			this.m_input.MinValue = 1;

			// The upper bound is the smaller of the owned stack and the per-gift limit. For
			// example, a stack of 500 with a limit of 200 gives 200, and a stack of 50 gives 50.
			if (this.ch_info.stack_num > this.base_info.present_limit)
			{
				num = this.base_info.present_limit;
			}
			else
			{
				num = this.ch_info.stack_num;
			}
			// For this one area id, the bound is further capped at 300.
			if (BuilderConfig.area_id == "com.example.game.channel" && num > 300)
			{
				this.m_input.MaxValue = 300;
			}
			else
			{
				this.m_input.MaxValue = num;
			}

			// Resets the quantity on every show, so an amount from a previous gift does not carry
			// over.
			this.m_input.Value = 1;


			this.updatebtnstate();

			costinfo = this.FindChild("friend.giveCount.cost");
			mygui_ext.SetText(mygui_ext.FindChild(costinfo, "title"), Lang.GetString("give_cost_title"));
			equip_ext.SetEquipBoxNoTips(mygui_ext.FindChild(costinfo, "frame"), 21011054, 1, 0, 2, true);
			mygui_ext.SetText(mygui_ext.FindChild(costinfo, "count"), "x1");

			targetinfo = this.FindChild("friend.giveCount.target");
			mygui_ext.SetText(mygui_ext.FindChild(targetinfo, "friend.giveCount.frame.big.d2"), Lang.GetString("give_to_friend", new object[]
			{
				this.roleinfo.friend_nick
			}));
		}
	}

	protected override void OnClick(string id)
	{
		EquipBase equipBase;
		if (id == "friend.giveCount.input.addbutton")
		{
			// The add button jumps straight to the maximum rather than stepping up by one.
			this.m_input.Value = this.m_input.MaxValue;
		}
		else if (id == "friend.giveCount.close")
		{
			PluginMM.packageControl.showGiveListpanel(null, null);
		}
		else
		{
			if (id != "friend.giveCount.item")
			{
				return;
			}
			string text = this.FindChild("friend.giveCount.message").GetComponent<InputField>().text;
			// The title comes from the base table looked up by the package's equip_id, not from
			// base_info.
			equipBase = DB.EquipBaseMap[this.ch_info.equip_id];

			string text2 = Lang.GetString("sure_gift_items", new object[]
			{
					equipBase.title,
					this.m_input.Value,
					this.roleinfo.friend_nick
			});

			// The send runs only if the player confirms. The message text is captured now, but the
			// quantity is read when the callback runs.
			CommonMessagePanel.ShowYesNo("", text2, delegate()
			{
				PluginMM.friend.model.SendItem(this.roleinfo.friend_unique_key, this.ch_info.ch_equip_id, this.ch_info.equip_id, this.m_input.Value, text);
			}, null, "", 0);
		}
	}


	private void updatebtnstate()
	{
		int value = this.m_input.Value;
	}
	protected override void OnChange(string id)
	{
		if (id == "num1")
		{
			this.updatebtnstate();
		}
	}
}
