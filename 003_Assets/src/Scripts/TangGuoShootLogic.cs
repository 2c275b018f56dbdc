/*
 * A shooting panel for the tangguo shoot mode that shows the shared shoot model's targets in
 * boxes, lets the player pick a bullet type and fires at a target. OnShow sends a data request and
 * draws the boxes in updateview, and the model's OnDataUpdate event redraws them again later. The
 * model's shoot-result event plays per-box effects and then refreshes. A shoot click is
 * rate-limited, checks the ticket count and either sends the shot directly or routes it through
 * buyNum. Changing to a bullet type that has a gold price is cancelled first and only applied
 * after the player confirms.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class TangGuoShootLogic : mygui2.UILogic
{
	/// <summary>
	/// Its children named "Box#1", "Box#2"… pair by 1-based index with entries of m_targetlist.
	/// </summary>
	GameObject m_itembox;
	GameObject m_bulletBoxGo;
	ShootModel m_model;
	int m_ticket_equipid;
	List<PackShootActivity.target> m_targetlist;

	/// <summary>
	/// Parsed from the toggle name suffix "Sprite&lt;n&gt;" and sent as the bullet type with every
	/// shot.
	/// </summary>
	public int m_select_bullet_type = 0;


	/// <summary>
	/// Handler for the model's OnCommonShootResp; skipped while hidden, and only non-history
	/// results show the tip.
	/// </summary>
	void  ShootResp(PackShootActivity.target targetinfo,bool ishist )
	{
		if(!Visible)
			return;

		if(!ishist)
		{
			BaseMM.notice.ShowTip(Lang.GetString("shoot_result_tip"));
		}

		StartTask("TangGuoShootLogic::ShootResp 袵(spring)", shooresp_effect(targetinfo.id, targetinfo.equip_id, targetinfo.once_num, ishist));
	}

	IEnumerator shooresp_effect(int id, int equipid, int num, bool ishist)
	{
		// Runs when the task ends: history results open the result panel, and every result
		// refreshes the boxes after the effects.
		Task.SetLeave(() =>
			{
				if (ishist)
				{
					CommonShootResPanel.Show(ShootModel.common_shoot_tangguo, equipid, num, ishist);
				}
				updateview();
				
			});

		// Only the box whose target id equals the response id plays effects: a frame effect, a
		// wait, then a gold variant for quality 3 or a black one otherwise, chosen by ishist.
		for(int i = 0; i < m_targetlist.Count; i++)
		{
			var itembox = m_itembox.FindChild("Box#"+(i+1),false,true);
			if (itembox == null)
				continue;

			if(m_targetlist[i].id != id)
				continue;

			PlayEffect("ChouXiangNiu_juxingdikuang_tiaozheng_/",  itembox, Vector2.zero, 5.0f, -5);
			yield return 1000;

			if(m_targetlist[i].quality == 3)
			{
				if (ishist)
				{
					PlayEffect("ChouXiangNiu_jinsedikuang_hist_/",  itembox, Vector2.zero, 5.0f, -5);
				}
				else
				{
					PlayEffect("ChouXiangNiu_jinsedikuang_shoot_/",  itembox, Vector2.zero, 5.0f, -5);
				}
			}
			else
			{
				if (ishist)
				{
					PlayEffect("ChouXiangNiu_heisedikuang_hist_/",  itembox, Vector2.zero, 5.0f, -5);
				}
				else
				{
					PlayEffect("ChouXiangNiu_heisedikuang_tuowei_/",  itembox, Vector2.zero, 5.0f, -5);
				}
			}
		}

		yield return 1250;
	}

	protected override void OnInit()
	{
		// OnTerm removes these same two handlers.
		m_model = PluginMM.shoot.model;
		m_model.OnCommonShootResp += ShootResp;
		m_model.OnDataUpdate += updateview;

		m_itembox = FindChild("bd_ll", false, true);

		m_bulletBoxGo = FindChild("bd_bullet", false, true);

		// A random duration between 0.8 and 1 per box keeps the shake animations from moving in
		// step.
		for(int i = 0; i < m_itembox.transform.childCount;i++)
		{
			var g = m_itembox.transform.GetChild(i);

			var gmts = g.gameObject.GetOrCreateComponent<MoveShakeAnim>();
			gmts.anitime = Random.Range(0.8f,1f);
			gmts.shakeDis = 30;
		}
	}
	

	protected override void OnTerm()
	{
		m_model.OnCommonShootResp -= ShootResp;
		m_model.OnDataUpdate -= updateview;
	}

	protected override void OnShow()
	{
		// The refresh draws whatever the model already holds; OnDataUpdate redraws once the reply
		// arrives.
		m_model.SendCommonReq(ShootModel.common_shoot_tangguo);
		updateview();
	}

	void updateview()
	{
		if(!Visible)
			return;

		m_targetlist = m_model.GetTargetList(ShootModel.common_shoot_tangguo);

		// With no list yet, prices and the ticket count are left unchanged as well.
		if(m_targetlist == null)
			return;

		for(int i = 0; i < m_targetlist.Count; i++)
		{
			var info = m_targetlist[i];
			var boxgo = m_itembox.FindChild("Box#" + (i + 1),
				false, true);
			if(boxgo == null)
				continue;

			boxgo.SetActive(true);

			equip_ext.SetEquipBoxUI(boxgo.FindChild("EquipBox", false, true), info.equip_id, 0, 0, 2,
			    true, false, true);

			// The target is attached to the box so OnClick can read it back from the button's
			// parent.
			boxgo.SetData(info);

			boxgo.FindChild("EquipBox", false, true).GetComponent<Image>().enabled = false;

			// Cleared first so repeated refreshes don't pile up looping effects on one box.
			base.ClearEffect(boxgo);

			if (info.quality == 3)
			{
				PlayEffect("ChouXiangNiu_jinsedikuang_tuowei_/", boxgo, Vector2.zero, -1f, 0);
			}
			else
			{
				PlayEffect("DiaoluoguangMC_/", boxgo, Vector2.zero, -1f, 0);
			}
		}

		var fifthGold = PluginMM.equipControl.model.GetEquipPrice(getequipid(2));
		mygui_ext.FindChild(m_bulletBoxGo, "bd_bulletprice/Count1",
			false, true).SetText("Gold" + fifthGold);

		var singleGold = PluginMM.equipControl.model.GetEquipPrice(getequipid(3));
		mygui_ext.FindChild(m_bulletBoxGo, "bd_bulletprice/Count2",
			false, true).SetText("Gold" + singleGold);

		// Re-applies the stored bullet choice, e.g. type 0 turns on toggle "Sprite0".
		mygui_ext.FindChild(m_bulletBoxGo, "Sprite" + m_select_bullet_type, false, true).GetComponent<Toggle>().isOn = true;

		m_ticket_equipid = m_model.GetTargeTieckId(ShootModel.common_shoot_tangguo);

		var equipnum = PluginMM.packageControl.model.GetEquipNumberByID(m_ticket_equipid, false);

		FindChild("bd_bulletprice/Count", false, true).SetText(equipnum.ToString());
	}

	/// <summary>
	/// Only types 2 and 3 map to an equip id; any other type returns 0, which OnPreChange treats as
	/// needing no payment.
	/// </summary>
	public int getequipid(int bullettype){

		int equipid = 0;

		if(bullettype == 2)
		{
			equipid = 21011566;
		}
		else if(bullettype == 3)
		{
			equipid = 21011567;
		}

		return equipid;
	}

	protected override void OnChange(string id)
	{
		if(id == "bd_bullet")
		{

			var bulletType = StringUtils2.SplitInt(m_bulletBoxGo.GetComponent<ToggleGroup>().GetSelectedItem().name,"Sprite");

			m_select_bullet_type = bulletType;

			return;
		}
	}

	/// <summary>
	/// Runs before a toggle change: for "Sprite3" the index 3 maps to its equip id and price. The
	/// change is always cancelled, and on confirmation the toggle is selected in code and the type
	/// stored.
	/// </summary>
	protected override void OnPreChange(string id)
	{
		if(id == "bd_bullet")
		{

			var go = _cur_event_data.item.gameObject;

			var selectname = go.name;

			var selectindex = StringUtils2.SplitInt(selectname,"Sprite");

			var equipid = getequipid(selectindex);

			if(equipid == 0)
				return;

			var goldnum = PluginMM.equipControl.model.GetEquipPrice(equipid);

			Log.LogInfo("equipid:{0}",equipid);

			var gold = PluginMM.role.model.role.gold;

			if(gold < goldnum)
			{
				BaseMM.notice.ShowTip(Lang.GetString("order_limit_tip"));

				_cur_event_data.canceled = true;
				
				return;
			}

			_cur_event_data.canceled = true;

			Action t2 = () =>
			{
				m_bulletBoxGo.GetComponent<ToggleGroup>().SelectItemById(selectname);
				m_select_bullet_type = selectindex;
			};
			CommonMessagePanel.ShowYesNo("", Lang.GetString("change_bullet_gold_tip", DB.EquipBaseMap[equipid].title, TipsUtils.GetConsumeTipsicon(goldnum, true)), t2, null, "CommonYesNo_button_jinqian"
				, 0
				);
		}
		
	}

	void buyNum(Action callback){

		// Gold is used only when the active shop is closed and the model allows gold. Otherwise
		// the item-acquire view or the active shop tip is shown, and callback never runs.
		var isusegold = !PluginMM.shop.model.is_active_shopOpen() && m_model.is_use_gold;

		if(isusegold)
		{
			var tickinfo = DB.EquipBaseMap[m_ticket_equipid];

			var goldnum = PluginMM.equipControl.model.GetEquipPrice(m_ticket_equipid);
			
			var gold = PluginMM.role.model.role.gold;

			if(gold >= goldnum)
			{
				Action t = () =>
				{
					callback();
				};

				var text = Lang.GetString("need_wcamp_gold_tip",
					TipsUtils.GetConsumeTipsicon(goldnum,true));

				CommonMessagePanel.ShowYesNo("",text,t, null, "CommonYesNo_button_jinqian");
			}
			else
			{
				BaseMM.notice.ShowTip(Lang.GetString("order_limit_tip"));
			}
		}
		else if(!PluginMM.shop.model.is_active_shopOpen())
		{
			PluginMM.packageControl.ShowItemGet(m_ticket_equipid);
		}
		else
		{
			PluginMM.shop.model.GoActiveShopTip(m_ticket_equipid);
		}
	}
	
	protected override void OnClick(string id)
	{
		if(id != "bd_bullet/Sprite#8")
			return;

		// A second click within the 1500 frequency window shows a tip and sends nothing.
		if(!TimeUtils.CheckFreq("TangGuoShootLogic_shoot", 1500))
		{
			BaseMM.notice.ShowTip(Lang.GetString("out_of_buy"));
			return;
		}

		var iteminfo = _cur_sender.transform.parent.gameObject.GetData() as PackShootActivity.target;

		var countget = PluginMM.packageControl.model.GetEquipNumberByID(m_ticket_equipid, false);

		Log.LogInfo("ticket equipid:{0}", m_ticket_equipid);
		
		// With no tickets, the shot is sent only after the gold purchase is confirmed.
		if(countget <= 0)
		{
			Action callback = () =>
			{
				m_model.SendCommonShoot(ShootModel.common_shoot_tangguo, iteminfo.id, m_select_bullet_type, 0);
			};
				
			buyNum(callback);
		}
		else
		{
			m_model.SendCommonShoot(ShootModel.common_shoot_tangguo, iteminfo.id, m_select_bullet_type, 0);
		}
	}
}
