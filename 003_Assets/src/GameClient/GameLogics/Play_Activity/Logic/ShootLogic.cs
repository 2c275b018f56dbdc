/*
 * Runs a shooting-gallery reward panel: it lists reward targets from the shoot model, lets the
 * player pick one, and sweeps a marker across the target box until the player clicks to fire.
 * OnInit subscribes to the model's response and data events, and OnTerm removes them. OnShow
 * requests data, and the model's OnDataUpdate redraws the slots through updateview. A buy click
 * opens the target box and starts _target_play. Clicking the box stops the sweep and sends the
 * shot with m_target_id, m_select_bullet_type and the marker offset. The response comes back to
 * FightResp, which plays the hit effect and then restores the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class ShootLogic : mygui2.UILogic
{
    GameObject m_rewardGo;
    GameObject m_targetBoxGo;
    ShootModel m_model;
    GameObject m_maskGo;
    GameObject m_bulletBoxGo;
    public int m_use_equipid;
    List<PackShootActivity.target> m_targetlist;
    public int shoottype;
    public int m_select_bullet_type;
    HighLightMask m_mask;
    /// <summary>
    /// Set by shoot from the clicked slot's data and read when the TargetBox click sends the shot.
    /// </summary>
    int m_target_id;//靶子id

    /// <summary>
    /// Handles both the fight response and the common-shoot response, because OnInit subscribes it
    /// to both events.
    /// </summary>
    void FightResp(PackShootActivity.target targetinfo, bool ishist)
    {
        if (!Visible)
            return;

        // Falls back to bullet type 1 when a paid bullet (type 2 or 3) now costs more gold than
        // the role holds, so the next updateview does not keep an unaffordable toggle selected.
        if (m_select_bullet_type > 1 && PluginMM.equipControl.model.GetEquipPrice(getequipid(m_select_bullet_type)) > PluginMM.role.model.role.gold)
        {
            m_select_bullet_type = 1;
        }

        StartTask("countdown_3355", _file_play(targetinfo.quality, targetinfo.equip_id, ishist ,targetinfo.once_num));
    }

    IEnumerator _file_play(int quality, int equipid ,bool ishist,int num)
    {
        GameObject effectGo = mygui_ext.FindChild(m_targetBoxGo, "Shoot", false);

        // The callback passed to Task.SetLeave hides the mask and target box, clears the effect,
        // opens the result panel and redraws the slots.
        Task.SetLeave(() => {
            mygui_ext.SetActive(m_mask, false);
            m_targetBoxGo.SetActive(false);
            ClearEffect(effectGo);
            PluginMM.shoot.ShowRespanel(quality, equipid, ishist, num);
            updateview();//初始化到背包状态
        });

        // The snow and food modes play the same effect whether or not the shot hit; only the other
        // modes choose between the two "02" effects by ishist.
        if (shoottype == ShootModel.common_shoot_snow)
        {
            PlayEffect("FX_UI_Shot_HasHitAnim", effectGo, Vector2.zero, 5f, -5);
        }
        else if (shoottype == ShootModel.common_shoot_food)
        {
            PlayEffect("FX_UI_Shot_NoHitAnim", effectGo, Vector2.zero, 5f, -5);
        }
        else if (ishist)
        {
            PlayEffect("FX_UI_Shot_HasHitAnim02", effectGo, Vector2.zero, 5f, -5);
        }
        else
        {
            PlayEffect("FX_UI_Shot_NoHitAnim02", effectGo, Vector2.zero, 5f, -5);
        }

        // Yields 1000 to the task runner, after which the coroutine ends.
        yield return 1000;
    }

    protected override void OnInit()
    {
        m_rewardGo = FindChild("mask/rewardbox", false);
        m_targetBoxGo = FindChild("TargetBox", false);
        m_maskGo = FindChild("mask", false);
        m_bulletBoxGo = FindChild("BulletBox", false);
        // The highlight mask is given the camera and the target box rect, so it can mark the box.
        // Other handlers treat an active mask as "a shot is in progress".
        m_mask = m_maskGo.AddComponent<HighLightMask>();
        m_mask.uiCamera = mygui2.UIChain.RootCamera;
        m_maskGo.SetActive(false);
        m_mask.targetRectTransform = m_targetBoxGo.GetComponent<RectTransform>();
        m_model = PluginMM.shoot.model;
        m_model.OnFightResp += FightResp;
        m_model.OnCommonShootResp += FightResp;
        m_model.OnDataUpdate += updateview;
    }

    protected override void OnTerm()
    {
        m_model.OnFightResp -= FightResp;
        m_model.OnCommonShootResp -= FightResp;
        m_model.OnDataUpdate -= updateview;
    }
    protected override void OnShow()
    {
        // The food mode asks for its data through the common request; every other mode uses the
        // plain request.
        if (shoottype == ShootModel.common_shoot_food)
        {
            m_model.SendCommonReq(ShootModel.common_shoot_food);
        }
        else
        {
            PluginMM.shoot.model.SendReq();
        }
        mygui_ext.SetText(FindChild("BtnShop/title", false), Lang.GetString("TEXT_PAY_DETAIL_USE_YB_FREE_ORE_SHOP"));
        m_targetBoxGo.SetActive(false);
        m_maskGo.SetActive(false);
        updateview();

    }
    /// <summary>
    /// Hides all eleven reward slots, ItemBox1 to ItemBox11, so slots left over from a longer
    /// earlier list do not stay visible.
    /// </summary>
    void hideall()  // 界面上面物品隐藏
    {
        for (int i = 1; i <= 11; ++i)
        {
            mygui_ext.FindChild(m_rewardGo, "ItemBox" + (i), false).SetActive(false);
        }
    }
    void updateview()
    {
        if (Visible)
        {
            GameObject cameraGo = FindChild("Camera", false, false);
            if (cameraGo != null)
            {
                cameraGo.SetActive(true);
            }

            hideall();

            // The food mode reads its targets and ticket item through the per-type getters; the
            // other modes use the model's single list and equip_id.
            if (shoottype == ShootModel.common_shoot_food)
            {
                m_targetlist = m_model.GetTargetList(shoottype);
                m_use_equipid = m_model.GetTargeTieckId(shoottype);
            }
            else
            {
                m_targetlist = m_model.targetlist;
                m_use_equipid = m_model.equip_id;
            }

            // With no target list, the slots stay hidden and the bullet prices, toggle and item
            // count are not refreshed.
            if (m_targetlist == null)
            {
                return;
            }

            for (int i = 0; i < m_targetlist.Count; ++i)
            {
                // Only eleven slots exist: list index i fills "ItemBox" + (i + 1), and each entry
                // past index 10 logs an error instead.
                if (i < 11)
                {
                    PackShootActivity.target targetinfo = m_targetlist[i];
                    GameObject itemgo = mygui_ext.FindChild(m_rewardGo, "ItemBox" + (i + 1), false);
                    itemgo.SetActive(true);

                    equip_ext.SetEquipBoxUI(mygui_ext.FindChild(itemgo, "BoxOut", false), targetinfo.equip_id,0,0,2,true, false, true);

                    // Attaches the target record to its slot, so a later buy click can read it
                    // back through the button's parent.
                    mygui_ext.SetData(itemgo, targetinfo);
                    ClearEffect(itemgo);

                    // Quality 3 targets get a gold effect. ClearEffect just above removes the
                    // effect left from the previous draw first.
                    if (targetinfo.quality == 3)
                    {
                        PlayEffect("FX_UI_GoldEffect02", itemgo, Vector2.zero, -1f, 0);//金色特效播放
                    }
                }
                else
                {
                    Log.LogError("reward is null!");
                }
            }

            int costNum = PluginMM.equipControl.model.GetEquipPrice(getequipid(2));  // 获取一个物品的价格
            mygui_ext.SetText(mygui_ext.FindChild(m_bulletBoxGo, "BulletToggle/BoxBullet/value", false), "x" + costNum);

            costNum = PluginMM.equipControl.model.GetEquipPrice(getequipid(3));
            mygui_ext.SetText(mygui_ext.FindChild(m_bulletBoxGo, "BulletToggle1/BoxBullet/value", false), "x" + costNum);

            UnityEngine.UI.Toggle toggle = mygui_ext.FindChild(m_bulletBoxGo, "BulletToggle" + m_select_bullet_type, false).GetComponent<UnityEngine.UI.Toggle>();
            toggle.isOn = true;

            int count = PluginMM.packageControl.model.GetEquipNumberByID(m_use_equipid, false);// 获取物品的个数
            mygui_ext.SetText(FindChild("ItemNum", false), count.ToString());
        }
    }
    /// <summary>
    /// Maps a bullet type to the equip id that prices it, per shoot mode. Type 2 or 3 gives a fixed
    /// id; type 1 and any other value give 0, which callers treat as a free bullet.
    /// </summary>
    public int getequipid(int bullettype)
    {
        int equipid = 0;
        if (shoottype == ShootModel.common_shoot_DABA)
        {
            if(bullettype == 2)
            {
                equipid = 21011020;
            }
            else if (bullettype == 3)
            {
                equipid = 21011021;
            }
        }
        else if (shoottype == ShootModel.common_shoot_food)
        {
            if (bullettype == 2)
            {
                equipid = 21011608;
            }
            else if (bullettype == 3)
            {
                equipid = 21011609;
            }
        }
        else
        {
            if (bullettype == 2)
            {
                equipid = 21011429;
            }
            else if (bullettype == 3)
            {
                equipid = 21011430;
            }
        }
        return equipid;

    }
    /// <summary>
    /// Returns the tween speed for the marker sweep. For example, quality 3 with bullet type 2
    /// gives 0.7 and quality 2 gives 0.9. Any other quality, or a bullet type outside 1 to 3, keeps
    /// 2.0.
    /// </summary>
    public float getSpped(int quality,int bulettype)
    {
        float speed = 2.0f;

        if (bulettype == 1 || bulettype == 2 || bulettype == 3)
        {
            if (quality == 2)
            {
                speed = 0.9f;
            }
            else if (quality == 3)
            {
                speed = 0.7f;
            }
        }
        return speed;
    }
    protected override void OnChange(string id)
    {

        if (id == "BulletBox")
        {
            // The number parsed from the selected toggle's name after "BulletToggle" becomes the
            // current bullet type.
            int bulletNum =StringUtils2.SplitInt(m_bulletBoxGo.GetComponent<UnityEngine.UI.ToggleGroup>().GetSelectedItem().name, "BulletToggle");

            m_select_bullet_type = bulletNum;
        }
    }
    /// <summary>
    /// Vets a bullet toggle change before it applies. The change is blocked while the mask is up; a
    /// free bullet (equip id 0) passes without a prompt.
    /// </summary>
    protected override void OnPreChange(string id)
    {
        if (id != "BulletBox")
        {
            return;
        }

        if (m_mask.IsActive())
        {
            Log.LogInfo("宝藏界面");
            _cur_event_data.canceled = true;
            return;
        }

        GameObject parentGo = _cur_event_data.item.gameObject;
        var selectname = parentGo.name;
        var selectindex = StringUtils2.SplitInt(selectname, "BulletToggle");
        var equipid = getequipid(selectindex);
        if (equipid == 0)
        {
            return;
        }
        int costNum = PluginMM.equipControl.model.GetEquipPrice(equipid);
        Log.LogInfo("O(∩_∩)O哈哈~{0}", equipid);
        // Enough gold still cancels the immediate change: the toggle and bullet type are set only
        // when the player confirms the dialog.
        bool haveitem = PluginMM.role.model.role.gold >= costNum;// 判断鼠筹是否足够
        if (haveitem)
        {
            _cur_event_data.canceled = true;
            CommonMessagePanel.ShowYesNo("", Lang.GetString("TEXT_PLAYER_CRYSTAL_BALL_CHANGE_BULLET_CART_NOT_ENOUGH", DB.EquipBaseMap[equipid].title, TipsUtils.GetConsumeTipsicon(costNum, true)), () =>
            {
                m_bulletBoxGo.GetComponent<UnityEngine.UI.ToggleGroup>().SelectItemById(selectname);
                m_select_bullet_type = selectindex;
            }, null, "TEXT_ENSURE", 0);
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString("ERR_EQUIP_not_enough"), false, false);
            _cur_event_data.canceled = true;
        }
    }

    /// <summary>
    /// Called when the player holds none of the shooting item. When gold buying is enabled and the
    /// active shop is closed, a gold purchase is offered and the confirmation shoots right away.
    /// When the shop is open, it points to the shop. Otherwise it shows where to get the item.
    /// </summary>
    void buyNum(GameObject parentGo)
    {
        bool useGold = !PluginMM.shop.model.is_active_shopOpen() && m_model.is_use_gold;
        if (useGold)
        {
            int costNum = PluginMM.equipControl.model.GetEquipPrice(m_use_equipid);
            int gold = PluginMM.role.model.role.gold;
            if (gold >= costNum)
            {
                CommonMessagePanel.ShowYesNo("", Lang.GetString("TEXT_SHOOT_BUY_BULLET_CONFIRM", TipsUtils.GetConsumeTipsicon(costNum, true)), () =>
                {
                    shoot(parentGo);
                }, null, "TEXT_ENSURE", 0);
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("ERR_EQUIP_not_enough"), false, false);
            }
        }
        else if (PluginMM.shop.model.is_active_shopOpen())
        {
            PluginMM.shop.model.GoActiveShopTip(m_use_equipid);
        }
        else
        {
            PluginMM.packageControl.ShowItemGet(m_use_equipid);
        }
    }

    /// <summary>
    /// Opens the target box over the clicked slot, records the target id, and starts the sweep. The
    /// shot itself is sent only when the player clicks the box.
    /// </summary>
    void shoot(GameObject parentGo)
    {
        RectTransform shootRect;
        shootRect = m_targetBoxGo.GetComponent<RectTransform>();
        PackShootActivity.target target_info = mygui_ext.GetData(parentGo) as PackShootActivity.target;
        m_target_id = target_info.id;
        entity.EquipBase itemTempInfo = DB.EquipBaseMap[target_info.equip_id];
        // The box takes the slot's local position, so it appears over the chosen reward.
        shootRect.localPosition = parentGo.GetComponent<RectTransform>().localPosition;

        mygui_ext.SetActive(m_mask, true);
        m_targetBoxGo.SetActive(true);//  靶子框弹出来

        GameObject shootTextGo = mygui_ext.FindChild(m_targetBoxGo, "targetName", false);
        // When once_num is above 1, a second line with the count follows the title. For example,
        // once_num 3 appends "\n一次3"; once_num 1 shows the title alone.
        mygui_ext.SetText(shootTextGo, itemTempInfo.title + (target_info.once_num >1 ? "\n一次"+ target_info.once_num : ""));
        shootTextGo.GetComponent<UnityEngine.UI.Text>().color = EntityUtils.GetColorByQuality(itemTempInfo.quality);

        // 播放移动动画
        StartTask("PlayEffectTag", _target_play(target_info.quality));
    }

    /// <summary>
    /// Sweeps the "Shoot" marker back and forth between x = 0 and the box width with no end
    /// condition. It stops only through StopTask("PlayEffectTag"), from the TargetBox or mask
    /// click.
    /// </summary>
    IEnumerator _target_play(int quality)
    {
        float speed = getSpped(quality, m_select_bullet_type);
        Log.LogInfo("靶子速度:{0}  质量: {1}  子弹类型： {2}", speed, quality, m_select_bullet_type);
        RectTransform moveReactTransform;
        moveReactTransform = m_targetBoxGo.GetComponent<RectTransform>();
        RectTransform moveRectTransform = mygui_ext.FindChild(m_targetBoxGo, "Shoot", false).GetComponent<RectTransform>();
        Vector2 targetpos = default(Vector2);
        targetpos.x = 0;
        targetpos.y = moveRectTransform.anchoredPosition.y;
        // Snaps the marker to the left edge before the first move, keeping its current y.
        moveRectTransform.anchoredPosition = targetpos;

        while (true)
        {
            targetpos.x = moveReactTransform.rect.width;
            targetpos.y = moveRectTransform.localPosition.y;
            yield return Task.Call(TweenUtils.MovePos(moveRectTransform, targetpos, speed));

            targetpos.x = 0;
            yield return Task.Call(TweenUtils.MovePos(moveRectTransform, targetpos, speed));
        }
    }
    protected override void OnClick(string id)
    {
        if (id == "buy")
        {
            // A buy click is ignored while the mask shows that a shot is in progress.
            if (m_mask.IsActive())
            {
                Log.LogInfo("宝藏界面");
                return;
            }
            int itemcount = PluginMM.packageControl.model.GetEquipNumberByID(m_use_equipid, false);
            // The clicked button sits inside the reward slot, so its parent is the slot holding
            // the target data.
            GameObject parentGo = _cur_sender.transform.parent.gameObject;
            if (itemcount <= 0)
            {
                Log.LogInfo("O(∩_∩)O哈哈~{0}", m_use_equipid);
                buyNum(parentGo);
            }
            else
            {
                shoot(parentGo);
            }
        }
        else if (id == "Treasure")
        {
            if (m_mask.IsActive())
            {
                Log.LogInfo("宝藏界面");
            }
        }
        else if (id == "TargetBox")
        {
            StopTask("PlayEffectTag");
            RectTransform shootRect = mygui_ext.FindChild(m_targetBoxGo, "Shoot", false).GetComponent<RectTransform>();
            // The marker's absolute local x at the moment of the click is sent as the shot
            // position. For example, a marker stopped at x = 152.8 sends 152.
            int shootPos = Mathf.Abs((int)shootRect.localPosition.x);
            Log.LogInfo("shoot target:{0} bullet:{1} pos:{2}", m_target_id, m_select_bullet_type, shootPos);
            if (shoottype == ShootModel.common_shoot_food)
            {
                PluginMM.shoot.model.SendCommonShoot(shoottype, m_target_id, m_select_bullet_type, shootPos);
            }
            else
            {
                PluginMM.shoot.model.SendShoot(m_target_id, m_select_bullet_type, shootPos);
            }
        }
        else if (id == "mask")
        {
            StopTask("PlayEffectTag");
            mygui_ext.SetActive(m_mask, false);
            m_targetBoxGo.SetActive(false);
        }
        else if(id == "Camera")
        {
            // The help text on the Camera button depends on the shoot mode: snow, food, or any
            // other mode.
            if (shoottype == ShootModel.common_shoot_snow)
            {
                CommonHelpPanel.ShowHelp(Lang.GetString("DESC_GOLD_FOR_SALING"), TextAnchor.UpperLeft);
            }
            else if(shoottype == ShootModel.common_shoot_food)
            {
                CommonHelpPanel.ShowHelp(Lang.GetString("DESC_SHOOT_EAT_CANER"), TextAnchor.UpperLeft);
            }
            else
            {
                CommonHelpPanel.ShowHelp(Lang.GetString("DESC_ENTRANCE_SUICAI"), TextAnchor.UpperLeft);

            }

        }
    }
}
