/*
 * Shows the pets in DB.PetBaseList in one of two views. One is an info list with a detail card;
 * the other is a map grid built in rows of four. updateUI filters the pets into m_showpetlist,
 * turns on one view and fills it. Clicks on back, petmapago or a "red" item flip ShowMapView and
 * run a slide tween as the task "petmapshow". m_selectPetid carries the chosen pet from the map
 * into the info view, where that pet is selected and shown on the card. OnShow looks up the child
 * controls, so it must run before updateUI.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

class PetMapPanel : MyPanel2
{

	private List m_petmaplist ;
	private List m_petinfoList ;
	private GameObject m_petmapView ;
	private GameObject m_petInfoView ;
	private GuiSceneRoom m_backani ;
	private ScrollRect m_petinfoScrollview ;
	private PetCardLogic m_petcard ;

	protected override void OnInit()
	{
		// The background room is loaded from the "bg_boss" prefab and rendered into this panel's
		// own RawImage.
		m_backani = CustomRoom.CreateRoom<GuiSceneRoom>("bg_boss");
		string bg ;
		bg = resource.PrefabBundle.GetResName("bg_boss") ;
		m_backani.LoadScene(bg);

		m_backani.SetImage(gameObject.GetComponent<RawImage>());

		m_petcard.initCard();
	}

	public bool ShowMapView = false ;
	public int pettypenum = 0;

	protected override void OnShow()
	{
		m_petmaplist = FindChild<List>("petmaplist");
		m_petmaplist.isDynamic = true;

		m_petmapView = FindChild("petmapview");

		m_petInfoView = FindChild("petinfoview");

		m_petinfoScrollview = FindChild<ScrollRect>("Scroll View");
		m_petinfoList = m_petinfoScrollview.FindChild<List>("Viewport/Content/pinfo_list");
		m_petinfoList.isDynamic = true ;

		// The toggle group is found on the same path as the info list, and OnChange reads its
		// selected toggle.
		m_petmapToggleGroup = m_petinfoScrollview.FindChild<ToggleGroup>("Viewport/Content/pinfo_list");
		// This runs before updateUI, so the count comes from the previous filtering, which is 0 on
		// the first show.
		updateHuanshouTypeNum();
		updateUI();
	}

	void updateHuanshouTypeNum()
	{
		string pettypestr = Lang.GetString("ui-petlist2-petmaptype");
		string str = string.Format(pettypestr, pettypenum, m_showpetlist.Count);
		FindChild<Text>("petmaptype").SetText(str);

	}

	void updateUI()
	{
		m_showpetlist.Clear();

		bool isOpenUpQuality = PluginMM.pet_strong_ctrl.IsOpenPetUpQuality();
		Log.LogInfo("IsOpenPetUpQuality {0}", isOpenUpQuality);

		entity.PetBase item ;
		bool isshow ;
		int i = 0 ;

		for ( i = 0; i < DB.PetBaseList.Count; ++i)
		{
			item = DB.PetBaseList[i] ;
			// A pet of quality 4 or more passes only while up-quality is open; quality 3 always
			// passes.
			isshow = item.quality >= 4 ? isOpenUpQuality : true ;
			if(isshow == false) continue;
			// The map view keeps only pets with aptitude 5 or more, while the info view keeps
			// every pet that passed the quality check.
			isshow = ShowMapView ? item.aptitude >= 5 : true ;
			if(isshow == false) continue;
			m_showpetlist.Add(item);
		}
		
		// Only one of the two views is active at a time, and only the active one is rebuilt.
		if(ShowMapView == false){
			m_petmapView.SetActive(false);
			m_petInfoView.SetActive(true);
			updatePetinfoView();
		}
		else{
			m_petmapView.SetActive(true);
			m_petInfoView.SetActive(false);
			updatePetmapView();
		}
	}

	List<entity.PetBase> m_showpetlist  = new List<entity.PetBase>() ;
	void updatePetmapView()
	{
		FindChild("back").SetActive(true);
		FindChild("petmapago").SetActive(false);

		m_petmaplist.RemoveAllItems(false);

		//加载精灵列表
		int PETMAP_LIST_NUM = 4 ;
		int petmapLineNum = 0;
		// Integer division drops any partial row, so 10 pets give 2 rows and the last 2 pets are
		// left out of the map.
		petmapLineNum = m_showpetlist.Count / PETMAP_LIST_NUM;

		int _y = 0;
		int _x = 0;
		int item_index = 0;
		var list = new List<List<entity.PetBase>>();
		var petinfoarr = new List<entity.PetBase>() ;

		for (_y = 0; _y < petmapLineNum; _y++)
		{
			petinfoarr = new List<entity.PetBase>();

			// The literal 4 matches PETMAP_LIST_NUM, so every inner list holds exactly four pets.
			for (_x = 0; _x < 4; _x++)
			{
				item_index = (_y * PETMAP_LIST_NUM) + _x;
				//加载精灵数据到list控件
				petinfoarr.Add(m_showpetlist[item_index]);
			}
			list.Add(petinfoarr);
		}

		m_petmaplist.UpdateItems<List<entity.PetBase>>(list,updatePetMapLine,0);
	}

	/// <summary>
	/// Renders one map row. After the loop, quality and aptitude hold the fourth pet's values, and
	/// those set the row background and the aptitude label.
	/// </summary>
	void updatePetMapLine(GameObject item, List<entity.PetBase> petinfoarr)
	{
		int quality = 1 ;
		int aptitude = 1 ;

		List petlist = item.FindChild<List>("petlist");
		petlist.RemoveAllItems(false);
		//因为一行只有4个 所以就是0-4
		for (int i = 0; i < 4; i++)
		{
			var petinfo = petinfoarr[i];
			quality = petinfo.quality;
			aptitude = petinfo.aptitude;
			int pic_id = petinfo.pic_id ;
			var list_item = petlist.AddItem();
			list_item.SetData(petinfo);
			var nick = list_item.FindChild<Text>("Text");
			var head = list_item.FindChild<RawImage>("minhead");
			var quality_img = list_item.FindChild<Image>("bg0");
			nick.SetText(petinfo.nick);
			nick.SetPetNickByQuality(petinfo.quality);
			// The bar sprite is offset by one, so quality 2 selects "pet-info-bar-3".
			quality_img.SetSprite("pet-info-bar-"+ (quality+1));
			head.SetRawImage(pic_id.ToString());
		}
		item.FindChild<Image>("minbg").SetSprite("bg_preset_" + quality);
		item.FindChild<Text>("aptitude").SetText(aptitude.ToString());
	}
	
	protected override void OnTerm()
	{
		if (m_backani)
		{
			m_backani.Destroy();

		}
		m_backani = null;
	}

	ToggleGroup m_petmapToggleGroup;//地图类型下拉条按钮

	int m_selectPetid = 0;
	/// <summary>
	/// When a toggle in the info list changes, the first selected toggle's PetBase is scrolled to,
	/// stored as the selection and shown on the card.
	/// </summary>
	protected override void OnChange(string id)
	{
		if (id.StartsWith("Viewport/Content/pinfo_list"))
		{
			var opentoggle = m_petmapToggleGroup.GetFirstSelected() ;
			if (opentoggle != null) {
			
				var petitem = (opentoggle.gameObject.GetData()) as entity.PetBase;

				m_petinfoList.MoveToItem(petitem,true,true);
				m_selectPetid = petitem.id;
				showSelectPetInfo(petitem);
			}
		}
	}

	
	/// <summary>
	/// Slides the map view 1000 units left over 0.6 seconds.
	/// </summary>
	private IEnumerator playShowEffect()
	{
		RectTransform panelTransform = m_petmapView.transform as RectTransform;
		Vector2 targetPosition = default(Vector2);
		targetPosition.x = panelTransform.anchoredPosition.x - 1000;
		targetPosition.y = panelTransform.anchoredPosition.y;
		yield return Task.Call(TweenUtils.MovePos(panelTransform,targetPosition,0.6f,true,easing.Back.easeOut));
	}

	/// <summary>
	/// Slides the map view 1000 units right over 1.0 second and then rebuilds the panel. By then
	/// OnClick has set ShowMapView false, so the info view is the one rebuilt.
	/// </summary>
	private IEnumerator playGoneAwayEffect()
	{
		RectTransform panelTransform = m_petmapView.transform as RectTransform;
		Vector2 targetPosition = default(Vector2);
		targetPosition.x = panelTransform.anchoredPosition.x + 1000;
		targetPosition.y = panelTransform.anchoredPosition.y;
		yield return Task.Call(TweenUtils.MovePos(panelTransform,targetPosition,1.0f,true,easing.Back.easeIn));

		updateUI() ;
	}

	protected override void OnClick(string id)
	{
		// Clicks are ignored while a slide is running, so tweens never overlap.
		if (IsTaskRuning("petmapshow")) return;

		if(id == "back" || id == "petmapago"){

			// From the info view, the map is built first and then slid in; from the map, the
			// selection falls back to the first shown pet.
			if(ugui_ext.IsActive(m_petInfoView)){
				ShowMapView = true ;
				updateUI();
				StartTask("petmapshow",playShowEffect());
			}
			else{
				m_selectPetid = m_showpetlist[0].id;
				ShowMapView = false;
				StartTask("petmapshow",playGoneAwayEffect());
			}
			return;
		}
		// Items whose id starts with "red" carry a PetBase, and that pet becomes the selection
		// shown once the map slides away.
		if(id.StartsWith("red")){
			var item = mygui_ext.GetData(_cur_sender) as entity.PetBase;
			m_selectPetid = item.id;
			StartTask("petmapshow",playGoneAwayEffect());
			ShowMapView = false;
		}

	}



	void updatePetinfoItem(GameObject item, entity.PetBase petinfo)
	{
		item.SetData(petinfo);

		var info = item.FindChild<RawImage>("minhead");
		var bg1 = item.FindChild<Image>("bg0");
		info.SetRawImage(petinfo.pic_id.ToString());
		bg1.SetSprite("pet-info-bar-" + (petinfo.quality + 1));

		item.FindChild<Text>("zz_num").SetText(petinfo.aptitude.ToString());
	}

	void updatePetinfoView()
	{
		FindChild("back").SetActive(false);
		FindChild("petmapago").SetActive(true);

		m_petinfoList.RemoveAllItems(false);

		m_petinfoList.UpdateItems<entity.PetBase>(m_showpetlist, updatePetinfoItem, 0);

		// The card is cleared first, so it stays empty if no shown pet matches m_selectPetid.
		m_petcard.ShowNull();

		for (int i = 0; i < m_showpetlist.Count; i++)
		{
			entity.PetBase petitem ;
			petitem = m_showpetlist[i] ;
			if(m_selectPetid == petitem.id)
			{
				m_petinfoList.SelectItemByData(petitem,true,true);
				m_petinfoList.MoveToItem(petitem,true,true);
				showSelectPetInfo(petitem);
			}
		}
	}

	/// <summary>
	/// Fills the "boss" panel: the desc label gets the aptitude, the level label gets the sort
	/// name, and the background sprite is chosen by quality.
	/// </summary>
	void showSelectPetInfo(entity.PetBase petinfo)
	{
		GameObject bg ;
		bg = FindChild("boss");
		bg.FindChild("boss_desc_label").SetText(petinfo.aptitude.ToString());
		bg.FindChild("boss_name_label").SetText(petinfo.nick);

		bg.FindChild("boss_level_label").SetText(PetUtils.GetPetSortName(petinfo.sort_id));
		bg.FindChild("boss_bg_level").SetSprite("bg_preset_" + petinfo.quality);

		m_petcard.showPetcard(petinfo);
	}

}
