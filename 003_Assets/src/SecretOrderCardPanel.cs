/// <summary>
/// Shows the scratch cards for one order_type, built from the secret-order model's string list,
/// where a card with text is face up and a blank one keeps its back cover. OnInit hooks updateview
/// and onScrachResp to model events and OnTerm unhooks them. OnShow requests data and redraws.
/// Clicking a card sends a scratch request, after a yes/no prompt when can_award_num is zero. The
/// response reveals that card and plays a shrink animation on its cover before redrawing.
/// </summary>
public class SecretOrderCardPanel : mygui2.MyPanel2
{
	public int order_type;
	private UnityEngine.UI.List m_itemlist;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void onScrachResp(int index)
	{
		bool visible = this.Visible;
		if (!visible)
		{
			return;
		}
		// The index is 1-based because OnClick adds 1 to the item number, so subtracting 1 gets
		// back the list position; for example, clicking item_2 sends index 3, which here reads
		// item 2 and secretStr[2].
		UnityEngine.GameObject go = this.m_itemlist.GetItem(index - 1);
		System.Collections.Generic.List<string> secretStr = PluginMM.secretorder.model.GetSecretStr(this.order_type);
		// If the item or the data is missing, the panel redraws in full instead of animating.
		bool dataEmpty = !(go != null) || secretStr.Count <= 0;
		if (dataEmpty)
		{
			this.updateview();
			return;
		}
		// Both the cover and the face are turned on so that the cover can shrink away over the
		// revealed text.
		UnityEngine.GameObject aniBO = mygui_ext.FindChild(go, "back", false, true);
		aniBO.SetActive(true);
		mygui_ext.FindChild(go, "show", false, true).SetActive(true);
		mygui_ext.SetText(mygui_ext.FindChild(go, "item", false, true), secretStr[index - 1]);
		Log.LogInfo("onScrachResp", new object[0]);
		base.StartTask("ScrachRsp", this.ShowEffect(aniBO));
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private System.Collections.IEnumerator ShowEffect(UnityEngine.GameObject backGo)
	{
		// The leave handler puts the cover's y scale back to 1 and hides it, then redraws from the
		// model's data.
		Task.SetLeave(delegate()
		{
			UnityEngine.Vector3 scale = backGo.transform.localScale;
			scale.y = 1f;
			backGo.transform.localScale = scale;
			backGo.SetActive(false);
			this.updateview();
		});
		// Tweens the cover's y scale down to 0.
		yield return Task.Call(TweenUtils.ScaleY(backGo.transform, 0f, -2f));
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		this.m_itemlist = base.FindChild("item_list", false, true).GetComponent<UnityEngine.UI.List>();
		// These subscriptions must be matched by the removals in OnTerm, or the model keeps
		// calling into a terminated panel.
		PluginMM.secretorder.model.OnSecretUpdate += this.updateview;
		PluginMM.secretorder.model.OnScrachResp += this.onScrachResp;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnTerm()
	{
		PluginMM.secretorder.model.OnSecretUpdate -= this.updateview;
		PluginMM.secretorder.model.OnScrachResp -= this.onScrachResp;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		// Redraws at once with whatever the model holds now; the OnSecretUpdate subscription
		// redraws again whenever the model raises that event.
		PluginMM.secretorder.model.SendGetSecret(this.order_type);
		this.updateview();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void updateview()
	{
		bool flag = !this.Visible;
		if (!flag)
		{
			int value = PluginMM.packageControl.model.GetEquipNumberByID(21010856, true);
			mygui_ext.SetText(base.FindChild("got_num_txt", false, true), value.ToString());
			SecretOrderModel model = PluginMM.secretorder.model;
			System.Collections.Generic.List<string> secretStr = model.GetSecretStr(this.order_type);
			// The list is rebuilt each time, so the names item_0 to item_n-1 match positions in
			// secretStr, which OnClick depends on.
			this.m_itemlist.RemoveAllItems(false);
			bool flag2 = secretStr.Count == 0;
			if (!flag2)
			{
				int num = 0;
				while (num < secretStr.Count)
				{
					UnityEngine.GameObject item = this.m_itemlist.AddItem();
					item.name = "item_" + num;
					// A card with text is shown face up; a blank card keeps its cover active and
					// has its text cleared.
					bool flag3 = secretStr[num] != "";
					if (flag3)
					{
						mygui_ext.FindChild(item, "back", false, true).SetActive(false);
						mygui_ext.FindChild(item, "show", false, true).SetActive(true);
						mygui_ext.SetText(mygui_ext.FindChild(item, "item", false, true), secretStr[num]);
					}
					else
					{
						mygui_ext.FindChild(item, "back", false, true).SetActive(true);
						mygui_ext.FindChild(item, "show", false, true).SetActive(false);
						mygui_ext.SetText(mygui_ext.FindChild(item, "item", false, true), "");
					}
					num++;
				}
			}
			else
			{
				Log.LogInfo("no secretStr data!", new object[0]);
			}
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		bool flag = id.StartsWith("item_");
		if (flag)
		{
			// Turns the number after "item_" into a 1-based scratch index, so item_0 sends index
			// 1.
			int index = StringUtils2.SplitInt(id, "item_") + 1;
			SecretOrderModel model = PluginMM.secretorder.model;
			PackSecretOrder.B2C_SECRET_ORDER_CRACKED info = model.GetInfo(this.order_type);
			bool flag2 = info == null;
			if (flag2)
			{
				Log.LogError("erro:cat not get SecretOrder item,but can awawrd is true", new object[0]);
				return;
			}
			// When can_award_num is nonzero the scratch request goes out at once; otherwise the
			// player must confirm a prompt whose yes action sends the same request.
			bool flag3 = info.can_award_num != 0;
			if (flag3)
			{
				PluginMM.secretorder.model.SendScratch(this.order_type, index);
				return;
			}
			Action yes_act = delegate()
			{
				PluginMM.secretorder.model.SendScratch(this.order_type, index);
			};
			CommonMessagePanel.ShowYesNo("", Lang.GetString("CARD_PANEL_COST_TILI_CARD_GET_TYPE_MAXTIP"), yes_act, null, "", 0);
		}
	}
}
