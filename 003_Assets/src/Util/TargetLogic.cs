/*
 * Fills the target screen from the target model. OnInit finds the child objects and subscribes
 * updateview to the model's update event, and OnTerm unsubscribes it. On show and on each update
 * while visible, updateview takes one of two layouts. Below peerage 31 it shows the current and
 * next title boxes over a sorted task list. Otherwise it shows one title box. Clicks either ask
 * the model for an upgrade or send a task's button to a daily-task function or an item source.
 */
using UnityEngine;
using System.Collections.Generic;
using entity;
using mygui2;

public class TargetLogic : UILogic
{
	private  GameObject m_upcontent ;
	private  GameObject m_fullcontent;
	private GameObject m_leftbox;
	private GameObject m_rightbox;
	private GameObject m_midbox;
	private UnityEngine.UI.List m_targetList;
 protected override void OnInit()
	{
		m_upcontent = FindChild("cur_task", false);
		m_targetList = mygui_ext.FindChild(m_upcontent, "list", false).GetComponent<UnityEngine.UI.List>();
		m_fullcontent = FindChild("background", false);
		m_leftbox = FindChild("sort_1", false);
		m_rightbox = FindChild("sort_3", false);
		m_midbox = FindChild("sort_2", false);
		PluginMM.target.model.OnTargetUpdate += updateview;
	}

	protected override void OnTerm()
	{
		PluginMM.target.model.OnTargetUpdate -= updateview;
	}
	
	/// <summary>
	/// Icon, reward text and bonus rows come from the TargetBaseMap entry for level; a zero bonus
	/// hides its row.
	/// </summary>
	void updateTitleBox(int level , GameObject box){
		var info = DB.TargetBaseMap[level];
		mygui_ext.SetSprite(mygui_ext.FindChild(box, "title_image", false), "UI/Childs/" +info.title_reward);
		
		mygui_ext.FindChild(box, "content", false).SetTextByArgs(HashtableUtils.GetInt(info.fight_addi_effect,"reward"));
		
		if(info.nei_hp_add == 0f){
			mygui_ext.FindChild(box, "neiliu_", false).SetActive(false);
		}else{
			mygui_ext.FindChild(box, "neiliu_", false).SetActive(true);
			// Bonuses are fractions shown as whole numbers, so 0.15 becomes 15.
			mygui_ext.FindChild(box, "neiliu_", false).SetTextByArgs(System.Convert.ToInt32(info.nei_hp_add*100));
		}
		
		if(info.wai_hp_add == 0f){
			mygui_ext.FindChild(box, "waigong_", false).SetActive(false);
		}else{
			mygui_ext.FindChild(box, "waigong_", false).SetActive(true);
			mygui_ext.FindChild(box, "waigong_", false).SetTextByArgs(System.Convert.ToInt32(info.wai_hp_add*100));
		}
		
		if(info.fight_hp_add == 0f) {
			mygui_ext.FindChild(box, "zhanli_", false).SetActive(false);
		}else{
			mygui_ext.FindChild(box, "zhanli_", false).SetActive(true);
			mygui_ext.FindChild(box, "zhanli_", false).SetTextByArgs(System.Convert.ToInt32(info.fight_hp_add*100));
		}
	}
	
	void updateItem(GameObject item , Target info){
		TargetDetail m_info = DB.TargetDetailMap[info.id];
		mygui_ext.SetSprite(mygui_ext.FindChild(item, "ico_task", false), m_info.pic);
		bool is_show = false;
		// With the flag at 1, progress is appended while value is at most target_value1, so value
		// 3 and target 5 give "title(3/5)". Otherwise the plain title shows.
		if(m_info.is_schedule_visible == 1){
			is_show = info.value > m_info.target_value1;
		}else{
			is_show = true;
		}
		if(is_show){
			mygui_ext.FindChild(item, "title" , false).SetText(m_info.target_title);
		}else{
			mygui_ext.FindChild(item, "title" , false).SetText(m_info.target_title + "(" + info.value  +"/"+m_info.target_value1 +")");
		}
		if(info.status == 0){
			mygui_ext.FindChild(item, "task_over", false).SetActive(false);
			mygui_ext.FindChild(item, "boxingle_over", false).SetActive(true);
		}else{
			mygui_ext.FindChild(item, "task_over", false).SetActive(true);
			mygui_ext.FindChild(item, "boxingle_over", false).SetActive(false);
		}
		// Stores the detail record on the button so OnClick can read it back.
		mygui_ext.FindChild(item, "boxingle_over", false).SetData(m_info);
	}
	
	/// <summary>
	/// Puts status 0 before status 1, and otherwise orders by ascending id. For example (status 1,
	/// id 2) against (status 0, id 9) gives 1.
	/// </summary>
	int sortItem(Target itema , Target itemb){
		int  re;
		if(itema.status == 0){
			if(itemb.status == 1){
				re = -1;
			}else{
				re = itema.id - itemb.id;
			}
		}else{
			if(itema.status == 1 && itemb.status == 0){
				re = 1;
			}else{
				re = itema.id - itemb.id;
			}
		}
		return re;
	}
	
	void updateview(){
		// Updates are skipped while hidden; OnShow redraws on the next display.
		var visible = base.Visible;
		if(visible == false){
			return;
		}
		var m_type = PluginMM.target.model.CurPeerage;
		// At 31 and above only the current level is shown, in the middle box.
		if(m_type < 31){
			m_upcontent.SetActive(true);
			m_fullcontent.SetActive(false);
			updateTitleBox(m_type,m_leftbox);
			updateTitleBox(m_type + 1,m_rightbox);
			
			m_targetList.RemoveAllItems(false);
			
			// Stays true only if no task has status 0, and an empty list leaves it true; it then
			// shows the upgrade finger.
			bool is_show = true;
			var list = PluginMM.target.model.TargetTask;
			
			// Sorts the returned list in place, before the items are built.
			list.Sort(sortItem);
			
			Log.LogInfo("hell list item count=>{0}",list.Count);
			
			for(int i=0; i< list.Count; i++){
				var item = m_targetList.AddItem();
				updateItem(item , list[i]);
				if(list[i].status == 0){
					is_show = false;
				}
			}
			
			mygui_ext.FindChild(m_upcontent, "ictask_finger", false).SetActive(is_show);
		}else{
			m_upcontent.SetActive(false);
			m_fullcontent.SetActive(true);
			updateTitleBox(m_type,m_midbox);
		}
	}
	
 protected override void OnShow()
	{
		updateview();
	}

	
 protected override void OnClick(string id)
	{
		switch(id){
			case  "ictask_finger" :
				PluginMM.target.model.SendUpgrade();
				break;
			case "boxingle_over" :
				// Reads the record stored by updateItem. A strong_type of 0 opens the op_code
				// function; any other value goes to ShowItemGet.
				var task = mygui_ext.GetData(_cur_sender) as TargetDetail;
				if(task.strong_type == 0){
					PluginMM.dailytask.GotoFunction(task.op_code,0,0);
					break;
				}
				PluginMM.packageControl.ShowItemGet(task.strong_type);
				break;
			default :
				break;
		}
	}
	
	
}
