/*
 * Shows the result of a ten-pet egg draw. On show it loads a 3D room scene into the panel's
 * RawImage, fills a ten-card list from Pet_data_list and starts a card animation task. Egg_type,
 * Pet_data_list and getCount are read from outside the class. Egg_type chooses the cost display,
 * the extra texts for types 3 and 4, and the repeat draw sent on click. updateUI stores each list
 * item in two arrays that fanpaiTask animates: the cards fly out one by one, cards marked
 * is_xianji flip over, and the cost panels appear last.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;

public class GetMutiplePetPanel :MyPanel2
{
	/// <summary>
	/// Egg types 3 and 4 get a remaining-count text, the "greatGo" panel and, when no matching item
	/// is held, gold pricing.
	/// </summary>
	public int Egg_type;
	public List<PackPetRefresh.PetData> Pet_data_list = new List<PackPetRefresh.PetData>();
	/// <summary>
	/// Read only in updateUI, where it gives the number of draws left out of nine.
	/// </summary>
	public int getCount;

	private GuiSceneRoom m_uiRoom;

	GameObject btn_continue_single;
	GameObject btn_continue_Mutiple;
	GameObject has_chuizhi;
	/// <summary>
	/// m_CardArr holds each card's "pack_head" child, which is the part that rotates. m_cardAllArr
	/// holds the whole list item, which is shown, hidden and moved.
	/// </summary>
	private GameObject[] m_CardArr = new GameObject[10];
	private GameObject[] m_cardAllArr = new GameObject[10];
	protected override void OnInit()
	{
		btn_continue_single = FindChild("btn.continue.single");
		btn_continue_Mutiple = FindChild("btn.continue.Mutiple");
		has_chuizhi = FindChild("img.chuiziWillbeGet");
	}
    protected override void OnShow()
    {
        string res = resource.PrefabBundle.GetResName("GetPet_3D_scene");
        // A new room is created on every show, and OnHide destroys it and clears the reference.
        m_uiRoom = CustomRoom.CreateRoom<GuiSceneRoom>("Room/GetPet_3D_scene");
		m_uiRoom.SetImage(gameObject.GetComponent<RawImage>());
        m_uiRoom.LoadScene(res);
		updateUI();
	}

	public override void OnCollectDepends(ResPack pack)
	{
		// Uses the same resource name that OnShow loads, so the scene is in the pack collected for
		// this panel.
		string res = resource.PrefabBundle.GetResName("GetPet_3D_scene");
		pack.AddItems (res);
 	}

    protected override void OnHide()
    {
        if(m_uiRoom)
            m_uiRoom.Destroy();

		m_uiRoom = null;
    }
	/// <summary>
	/// 显示单张卡牌的数据
	/// </summary>
	/// <param name="item">Item.</param>
	/// <param name="petdata">Petdata.</param>
	private void updateCardItem(GameObject item,PackPetRefresh.PetData petdata)
	{
		RawImage pet_image = mygui_ext.FindChild<RawImage>(item,"img.head");
			
		mygui_ext.SetSprite(mygui_ext.FindChild(item, "img.quality", false), "img.quality" + petdata.quality);
		PetUIExt.SetPetNick(mygui_ext.FindChild<Text>(item, "txt.petname", false), petdata.id);

		PetBase petbase = DB.PetBaseMap[petdata.id];
		//图片
		mygui_ext.SetRawImage(pet_image, "head_big_pic/big_pic_" + petbase.pic_id);
		//资质
		mygui_ext.SetText(mygui_ext.FindChild(item, "txt.pet_aptitude"), petdata.aptitude.ToString());
		// Stores the pet data on the item so fanpaiTask can read it back with GetData to find the
		// is_xianji cards.
		mygui_ext.SetData(item, petdata);
	}

	/// <summary>
	/// update ui
	/// </summary>
	private void updateUI()
	{
		RectTransform rectR;
		Vector3 eularA;
		showUIByEggType(PluginMM.getPet.GetChuiziId(Egg_type),Egg_type);
		if(Egg_type == 3 || Egg_type==4)
		{
			// For example, getCount 4 leaves 5, which is shown in the "chuiziGet" or
			// "congratulationsGet" text. A getCount of 9 or more switches to the finished text.
			int remainCount = 9 - getCount;
			//变更名字
			if(Egg_type == 3)
			{
				if(remainCount <= 0)
					mygui_ext.SetText(base.FindChild<Text>("text",false), Lang.GetString("hecheng"));
				else
					mygui_ext.SetText(base.FindChild<Text>("text",false), Lang.GetString("chuiziGet", remainCount));
			}else
			{
				if(remainCount <= 0)
					mygui_ext.SetText(base.FindChild<Text>("text",false), Lang.GetString("congratulationsGetAll"));
				else
					mygui_ext.SetText(base.FindChild<Text>("text",false), Lang.GetString("congratulationsGet", remainCount));
			}
		}

		// updateCardItem is called with each list item and its PetData.
		base.FindChild<List>("bg.pet_list",false).UpdateItems<PackPetRefresh.PetData>(Pet_data_list,updateCardItem,0);
		List pet_list = base.FindChild<List>("bg.pet_list",false);
		// Indexes 0 to 9 are read, so the list must hold at least ten items after the update.
		for(int i=0;i<10;i++)
		{
			GameObject temp = pet_list.GetItem(i);
			m_CardArr[i] = mygui_ext.FindChild(temp,"pack_head");
			m_cardAllArr[i] = temp;
			//牌面回正
			rectR = m_CardArr[i].transform as RectTransform;
			eularA = rectR.localEulerAngles;
			// fanpaiTask turns special cards to 180 on Y, so every update sets them back to 0
			// before the animation starts.
			eularA.y =0;
			rectR.localEulerAngles =eularA;
		}
		StartFanPai();
	}

	/// <summary>
	/// 根据宠物蛋类型，显示不同UI
	/// </summary>
	/// <param name="equip_id">The equip id.</param>
	/// <param name="eggtype">The egg type.</param>
	private void showUIByEggType(int equip_id,int eggtype)
	{
		int current_belong_num = PluginMM.packageControl.model.GetEquipNumberByID(equip_id,false);
		int need_num = PluginMM.equipControl.model.GetEquipPrice(equip_id);
		float discountNum = PluginMM.getPet.getDiscount(eggtype, 10);
		GameObject taskobj = FindChild("goal.normal");

		//没有锤子时，宝石蛋和黄金蛋改用金币显示
		bool useGold = current_belong_num <= 0 && (eggtype == 3 || eggtype == 4)
			&& !PluginMM.shop.model.is_active_shopOpen() && BuilderConfig.is_shenhe != 1;
		if(useGold)
		{
			mygui_ext.SetSprite(mygui_ext.FindChild(taskobj, "img.pet_egg"), "equip/30173");
			mygui_ext.SetText(mygui_ext.FindChild(taskobj, "txt.need_num"), PluginMM.role.model.role.gold.ToString());
			mygui_ext.SetSprite(mygui_ext.FindChild(taskobj, "img.pet_egg_one"), "equip/30173");
			mygui_ext.SetText(mygui_ext.FindChild(taskobj, "txt.need_one"), need_num.ToString());
			// The ten-draw gold price is discount times ten times the single price, rounded by
			// Convert.ToInt32. A discount of 0.9 and a price of 100 give 900.
			int ten_num = System.Convert.ToInt32(discountNum * 10f * need_num);
			mygui_ext.SetSprite(mygui_ext.FindChild(taskobj, "img.pet_egg_ten"), "equip/30173");
			mygui_ext.SetText(mygui_ext.FindChild(taskobj, "txt.need_ten"), ten_num.ToString());
		}
		else
		{
			mygui_ext.SetSprite(mygui_ext.FindChild(taskobj, "img.pet_egg"), "img.pet_egg"+eggtype);
			mygui_ext.SetText(mygui_ext.FindChild(taskobj, "txt.need_num"),current_belong_num.ToString());
			mygui_ext.SetSprite(mygui_ext.FindChild(taskobj, "img.pet_egg_one"), "img.pet_egg"+eggtype);
			mygui_ext.SetText(mygui_ext.FindChild(taskobj, "txt.need_one"), "1");
			mygui_ext.SetSprite(mygui_ext.FindChild(taskobj, "img.pet_egg_ten"), "img.pet_egg"+eggtype);
			// In this branch the ten-draw cost is counted in items, so a discount of 0.9 shows 9.
			mygui_ext.SetText(mygui_ext.FindChild(taskobj, "txt.need_ten"), System.Convert.ToInt32(discountNum * 10f).ToString());
		}
	}

	/// <summary>
	/// 开始翻牌动画
	/// </summary>
	private void StartFanPai()
	{
		StartTask("fuximg.pipei",fanpaiTask());
	}

	/// <summary>
	///控制翻牌的时候遮罩的显示
	/// </summary>
	private void showaniGO()
	{
		if(Egg_type == 4 || Egg_type==3){
			FindChild("greatGo").SetActive(true);
		}
		FindChild("goal.normal").SetActive(true);
	}
	
	/// <summary>
	/// 翻牌动画
	/// </summary>
	/// <returns>The card task.</returns>
	private IEnumerator fanpaiTask()
	{	
		// Registers a callback that shows again, through showaniGO, the two panels hidden just
		// below.
		Task.SetLeave(() => {
			//显示遮罩
			showaniGO();
		});
		FindChild("greatGo").SetActive(false);
		FindChild("goal.normal").SetActive(false);
		yield return null;

		// All cards are hidden first so that each one appears in turn in the next loop.
		for(int i=0;i<10;i++)
			m_cardAllArr[i].SetActive(false);

		//飞出十张牌
		for(int i=0;i<10;i++)
		{
			m_cardAllArr[i].SetActive(true);
			Vector2 target_pos = new Vector2(200,100);
			Vector2 target_scale = new Vector2(1.5f,1.5f);
			RectTransform cardObj = m_cardAllArr[i].transform as RectTransform;

			SoundManager.PlayUISound(SoundDefs.ID_ZADAN_FLY,false,false);	
			// Each card waits for its 0.1 move-and-scale tween before the next card starts.
			yield return Task.Call(TweenUtils.ScaleAndMoveby(cardObj,target_pos,target_scale,0.1f,true,easing.Bounce.easeOut));
			SoundManager.PlayUISound(SoundDefs.ID_ZADAN_FLYEND,false,false);	
			yield return 100;
		}

		//翻开特殊的牌
		for(int i=0;i<10;i++)
		{
			PackPetRefresh.PetData petdata = mygui_ext.GetData(m_cardAllArr[i]) as PackPetRefresh.PetData;
			// Only is_xianji cards flip. Each one first shows a tip with its shouhun_num, and the
			// flips run one after another.
			if(petdata.is_xianji == true)
			{
				string tip = string.Format(Lang.GetString("ZaDanTip.shouhun"), petdata.shouhun_num);
				BaseMM.notice.ShowTip(tip,false,false);
				yield return Task.Call(TweenUtils.RotateY(m_CardArr[i].transform,180f,0.5f,false,easing.Circ.easeInOut));
			}
		}

		if(Egg_type == 3 || Egg_type == 4)
		{
			FindChild("greatGo").SetActive(true);
			PlayAnim("greatGo", null);
			yield return 300;
		}
		// The cost panel is shown only after all the flips have finished.
		FindChild("goal.normal").SetActive(true);
		PlayAnim("goal.normal", null);
		yield return 1000;
	}
	/// <summary>
	/// Raises the click event.
	/// </summary>
	/// <param name="id">Identifier.</param>
	protected override void OnClick(string id)
	{
		if(id == null)
			return;
		if(id == "btn.continue.single")
		{
			//单抽再抽一个
			PluginMM.getPet.SendZadan(Egg_type, 1);
			// Records the single-draw type on the model after sending the request for one draw.
			PluginMM.getPet.model.ZadanNum = GetPetModel.zadanNumType.onetype;
			Hide();
		}else if(id== "btn.continue.Mutiple")
		{
			//10抽再抽一次
			PluginMM.getPet.SendZadan(Egg_type, 10);
			// Records the ten-draw type after sending the request for ten draws.
			PluginMM.getPet.model.ZadanNum = GetPetModel.zadanNumType.tentype;
			Hide();
		}else if(id == "btn.close.buysure")
		{
			Hide();
			//有资质不低于 9 的宠物时，弹出评分
			for(int index = 0; index < Pet_data_list.Count; index++)
			{
				if(Pet_data_list[index].aptitude >= 9)
				{
					Log.LogInfo("show rating");
					PluginMM.rating.FireRateEvent(6);
					return;
				}
			}
		}
	}
    void fup()
    {
        showaniGO();
    }
}
