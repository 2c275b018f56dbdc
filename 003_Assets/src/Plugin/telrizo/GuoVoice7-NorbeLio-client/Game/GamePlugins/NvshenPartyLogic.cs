/*
 * Drives the panel for a timed party event. In the pre-party scene it counts down to the opening;
 * during the party it shows the current round's tab, its timer and round-specific content. OnShow
 * subscribes four model events and OnHide removes them, and each handler also returns early when
 * the panel is not Visible. Drop events add items to a gift list and animate them falling.
 * Clicking an item sends a join request, and the matching join result removes that item by
 * gen_time.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using mygui2;
using PackGoddessParty;
using entity;

class NvshenPartyLogic : MyPanel2 
{
	/// <summary>
	/// Cached in OnInit; the handlers read _pre_data, _main_data, _drop_info and _join_info from
	/// it, while OnShow and OnHide subscribe through PluginMM.party.model directly.
	/// </summary>
	NvshenPartyModel _model;
	/// <summary>
	/// Looked up lazily on first use by ReceiveReward or GetRewardResult; GiftRain relies on it
	/// already being set by ReceiveReward.
	/// </summary>
	UnityEngine.UI.List _gift_list;
	/// <summary>
	/// Incremented for each drop so every GiftRain task gets its own name ("giftrain1",
	/// "giftrain2", ...).
	/// </summary>
	int giftcount;
    SimpleEffect _shaizi_init = null;//初始骰子点数的特效
    /// <summary>
    /// Lets PlayShaizi start once per thrown result; it is reset to false while throw_value_total
    /// is 0, so the next throw plays again.
    /// </summary>
    bool playshaizi = false;
    /// <summary>
    /// Limits SetTanmuWordOnce to a single call for round 2; OnShow resets it.
    /// </summary>
    bool setquiztanmu = false; 

    protected override void OnInit() 
	{
		playshaizi = false;
		_model = PluginMM.party.model;
		_shaizi_init = null;
	}

	protected override void OnShow() 
	{
		PluginMM.party.model.OnReceivePreData += UpdatePreUI;
		PluginMM.party.model.OnRecvMainData += UpdatePartyUI;
		PluginMM.party.model.OnDropReward += ReceiveReward;
		PluginMM.party.model.OnReceiveReward += GetRewardResult;

		// Draws whatever data the model already holds, instead of waiting for the next event.
		UpdateUI ();
        setquiztanmu = false;
	}

	protected override void OnHide() 
	{
		PluginMM.party.model.OnReceivePreData -= UpdatePreUI;
		PluginMM.party.model.OnRecvMainData -= UpdatePartyUI;
		PluginMM.party.model.OnDropReward -= ReceiveReward;
		PluginMM.party.model.OnReceiveReward -= GetRewardResult;

	}
    public override bool OnPressBack()
    {
		return true;
    }
	void UpdateUI()
    {
		if (!Visible)
			return;

		// Picks the view from the current scene's sort id; in any other scene the panel is left
		// unchanged.
		if (PluginMM.scene.model.scene_base.scene_sort_id == (int)entity.SceneDefs.SCENE_SORT_ID_GODDESS_PARTY) 
        {
			UpdatePartyUI ();	
		} 
		else if (PluginMM.scene.model.scene_base.scene_sort_id == (int)entity.SceneDefs.SCENE_SORT_ID_GODDESS_PARTY_PRE) 
        {
			UpdatePreUI ();
		} 
	}

	void UpdatePreUI()
    {
		if (!Visible)
			return;

		if (_model._pre_data == null)
			return;
		
		long cur = TimeUtils.GetServerTimeSec ();
		// Once open_time has passed, the pre view is not drawn; the main-data updates take over
		// from there.
		bool  isopen = _model._pre_data.open_time < cur; 

		if (isopen) 
			return;

		FindChild ("item/txt_guide", false, true).SetActive (true);
		FindChild ("item/panel_open", false, true).SetActive (false);
		FindChild ("party/panel_open", false, true).SetActive (false);

		mygui_ext.SetText (FindChild ("item/txt_street_name", false, true), DB.SceneBaseMap [_model._pre_data.scene_id].title);

		// Guarded so repeated pre-data events do not start a second countdown.
		if (!IsTaskRuning ("pre_count_down")) 
        {
			StartTask ("pre_count_down", PreCountDown());
		}
	}

	void UpdatePartyUI()
    {
		if (!Visible) 
        {
            return;
        }

		if (_model._main_data == null) 
        {
			return;
		}

		FindChild ("item/txt_guide", false, true).SetActive (false);
		FindChild ("item/panel_open", false, true).SetActive (true);
        // Deactivates every child of item/panel_open; the round-specific code below activates only
        // what it uses.
        mygui_ext.SetChildsActive(FindChild("item/panel_open", false, true), false);

        // For example, sort_id 3 gives "2", so the tab path is "party/div_2"; any sort_id outside
        // 1..4 gives an empty id.
        string div_tab = GetTabId (_model._main_data.sort_id);
        FindChild ("party/div_"+ div_tab, false, true).SetActive (true);

		mygui_ext.SetText (FindChild ("party/div_" + div_tab + "/txt_tips", false, true),
			Lang.GetString("nvshen_game_open_tips", _model._main_data.order_by, _model._main_data.total_num
				,Lang.GetString("nvshen_reward_giftname_"+_model._main_data.sort_id)));

		// The task name includes sort_id, so each round has its own countdown. Unlike the pre
		// countdown, it is started on every main-data update without an IsTaskRuning check.
		StartTask ("party_count_down" + _model._main_data.sort_id, PartyCountDown(_model._main_data.sort_id));
		FindChild ("party/panel_open", false, true).SetActive (false);

        if (_model._main_data.sort_id == 2)
        {
            if (!setquiztanmu)
            {
                setquiztanmu = true;
                PluginMM.party.SetTanmuWordOnce ();
            }

            // Round 2 shows the text of the question whose id equals answer_question_id.
            mygui_ext.SetText(FindChild("party/panel_guider/txt_tips", false, true), DB.GoddessPartyQuestionBankList.Find(x => x.id == _model._main_data.answer_question_id).content);
        }
        else if (_model._main_data.sort_id == 4)
        {
            // Round 4 shows the real value once it is nonzero; until then it shows a
            // four-character mask.
            if ((_model._main_data.guess_number_real_value ?? 0) != 0)
            {
                mygui_ext.SetText(FindChild("party/panel_words/txt_round", false, true), (_model._main_data.guess_number_real_value ?? 0).ToString());
            }
            else
            {
				char[] order_by = new char[4];

				for (int i = 0;i < 4;i++) 
                {
					order_by [i] = '?';
				}

				// guess_number_order_by is 1-based. For example, order_by 2 with value 7 gives
				// "?7??". A position outside 1..4, or a value with more than one digit, leaves all
				// four as "?".
				int guess_pos = (_model._main_data.guess_number_order_by ?? 0) - 1;
				string guess_val = (_model._main_data.guess_number_value ?? 0).ToString();
				if (guess_pos >= 0 && guess_pos < order_by.Length && guess_val.Length == 1)
					order_by[guess_pos] = guess_val[0];
				mygui_ext.SetText (FindChild ("party/panel_words/txt_round", false, true), new string(order_by));  
            }
        }

		if (_model._main_data.sort_id == 3) 
        {
			FindChild ("party/panel_open", false, true).SetActive (true);

            // A total of 0 means the dice are not thrown yet. The waiting tip and dice5 are shown,
            // and the waiting effect and drop animation start only while no waiting effect exists.
            if ((_model._main_data.throw_value_total ?? 0) == 0)
            {
                mygui_ext.SetText(FindChild("party/panel_guider/txt_jufu", false, true), Lang.GetString("nvshen_wait_open_tips"));

                GameObject lingdang = FindChild("party/dice5", false, true);
                lingdang.SetActive(true);
                playshaizi = false;

                if (_shaizi_init == null)
                {
				    _shaizi_init = PlayEffect ("effect/ui/shaizi_shang", lingdang, Vector2.zero, 0, -5);
                    StartTask ("drop_shaizi", PlayDropShaizi());
                }
            }
            else
            {
                // Once a total arrives, the waiting effect is stopped, dice5 is hidden and the
                // throw animation starts once.
                if (_shaizi_init != null) 
                {
			        _shaizi_init.StopNow ();
                    _shaizi_init = null;
		        }

                FindChild("party/dice5", false, true).SetActive(false);

                if (playshaizi == false)
                {
                    playshaizi = true;
                    StartTask("wavepanel", PlayShaizi());
                }
            }
        }
        else
        {
            // Any other round stops a waiting effect left over from round 3.
            if (_shaizi_init != null) 
            {
			    _shaizi_init.StopNow ();
                _shaizi_init = null;
		    }
        }

		object[] parmas = {
			"party time: ", TimeUtils.GetServerTimeSec(),
			" begin_time = ",_model._main_data.begin_time, " end_time = ",_model._main_data.end_time," sort_id = ",_model._main_data.sort_id,
			" total_num = ",_model._main_data.total_num," order_by = ",_model._main_data.order_by
		};
		Log.LogInfo(string.Concat(parmas));
    }

	/// <summary>
	/// index points into _model._drop_info. The new list item gets that drop as its data, an effect
	/// chosen by drop_equip_type (1 or anything else), and its own fall animation.
	/// </summary>
	void ReceiveReward(int index)
    {
		if (!Visible)
			return;
                            
		if (_gift_list == null) 
        {
            _gift_list = FindChild<UnityEngine.UI.List>("nvshendating/gift_list", false, true);
		}            

		if (_model._drop_info == null)
			return;

        Log.LogInfo(string.Format("Item_Gen:{0} Equip_Type:{1} Game_Type:{2}", _model._drop_info [index].gen_time, _model._drop_info [index].drop_equip_type, _model._drop_info [index].sort_id));

		giftcount++;

        GameObject item = _gift_list.AddItem ();
		mygui_ext.SetData (item, _model._drop_info [index]);		
		
        if (_model._drop_info [index].drop_equip_type == 1) 
        {
			BaseApp.simpleEffect.AddEffect ("effect/ui/nvshen_book",Vector3.zero,0.2f,0.0f,null,item.transform);
		}else {
			BaseApp.simpleEffect.AddEffect ("effect/ui/nvshen_sprit",Vector3.zero,0.2f,0.0f,null,item.transform);
		}

        StartTask ("giftrain"+giftcount,GiftRain(item)); 
	}

	void GetRewardResult(int index)
    {
        // Handles the join result at index. A null drop_equip_type ends here, a nonzero type opens
        // the hongbao panel, and 0 shows a tip with the equipment title and count.
        PackGoddessParty.PKB2C_GODDESS_PARTY_ACT_JOIN item = _model._join_info[index];

        if (item.drop_equip_type == null)
        {
            return;
        }

        Log.LogInfo(string.Format("Join_Gen:{0} Equip_Id:{1} Equip_Num:{2}", item.gen_time, item.equip_id, item.equip_num));

        if (item.drop_equip_type != 0)
        {
            NvshenHongbaoPanel.ShowPanel(item);
        }
        else
        {                   
            BaseMM.notice.ShowTip(Lang.GetString("nvshen_giftarrive", DB.EquipBaseMap[item.equip_id ?? 0].title, item.equip_num ?? 0));
        }   

		if (_gift_list == null) 
        {
            _gift_list = FindChild<UnityEngine.UI.List>("nvshendating/gift_list", false, true);
		}

		// Removes only the first list item whose drop has the same gen_time as the result.
		for (int i = 0; i < _gift_list.ItemCount; i++) 
        {      
            //找到对应的掉落品
            PKB2C_GODDESS_PARTY_EQUIP_DROP drop = (PKB2C_GODDESS_PARTY_EQUIP_DROP)mygui_ext.GetData(_gift_list.GetItem(i));
            if (drop.gen_time == item.gen_time)
            {
                _gift_list.RemoveItem(i);
                break;
            }
		}
	}

	/// <summary>
	/// Places the item at a random x within the list's width, then moves it down in 100 equal steps
	/// to -height. For example, a height of 500 moves 5 units per step. After a long wait the item
	/// is removed from the list.
	/// </summary>
	IEnumerator GiftRain(GameObject item)
    {
        RectTransform ScrollRect = _gift_list.GetComponent<RectTransform>();
		
		float width = ScrollRect.rect.width;
		float height = ScrollRect.rect.height;

		int i = 0;
		float posx = UnityEngine.Random.Range (0,width);
		item.GetComponent<RectTransform>().anchoredPosition = new Vector2(posx, 0);

		while (i < 100) 
        {
			i++;

            // Unity's == null is also true for a destroyed object, for example one already removed
            // by GetRewardResult, so the movement stops.
            if (item == null)
            {
                break;
            }

            item.GetComponent<RectTransform>().anchoredPosition = new Vector2(posx, -i * height / 100);
			
			yield return 50;
		}

		yield return 30000;

		if (item == null)
		{
			yield return null;
		}

		_gift_list.RemoveItem(item);
		yield return null;
    }

	/// <summary>
	/// Writes the remaining seconds into the street-name text, replacing the title set by
	/// UpdatePreUI, until open_time is reached.
	/// </summary>
	IEnumerator PreCountDown()
    {
		while (true)
        {
			int server_time = TimeUtils.GetServerTimeSec();

			if (_model._pre_data.open_time - server_time <= 0)
 				yield break;

			mygui_ext.SetText (FindChild ("item/txt_street_name",false,true), Lang.GetString("nvshen_wait_pretimer_tips",(_model._pre_data.open_time - server_time)));
			yield return 500;
		}
    }

    /// <summary>
    /// Reads _model._main_data on every tick, so a changed end_time is picked up. The timer text
    /// ends at "0" when time runs out.
    /// </summary>
    IEnumerator PartyCountDown(int sort_id) 
    {
		string div_tab = GetTabId(sort_id);
		while (true)
        {
			int server_time = TimeUtils.GetServerTimeSec();

			if (_model._main_data.end_time > server_time) 
            {
				mygui_ext.SetText (FindChild ("party/div_" + div_tab + "/txt_timer", false, true), (_model._main_data.end_time - server_time).ToString());
				yield return 500;
			} 
            else 
            {
				mygui_ext.SetText (FindChild ("party/div_" + div_tab + "/txt_timer", false, true), "0");
				yield return null;
				yield break;
			}
		}
	}


	/// <summary>
	/// Moves dice5 down 3.2 units per step over 50 steps, 156.8 units in all by the last step. Its
	/// button stays non-interactable until the fall ends.
	/// </summary>
	IEnumerator PlayDropShaizi() 
    {
		GameObject lingdang = FindChild("party/dice5", false, true);
		float y = lingdang.GetComponent<RectTransform>().anchoredPosition.y;
		float x = lingdang.GetComponent<RectTransform>().anchoredPosition.x;

		lingdang.GetComponent<Button>().interactable = false;

		for (int i = 0; i < 50; i++) 
        {
			lingdang.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y - i * 3.2f);
			yield return 50;
		}

		lingdang.GetComponent<Button>().interactable = true;
		yield return null;
	}

    protected override void OnClick(string id)
    {
        if (id == "help")
        {
            NvshenHelpPanel.ShowPanel();
        }

		// Sends the clicked drop's sort_id, drop_equip_type and gen_time as a join request; the
		// result comes back through OnReceiveReward to GetRewardResult.
		if (id.StartsWith ("dropitem")) 
        {
			var data = mygui_ext.FindData<PKB2C_GODDESS_PARTY_EQUIP_DROP>(_cur_sender);

			Log.LogInfo("Time: "+data.gen_time + " IsBook: "+data.drop_equip_type+"  Game_Type" +data.sort_id);  
            _model.SendC2PKB_GODDESS_PARTY_ACT_JOIN(data.sort_id, data.drop_equip_type, data.gen_time);  //领取            
		}
		else if (id == "jumppanel")
        {
			// Sends a join request for round 3 with a zero type and gen_time.
			_model.SendC2PKB_GODDESS_PARTY_ACT_JOIN(3,0,0);
		}

	}

    /// <summary>
    /// Each die's effect name is a fixed base number plus its throw value minus 1, so values 1 to 6
    /// select six consecutive effect names. After the total is shown and a wait passes, all four
    /// effects are stopped.
    /// </summary>
    IEnumerator PlayShaizi() 
    {
		List<SimpleEffect> effects = new List<SimpleEffect>();
		SimpleEffect effect;

		GameObject dice1 = FindChild ("party/panel_guider/dice1",false,true);
		effect = PlayEffect ((34074201 + _model._main_data.throw_value_1 - 1).ToString(), dice1, Vector2.zero, 5, -5);
		effects.Add(effect);

		GameObject dice2 = FindChild ("party/panel_guider/dice2",false,true);
		effect = PlayEffect ((34074201 + _model._main_data.throw_value_2 - 1).ToString(), dice2, Vector2.zero, 5, -5);
		effects.Add(effect);

		GameObject dice3 = FindChild ("party/panel_guider/dice3",false,true);
		effect = PlayEffect ((34074201 + _model._main_data.throw_value_3 - 1).ToString(), dice3, Vector2.zero, 5, -5);
		effects.Add(effect);

		GameObject dice4 = FindChild ("party/panel_guider/dice4",false,true);
		effect = PlayEffect ((34074201 + _model._main_data.throw_value_4 - 1).ToString(), dice4, Vector2.zero, 5, -5);
		effects.Add(effect);

		mygui_ext.SetText (FindChild ("party/panel_guider/txt_jufu", false, true), Lang.GetString("nvshen_game3_tips", _model._main_data.throw_value_total));

		yield return 3000;

		foreach (SimpleEffect item in effects) 
        {
			item.StopNow ();
		}
		effects.Clear();

		yield return null;
	}

	/// <summary>
	/// Maps sort_id 1, 2, 3 and 4 to tab ids "0" to "3"; every other value returns an empty string.
	/// </summary>
	string GetTabId(int sort_id) 
    {
		string div_id="",div_tab  = "";

		switch (sort_id) {
		case 1:
			div_id = "0";
			break;
		case 2:
			div_id = "1";
			break;
		case 3:
			div_id = "2";
			break;
		case 4:
			div_id = "3";
			break;
		default:
			break;
		}

        div_tab = div_id;
        return div_tab;
	}
}
