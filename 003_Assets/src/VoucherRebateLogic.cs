/*
 * Shows a voucher rebate panel with the rebate gold, two amounts formatted into a text and a claim
 * button. UpdateUI is subscribed to the model's change event from OnInit until OnTerm and also
 * runs on show, while a click asks the model to send the claim.
 */
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

internal partial class VoucherRebateLogic : mygui2.UILogic
{
	protected override void OnInit()
	{
		PluginMM.opeActivity.model.VoucherRebateInfoChangeEvent += this.UpdateUI;
	}

	protected override void OnTerm()
	{
		PluginMM.opeActivity.model.VoucherRebateInfoChangeEvent -= this.UpdateUI;
	}

	protected override void OnShow()
	{
		this.UpdateUI();
	}

	private void UpdateUI()
	{
		PackVoucherRebate.M2C_VOUCHER_REBATE_INFO voucher_rebate_info = PluginMM.opeActivity.model.voucher_rebate_info;
		if (voucher_rebate_info == null)
		{
			return;
		}
		// Updates that arrive while the panel is hidden are dropped, and OnShow redraws to catch
		// up.
		if (!base.Visible)
		{
			return;
		}
		base.SetText("Gold_Text", voucher_rebate_info.rebate_gold.ToString());
		this.UpdateService();
		Button button = base.FindChild<Button>("Im_Yes", false, true);
		// Only a has_get of 1 counts as claimed. For example, a value of 0 keeps the button
		// clickable and labelled LAGK_Get.
		bool interactable = voucher_rebate_info.has_get != 1;
		button.interactable = interactable;
		string texts;
		if (!interactable)
		{
			texts = Lang.GetString("LAGK_Finished");
		}
		else
		{
			texts = Lang.GetString("LAGK_Get");
		}
		button.SetText(texts);
		GameObject go = base.FindChild("OpenMoney_Text", false, true);
		go.SetTextByArgs(new object[]
		{
			voucher_rebate_info.amount_one,
			voucher_rebate_info.amount_two
		});
	}

	protected override void OnClick(string id)
	{
		if (id != "Im_Yes")
		{
			return;
		}
		// Clicking does not disable the button. It only changes when has_get becomes 1 and
		// UpdateUI runs.
		PluginMM.opeActivity.model.SendVoucherRebateGetAward();
	}
}
