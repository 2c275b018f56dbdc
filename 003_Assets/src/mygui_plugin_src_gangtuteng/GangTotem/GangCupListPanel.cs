/*
 * Shows the gang cup rewards held by the model and redraws whenever the model's OnCupUpdate event
 * fires; it subscribes in OnInit and unsubscribes in OnTerm. OnShow resets the selection to 1,
 * sends a cup info request and redraws at once. When cup_state is not 1, updateview shows a
 * four-slot preview with selectable toggles and a description. Otherwise it shows the cups listed
 * in detail_cup with a get button. Toggle changes in list2 update the description, and clicking
 * buttonget asks the model to send the claim.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class GangCupListPanel:MyPanel2
{

	protected override void OnInit()
	{
		m_model=PluginMM.gangtuteng.model;
		m_model.OnCupUpdate += this.updateview;
	
		m_getbtnGO=FindChild("buttonget");
		
		m_awardboxGo=FindChild("awardbox");
		m_itemlist1=m_awardboxGo.FindChild("list1");
		m_itemlist2=m_awardboxGo.FindChild("list2");
		m_itemtemplist=m_awardboxGo.FindChild("item");
		// The template container stays hidden; its children are only cloned into slots.
		m_itemtemplist.SetActive(false);
		m_infoGO=FindChild("powerdesc");
		m_tipGO=FindChild("tips");

	}

	protected override void OnTerm()
	{
		m_model.OnCupUpdate -= this.updateview;
	}
	
	protected override void OnShow()
	{
		this.m_selectindex=1;
		PluginMM.gangtuteng.model.SendGetCupInfo();
		this.updateview();
	}

	/// <summary>
	/// Empties destgo, then clones the template child named "item"+ranktype into it (ranktype 2
	/// clones "item2"). Passing false to SetParent keeps the clone's local layout, so it sits at
	/// the slot's origin.
	/// </summary>
	public static GameObject copyitem(GameObject destgo,GameObject srcgo,int ranktype)
	{
		GameObject o = mygui_ext.FindChild(srcgo,"item"+ranktype);
		Transform destparent=destgo.transform;
		for(int i=0; i<destparent.childCount; i++)
		{
			Transform pT=destparent.GetChild(i);
			GameObjectUtils.Destroy(pT.gameObject);
		}
		GameObject newgo= Object.Instantiate(o) as GameObject;
		(newgo.transform as RectTransform).anchoredPosition3D=new Vector3(0,0,0);
		
		newgo.SetActive(true);
		newgo.transform.SetParent(destgo.transform,false);
		return newgo;
	}

	private void updateview()
	{
		GameObject itemlist;
		GameObject itemgo;
		GameObject slotgo;
		PackGangTotem.GangTotemCup cup;
		int rankindex;

		// A hidden panel skips the redraw; OnShow redraws when it opens again.
		if(!base.Visible)
		{
			return;
		}
		if(this.m_model.cup_info==null)
		{
			return;
		}
		this.m_itemlist1.SetActive(false);
		this.m_itemlist2.SetActive(false);
		if(this.m_model.cup_state!=1)
		{
			itemlist=this.m_itemlist2;
			itemlist.SetActive(true);
			this.m_tipGO.SetActive(true);
			mygui_ext.SetText(this.m_tipGO,Lang.GetString("cup.tips"));
			this.m_infoGO.SetActive(true);
			this.m_getbtnGO.SetActive(false);
			// All four preview slots get a clone, and only the first three get a particle effect.
			for(int i=1; i<=4; i++)
			{
				slotgo=mygui_ext.FindChild(itemlist,"item"+i);
				slotgo.SetActive(true);
				itemgo=copyitem(slotgo,this.m_itemtemplist,i);
				base.ClearEffect(itemgo);
				if(i==1)
				{
					base.PlayEffect("effectid_4125", itemgo, Vector2.zero, 0f, -5);
				}
				else if(i==2)
				{
					base.PlayEffect("effectid_4126", itemgo, Vector2.zero, 0f, -5);
				}
				else if(i==3)
				{
					base.PlayEffect("effectid_4127", itemgo, Vector2.zero, 0f, -5);
				}
				// The clone is renamed to the slot name so OnChange can read the index back from
				// it.
				itemgo.name="item"+i;
				itemgo.GetComponent<Toggle>().interactable=true;
				itemgo.GetComponent<Toggle>().group=itemlist.GetComponent<ToggleGroup>();
				mygui_ext.SetText(mygui_ext.FindChild(itemgo,"lab1"),"");
				mygui_ext.SetSprite(mygui_ext.FindChild(itemgo,"icon"),m_model.getcupicon(i,4));
			}
			// Selects item1 to match the index 1 that OnShow sets.
			itemlist.GetComponent<ToggleGroup>().SelectItemById("item1");
		}
		else
		{
			if(this.m_model.cup_info.detail_cup==null)
			{
				return;
			}
			int num=this.m_model.cup_info.detail_cup.Count;
			this.m_tipGO.SetActive(false);
			// An even cup count uses list2 and an odd count uses list1, so three cups go to list1.
			if(num%2<=0)
			{
				itemlist=this.m_itemlist2;
			}
			else
			{
				itemlist=this.m_itemlist1;
			}
			this.m_infoGO.SetActive(false);
			this.m_getbtnGO.SetActive(true);
			mygui_ext.SetChildsActive(itemlist,false);
			// Slots item1 through itemnum must exist in the chosen list.
			for(int i=1; i<=num; i++)
			{
				cup=this.m_model.cup_info.detail_cup[i-1];
				slotgo=mygui_ext.FindChild(itemlist,"item"+i);
				slotgo.SetActive(true);
				rankindex=this.m_model.getrankIndex(cup.gang_rank);
				itemgo=copyitem(slotgo,this.m_itemtemplist,rankindex);
				base.ClearEffect(itemgo);
				if(rankindex==1)
				{
					base.PlayEffect("effectid_4125", itemgo, Vector2.zero, 0f, -5);
				}
				else if(rankindex==2)
				{
					base.PlayEffect("effectid_4126", itemgo, Vector2.zero, 0f, -5);
				}
				else if(rankindex==3)
				{
					base.PlayEffect("effectid_4127", itemgo, Vector2.zero, 0f, -5);
				}
				// Won cups are display only, so they cannot be selected.
				itemgo.GetComponent<Toggle>().interactable=false;
				mygui_ext.SetText(mygui_ext.FindChild(itemgo,"lab1"),Lang.GetString("50007")+cup.gang_rank);
				mygui_ext.SetSprite(mygui_ext.FindChild(itemgo,"icon"),m_model.getcupicon(rankindex,cup.type_id));
			}
		}
		itemlist.SetActive(true);
		this.updateinfo();
	}

	private void updateinfo()
	{
		// With m_selectindex 2, this reads the string "cup.powerdesc2".
		string text=Lang.GetString("cup.powerdesc"+this.m_selectindex);
		mygui_ext.SetText(this.m_infoGO,text);
	}
	
	protected override void OnChange(string id)
	{
		string text;
		if (!(id=="list2"))
		{
			return;
		}
		text=m_itemlist2.GetComponent<ToggleGroup>().GetSelectedItem().name;
		// Turns the selected toggle's "item"+i name back into the slot index used for the
		// description key.
		this.m_selectindex=StringUtils2.SplitInt(text,"item");
		this.updateinfo();
	}
	
	protected override void OnClick(string id)
	{
		if (!(id=="buttonget"))
		{
			return;
		}
		PluginMM.gangtuteng.model.SendGetCup();
	}

	private GameObject m_itemlist1;
	private GameObject m_itemlist2;
	private GameObject m_itemtemplist;
	private GameObject m_awardboxGo;
	private GameObject m_tipGO;
	private GameObject m_getbtnGO;
	private GameObject m_infoGO;
	private GangTutengModel m_model;
	/// <summary>
	/// Holds the selected preview slot, starting at 1.
	/// </summary>
	private int m_selectindex;
}
