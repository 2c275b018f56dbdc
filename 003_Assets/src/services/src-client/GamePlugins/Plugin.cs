/*
 * Drives the pet-draw screens and decides whether a draw request can go to the model. Result
 * panels are created on first use and kept in fields for later calls. SendZadan looks up the draw
 * record for the egg type and the item id for that type. It weighs the owned count, discount and
 * free-draw cooldown against the requested count. It then calls RefreshPet directly, or shows a
 * tip, a shop prompt or a confirmation whose callback calls RefreshPet.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using entity;

internal class GetPetControl :Control {
    public GetPetModel model;
    private opeGetPetSelectPanel m_selectGoldPanel;
	private GetSinglePetPanel m_singlePanel;
	private GetMutiplePetPanel m_multiPanel;
	private AutoXianjiSetPanel m_xianjiPanel;
    private PetMapPanel m_petmapPanel;

	public override void OnAppInit ()
	{
		base.OnAppInit();
	}

	/// <summary>
	/// The egg type, pet list and count are overwritten on every call, so values from an earlier
	/// call do not carry over.
	/// </summary>
	public void ShowGetOnePetView(int eggtype,List<PackPetRefresh.PetData> petDataList,int count)
	{

		if(m_singlePanel == null)
        {
			m_singlePanel = new GetSinglePetPanel();
        }
		m_singlePanel.Egg_type = eggtype;
		m_singlePanel.petlist = petDataList;
		m_singlePanel.GetCount = count;
		this.ShowPanel<GetSinglePetPanel>(ref m_singlePanel, true);
	}

	public void ShowGetTenPetView(int eggtype, List<PackPetRefresh.PetData> petDataList, int count)
	{

		if(m_multiPanel == null)
        {
			m_multiPanel = new GetMutiplePetPanel();
        }
		m_multiPanel.Egg_type = eggtype;
		m_multiPanel.Pet_data_list = petDataList;
		m_multiPanel.getCount = count;
		this.ShowPanel<GetMutiplePetPanel>(ref m_multiPanel, true);
	}

	public void ShowSetXianji()
    {
		this.ShowPanel<AutoXianjiSetPanel>(ref m_xianjiPanel, true);
    }

	/// <summary>
	/// Egg types 1 to 4 map to fixed item ids. Any other type logs an error and returns 0, which
	/// callers still use as the id.
	/// </summary>
	public int GetChuiziId(int eggtype)
    {
		int temp_eggid = 0;
		switch (eggtype)
		{
			case 1:
				temp_eggid = 21011101;
				break;
			case 2:
				temp_eggid = 21011102;
				break;
			case 3:
				temp_eggid = 21011103;
				break;
			case 4:
				temp_eggid = 21010293;
				break;
			default:
				Log.LogError("刷新宠物的类型错误");
				break;
		}
		return temp_eggid;
	}

	/// <summary>
	/// Type 4 is never discounted. Other types get 0.9 for 10 or more draws, so (1, 10) gives 0.9
	/// and (1, 9) gives 1.
	/// </summary>
	public float getDiscount(int eggtype,int num)
    {
		float discount = 1;
		if (eggtype != 4)
		{
			if (num >= 10)
				discount = 0.9f;
		}
		else
		{
			discount = 1;
		}
		return discount;
	}

	/// <summary>
	/// Higher aptitude sorts first, and equal aptitude falls back to higher tujian_order_by first.
	/// Returning b minus a is what makes both orders descending.
	/// </summary>
	private int PetSort(entity.PetBase a, entity.PetBase b)
    {
		int result;
		if (a.aptitude == b.aptitude)
		{
			result = b.tujian_order_by - a.tujian_order_by;
		}
		else
		{
			result = b.aptitude - a.aptitude;
		}
		return result;
	}

    public void showPetMapPanel()
    {
		if (this.m_petmapPanel == null)
			m_petmapPanel = new PetMapPanel();
		// Sorts the shared DB.PetBaseList in place, so the panel and any other reader see it in
		// PetSort order.
		DB.PetBaseList.Sort(PetSort);
		this.m_petmapPanel.pettypenum = PluginMM.pet.model.getPetTypeNum();
		this.m_petmapPanel.ShowMapView = true;
		this.ShowPanel<PetMapPanel>(ref m_petmapPanel, true);
	}

    public void SendZadan(int eggtype,int getnum)
    {
        PackPetRefresh.HitLog hitlog;
        if (eggtype != 4)
        {
            hitlog = PluginMM.getPet.model.ZaDanInfo[eggtype];
        }
        else
        {
            //黄金
            hitlog = model.GoldEggInfo;
        }
        //后台询问数量
        if (eggtype == 3)
        {
            // The limit of 20 stops the call only when the local version is Debug. Otherwise the
            // request continues.
            if ((hitlog.today_hit_num + getnum) > 20 && BuilderConfig.local_version == "Debug")
            {
                BaseMM.notice.ShowTip("今日次数已达上限", false, false);
                return;
            }
        }
        int chuizi_id = PluginMM.getPet.GetChuiziId(eggtype);
        Log.LogInfo("需要锤子的id是:{0}",chuizi_id);
        //1.道具数量
        int chuizi_num = PluginMM.packageControl.model.GetEquipNumberByID(chuizi_id, false);
        //2.当前物品的折扣率
        float discount = getDiscount(eggtype, getnum);
        //如果道具数量足够
        if (chuizi_num >= getnum)
        {
            // Owned items cover the request, so price and cooldown are never consulted.
            PluginMM.getPet.model.RefreshPet(eggtype, getnum);
            return;
        }
        //3.物品的价格
        int chuizi_price = PluginMM.equipControl.model.GetEquipPrice(chuizi_id);
        System.Nullable<System.Int32> next_free_hit_date = hitlog.next_free_hit_date;
        //获取CD时间
        int cd_time = next_free_hit_date.Value - (int)(TimeUtils.GetServerTimeMs() / 1000);
        int consume;
        //如果有免费次数
        if (cd_time <= 0)
        {
            // One free draw is subtracted. For example, 10 draws at 0.9 with 2 owned and a price
            // of 100 gives (9 - 1 - 2) * 100 = 600.
            consume = Convert.ToInt32((getnum * discount - 1 - chuizi_num) * chuizi_price);
        }
        else
        {
            consume = Convert.ToInt32((getnum * discount - chuizi_num) * chuizi_price);
        }
        // A zero or negative cost means owned items, plus any free draw, already cover the
        // discounted count.
        if (consume <= 0)
        {
            PluginMM.getPet.model.RefreshPet(eggtype, getnum);
            return;
        }
        //如果道具数量不够
        if (eggtype == 1)
        {
            BaseMM.notice.ShowTip(Lang.GetString("道具数量不足"), false, false);
        }
        else if (eggtype == 2)
        {
            BaseMM.notice.ShowTip(Lang.GetString("锤子数量不足"), false, false);
        }
        else if (eggtype == 3)
        {
            // With is_shenhe at 1, only a tip is shown. Otherwise an open active shop takes over,
            // and failing that, the player confirms the diamond cost before RefreshPet runs.
            if (BuilderConfig.is_shenhe == 1)
            {
                BaseMM.notice.ShowTip("道具数量不足，暂不可购买", false, false);
            }
            else if (PluginMM.shop.model.is_active_shopOpen())
            {
                PluginMM.shop.model.GoActiveShopTip(chuizi_id);
            }
            else
            {
                CommonMessagePanel.ShowYesNo("", Lang.GetString("否则需要消耗{0}钻石", TipsUtils.GetConsumeTips(consume, true)),
                    () => {
                        PluginMM.getPet.model.RefreshPet(eggtype, getnum);
                    }, null, "是", 0);
            }
        }
        else if (eggtype == 4)
        {
            if (BuilderConfig.is_shenhe == 1)
            {
                BaseMM.notice.ShowTip("黄金锤子数量不足，暂不可购买", false, false);
            }
            else if (PluginMM.shop.model.is_active_shopOpen())
            {
                PluginMM.shop.model.GoActiveShopTip(chuizi_id);
            }
            else
            {
                CommonMessagePanel.ShowYesNo("", Lang.GetString("否则需要消耗{0}钻石", TipsUtils.GetConsumeTips(consume, true)),
                    () => {
                        PluginMM.getPet.model.RefreshPet(eggtype, getnum);
                    }, null, "是", 0);
            }
        }
    }
    public void ShowSelectGoldPetPanel()
    {
        this.ShowPanel<opeGetPetSelectPanel>(ref m_selectGoldPanel, true);
    }
}
