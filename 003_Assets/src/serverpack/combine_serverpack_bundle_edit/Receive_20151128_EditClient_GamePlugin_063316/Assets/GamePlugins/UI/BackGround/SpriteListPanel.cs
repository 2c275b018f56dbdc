/*
 * Shows a list of spirit entries from the DB that share the selected entry's quality, sorted by
 * rank weight, with a preview room of the selected entry drawn over an animated background scene.
 * OnInit builds both rooms, attaches updateview to the sprite list event and sends two requests,
 * and OnTerm detaches the handler and destroys the rooms. OnShow fills the list and selects the
 * first DB entry, OnChange moves the selection to the toggled row, and updateview redraws the
 * title, effect text and use button from m_selectInfo. Clicking btn_up sends a follow request with
 * the found equip id, or with 0 when the selected sort is already the current appearance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;

    /// <summary>
    /// 精灵列表
    /// </summary>
    public class SpriteListPanel: mygui2.MyPanel2
	{
		/// <summary>
		/// Rows in this list carry EquipSpiritBase data stored by updateitem, which OnChange reads
		/// back from the selected toggle.
		/// </summary>
		private UnityEngine.UI.List m_petlist;
        private UnityEngine.UI.ToggleGroup m_petmapToggleGroup;
        private GuiAppearRoom m_petcardRoom;
        private GuiSceneRoom m_backani;
        /// <summary>
        /// Shared by updateview, OnChange and OnClick; OnShow sets it before the first redraw, and
        /// updateview reads it without a null check.
        /// </summary>
        private EquipSpiritBase m_selectInfo;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnInit()
        {
            m_petlist = FindChild("fightbag").GetComponent<List>();
            m_petmapToggleGroup = m_petlist.gameObject.GetComponent<ToggleGroup>();

            // Preview room renders into bg_card and takes touch input from btn_xz; its RotateY of
            // 0 is replaced per entry in updateview.
            m_petcardRoom = CustomRoom.CreateRoom<GuiAppearRoom>("room_power");
            m_petcardRoom.SetImage(FindChild<RawImage>("bg_card"));
            m_petcardRoom.SetTouchArea(FindChild("btn_xz"));
            m_petcardRoom.ViewType = AppearViewType.All;
            m_petcardRoom.RotateY = 0;

            m_backani = CustomRoom.CreateRoom<GuiSceneRoom>("backani");
            m_backani.SetImage(this.gameObject.GetComponent<RawImage>());
            //设置当前场景的名字
            string tscene = resource.PrefabBundle.GetResName("ui.jiuhunta.backgnd");
            m_backani.LoadScene(tscene);

            // The handler is attached before the list request is sent and is detached again in
            // OnTerm.
            PluginMM.pet_sprite_guard.model.OnGetSpriteList += updateview;
            PluginMM.mainRole.model.AskYiChuInfo();
            PluginMM.pet_sprite_guard.model.SendGetSpiritList();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnTerm()
        {
            PluginMM.pet_sprite_guard.model.OnGetSpriteList -= updateview;
            // Each room is destroyed and its field nulled, so a repeated OnTerm skips it.
            if (m_backani)
            {
                m_backani.Destroy();
                m_backani = null;
            }
            if (m_petcardRoom)
            {
                m_petcardRoom.Destroy();
                m_petcardRoom = null;
            }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int sortitem(EquipSpiritBase infoa , EquipSpiritBase infob)
        {
            // Sorts ascending by rank_weight: weights 5 and 2 give 3, so the weight-2 entry comes
            // first.
            return infoa.rank_weight - infob.rank_weight;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnShow()
        {
            //测试数据
            m_selectInfo = DB.EquipSpiritBaseList[0];

            // Only entries whose quality equals the selected entry's quality are listed.
            List<EquipSpiritBase> list_point = new List<EquipSpiritBase>();
            for (int i = 0; i < DB.EquipSpiritBaseList.Count; i++)
            {
                if (DB.EquipSpiritBaseList[i].quality == m_selectInfo.quality)
                {
                    list_point.Add(DB.EquipSpiritBaseList[i]);
                }
            }
            list_point.Sort(sortitem);
            {
                Action<GameObject, EquipSpiritBase> updfnpage = updateitem;
                // Each row is filled by updateitem, and the list then scrolls to the selected
                // entry.
                m_petlist.UpdateItems<EquipSpiritBase>(list_point, updfnpage, 0);
                m_petlist.MoveToItem(m_selectInfo);
            }
            m_petlist.SelectItemByData(m_selectInfo, true, true);

            // Draws the selected entry at once rather than waiting for the list event.
            updateview();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void updateview()
        {
            // The list event can arrive while the panel is hidden; nothing is drawn then, and
            // OnShow redraws later.
            if (!base.Visible)
                return;

            m_petcardRoom.SetAppearData(ConvertUtils.ToInt(m_selectInfo.res_id));
            m_petcardRoom.RotateY = m_selectInfo.res_direction_y;
            // A model_times of zero or below falls back to 1, so 0 gives 1 and 3 stays 3.
            m_petcardRoom.model_times = m_selectInfo.model_times > 0 ? m_selectInfo.model_times : 1;

            GameObject txtSprite = FindChild("txt_skill");
            mygui_ext.SetText(txtSprite, m_selectInfo.title);

            // The effect type number is appended to the "ui_sprite_list_type" key (type 2 gives
            // "ui_sprite_list_type2"), and that text is inserted into the "ui_sprite_add_des"
            // template.
            string txt_str = Lang.GetString("ui_sprite_add_des", Lang.GetString("ui_sprite_list_type" + EntityUtils.GetEffectTypeByEffectId(m_selectInfo.spirit_effect_id)));

            mygui_ext.SetText(FindChild("txt_skill_effect"), txt_str);

            EquipBase eqbase = null;

            GameObject btn_up = FindChild("btn_up");
            GameObject typeImg = FindChild("img");

            // If the sort id is found, btn_up is shown and the title takes that equip's quality
            // colour; otherwise the status image is shown and the title is grey.
            if (PluginMM.pet_sprite_guard.model.spriteTypelist.TryGetValue(m_selectInfo.equip_sort_id, out eqbase))
            {
                Log.LogInfo("----111---{0}  {1}", m_selectInfo.equip_sort_id, eqbase.quality);

                btn_up.SetActive(true);
                typeImg.SetActive(false);

                int apperid = PluginMM.mainRole.model.CurrentAppear.spirit_id;

                txtSprite.GetComponent<Text>().color = EntityUtils.GetColorByQuality(eqbase.quality);

                // The label reads "ui_use" when no spirit is current (id 0) or the current one has
                // a different sort, and the status3 text otherwise; OnClick follows the same
                // branches.
                if (apperid == 0 || m_selectInfo.equip_sort_id != (DB.EquipBaseMap[apperid]).equip_sort_id)
                {
                    mygui_ext.SetText(mygui_ext.FindChild(btn_up, "Text"), Lang.GetString("ui_use"));
                }
                else
                {
                    mygui_ext.SetText(mygui_ext.FindChild(btn_up, "Text"), Lang.GetString("ui_sprite_info_status3"));
                }
            }
            else
            {
                Log.LogInfo("选择精灵{0}", m_selectInfo.equip_sort_id);

                btn_up.SetActive(false);
                typeImg.SetActive(true);

                mygui_ext.SetText(typeImg, Lang.GetString("ui_sprite_info_status1"));

                txtSprite.GetComponent<Text>().color = TextStyleUtils.GetColor(TextStyleId.Gray);
            }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void updateitem(GameObject item, EquipSpiritBase info)
        {
            // The icon is loaded by spirit_pic_id, and the entry is stored on the row so OnChange
            // can read it back.
            mygui_ext.SetRawImage(mygui_ext.FindChild(item, "img_icon"), info.spirit_pic_id.ToString());
            mygui_ext.SetData(item, info);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnChange(string id)
        {

            // Matches by prefix, so any id beginning with change_spriteactive triggers this; a
            // null first toggle means nothing is selected and the view stays as it is.
            if (id.StartsWith("change_spriteactive"))
            {
                Toggle sptoggle = m_petmapToggleGroup.GetFirstSelected();

                if (sptoggle != null)
                {
                    m_selectInfo = sptoggle.gameObject.GetData() as EquipSpiritBase;

                    m_petlist.MoveToItem(m_selectInfo);
                    updateview();
                }

            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnClick(string id)
        {
			EquipBase eqbase;
            int apperid;
            EquipBase cur_appear;

            if (id == "bt_close")
            {
                base.Hide();
            }
            else if (id == "btn_up")
            {
                //穿戴精灵
                if (!PluginMM.pet_sprite_guard.model.spriteTypelist.TryGetValue(m_selectInfo.equip_sort_id, out eqbase))
                {
                    Log.LogError("精灵激活还没有找到");
                    return;
                }

                apperid = PluginMM.mainRole.model.CurrentAppear.spirit_id;

                // Sends the found equip id when no spirit is current or a different sort is
                // current, and 0 when the selected sort is already current, matching the label
                // chosen in updateview.
                if (apperid == 0)
                {
                    PluginMM.matchegg.model.SendSetSpriteFollow(eqbase.id);
                }
                else
                {
                    cur_appear = DB.EquipBaseMap[apperid];

                    if (m_selectInfo.equip_sort_id != cur_appear.equip_sort_id)
                    {
                        PluginMM.matchegg.model.SendSetSpriteFollow(eqbase.id);
                    }
                    else
                    {
                        PluginMM.matchegg.model.SendSetSpriteFollow(0);
                    }
                }
            }
        }
    }
