/*
 * Shows a column of pop-up tips for newly obtained items in a MainUI panel, each offering one
 * action such as combining fragments, equipping gear or wearing a wing. AddTip builds a tip row
 * from a package item, registers it in m_tipdic under its ch_equip_id and slides it in. RemoveTip,
 * CleanExpiryItem and clearWing take rows out, usually through a slide-and-fade animation whose
 * ending callback does the actual removal. m_actitemid records which tip is animating, so AddTip
 * and RemoveTip can stop or skip a clashing animation. Every change to the set of tips fires
 * UIChangeEvent.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using entity;
namespace mainui
{

	class RightTipBar:MainUIPanelBase
	{
        /// <summary>
        /// Backing delegate for UIChangeEvent, invoked after a tip is added or removed.
        /// </summary>
        static  Action dra;
        /// <summary>
        /// Subscribers are added and removed without a lock: each accessor reads dra, builds the
        /// combined or reduced delegate and stores it with Interlocked.CompareExchange only if dra
        /// is still the snapshot it read, retrying otherwise, so concurrent subscriptions are not
        /// lost.
        /// </summary>
        public static event Action UIChangeEvent
        {
            add
            {
                Action _a, _b, _c;
                do
                {
                    _a = dra;
                    _b = _a;
                    _c = (Action)Delegate.Combine(_b, value);
                } while (System.Threading.Interlocked.CompareExchange(ref dra, _c, _b) != _b);
            }

            remove
            {
                Action _a, _b, _c;
                do
                {
                    _a = dra;
                    _b = _a;
                    _c = (Action)Delegate.Remove(_b, value);
                } while (System.Threading.Interlocked.CompareExchange(ref dra, _c, _b) != _b);
            }
        }
        
        UnityEngine.UI.List m_itemlist;

        /// <summary>
        /// Live tips keyed by ch_equip_id, so one package item can have only one row.
        /// </summary>
        Dictionary<int, RightTipBarInfo> m_tipdic = new Dictionary<int, RightTipBarInfo>();

        
        /// <summary>
        /// ch_equip_id of the tip whose enter or out animation is running, or 0 when none is.
        /// </summary>
        public int m_actitemid = 0;

        public RightTipBar() : base(MainUIMode.RightTipBar)
        {
        }

        

        protected override void OnInit()
        {
            m_itemlist = gameObject.GetComponent<UnityEngine.UI.List>();
            m_itemlist.RemoveAllItems();
        }

        public void clearTipData()
        {
            m_tipdic.Clear();
        }

        /// <summary>
        /// Rebuilds every tip: the current entries are copied out and the dictionary cleared first,
        /// because AddTip returns early for ids it already holds and because the dictionary cannot
        /// change while it is being enumerated.
        /// </summary>
        protected override void OnShow()
        {
        List<RightTipBarInfo> _ll;
        KeyValuePair<int, RightTipBarInfo> v;
        int i;
        List<entity.ChItemPackage> listt;


                _ll = new List<RightTipBarInfo>();
                foreach (var item in m_tipdic)
                {
                    v = item;
                    _ll.Add(v.Value);
            }
                m_tipdic.Clear();

                for (i = 0; i < _ll.Count; i++)
                {
                    AddTip(_ll[i].packinfo);
            }

        // Items queued in the package model's GoodItemList are turned into tips, and the list is
        // emptied so they are not added a second time.
        listt = PluginMM.packageControl.model.GoodItemList;
        for (i = 0; i < listt.Count; i++)
        {
            AddTip(listt[i]);
				}

        listt.Clear();
        }

        /// <summary>
        /// Picks the tip text, button label and clicktype from the item's package_type. CHIP and
        /// SLEEVE map to SuiPianHecheng, EQUIP and ATTRHUZHUO to ZhuanbeiGenHuan, and WING to
        /// ChibangChuandai. Any other type leaves both texts empty and clicktype unchanged.
        /// </summary>
        public void updateItem(GameObject item, RightTipBarInfo tipinfo)
        {
            string infos;
            string btns;

            equip_ext.SetEquipBoxNoTips(mygui_ext.FindChild(item, "equip_icon"), tipinfo.itemid, 1, 0, 2, true);

            infos = "";
            btns = "";

            if (tipinfo.equipinfo.package_type == (int)EquipPackageType.CHIP || tipinfo.equipinfo.package_type == (int)EquipPackageType.SLEEVE)
            {
                infos = Lang.GetString("RIGHTTIPBAR_CHIP_TIP", tipinfo.equipinfo.title);
                btns = Lang.GetString("RIGHTTIPBAR_CHIP_BTN");
                tipinfo.clicktype = RightTipBarClickType.SuiPianHecheng;
            }
            else if (tipinfo.equipinfo.package_type == (int)EquipPackageType.EQUIP)
            {
                infos = Lang.GetString("RIGHTTIPBAR_ZHUANZHUBETTER_TIP");
            btns = Lang.GetString("RIGHTTIPBAR_ZHUANZHUBETTER_BTN");
            tipinfo.clicktype = RightTipBarClickType.ZhuanbeiGenHuan;
        }
            else if (tipinfo.equipinfo.package_type == (int)EquipPackageType.WING)
            {
                infos = Lang.GetString("RIGHTTIPBAR_WING_TIP");
                btns = Lang.GetString("RIGHTTIPBAR_WING_BTN");
                tipinfo.clicktype = RightTipBarClickType.ChibangChuandai;
            }
            else if (tipinfo.equipinfo.package_type == (int)EquipPackageType.ATTRHUZHUO)
            {
                infos = Lang.GetString("RIGHTTIPBAR_HUZHUOBETTER_BTN");
                btns = Lang.GetString("RIGHTTIPBAR_WING_BTN");
                tipinfo.clicktype = RightTipBarClickType.ZhuanbeiGenHuan;

            }

            mygui_ext.SetText(mygui_ext.FindChild(item, "tips"), infos);

            mygui_ext.SetText(mygui_ext.FindChild(item, "buttons/@Label"), btns);


            // Attaches tipinfo to the row so OnClick can read it back from the clicked object.
            mygui_ext.SetData(item, tipinfo);
        }
        
        /// <summary>
        /// Slides a new row in from 400 units to its right over 0.3 seconds; a row resting at x =
        /// 10 starts at x = 410.
        /// </summary>
        IEnumerator EnterInEffect(GameObject go)
        {
            RectTransform gorect;
            Vector2 startpos;
            Vector2 stoppos;

            gorect = go.transform as RectTransform;

            startpos = new Vector2(gorect.anchoredPosition.x + 400, gorect.anchoredPosition.y);

            stoppos = new Vector2(gorect.anchoredPosition.x, gorect.anchoredPosition.y);

            // The callback registered here puts the row at its resting position and clears
            // m_actitemid.
            Task.SetLeave(
            () =>
                {
                    if (gorect != null)
                    {
                        gorect.anchoredPosition = stoppos;
                    }
                    m_actitemid = 0;
                }
            );
            
            yield return Task.Call(TweenUtils.EffectInSameTime(go.transform, new TweenUtils.SameEffectClass
            {
                start_pos = startpos,
                dest_pos = stoppos,
            }, 0.3f));
            
        }

        /// <summary>
        /// Slides a row 200 units left while fading alpha from 1 to 0 over 0.5 seconds. The row,
        /// its dictionary entry and the change event are dealt with in stopEff, not before.
        /// </summary>
        IEnumerator OutEffect(GameObject go, int chitemid)
        {

            RectTransform gorect;
            Vector2 startpos;
            Vector2 stoppos;
            System.Action stopEff;
            
            gorect = go.transform as RectTransform;
            
            startpos = new Vector2(gorect.anchoredPosition.x, gorect.anchoredPosition.y);

            stoppos = new Vector2(gorect.anchoredPosition.x - 200, gorect.anchoredPosition.y);
            
            stopEff = () =>
            {
                m_actitemid = 0;
                m_itemlist.RemoveItem(go);
                m_tipdic.Remove(chitemid);

                if (dra != null)
                {
                    dra();
                }
            };

            Task.SetLeave(stopEff);

            yield return Task.Call(TweenUtils.EffectInSameTime(go.transform, new TweenUtils.SameEffectClass
            {
                start_pos = startpos,
                start_alpha = 1,
                dest_pos = stoppos,
                dest_alpha = 0,
            }, 0.5f));

        }

        public void AddTip(entity.ChItemPackage chiteminfo)
        {
            RightTipBarInfo rtinfo;
            GameObject item;

            int equipid;
            int eid;

            // A hidden panel only logs here; the tip is still built and added.
            if (!this.Visible)
            {
                Log.LogInfo("RightTipBar未显示，添加提示：{0}", chiteminfo.ch_equip_id);
            }

            Log.LogInfo("添加装备提示：模板{0}", chiteminfo.equip_id);

            eid = chiteminfo.ch_equip_id;

            // A tip that is animating out and is added again has its out animation stopped.
            if (IsTaskRuning("Task-RightTipBar-OutEffect") && m_actitemid == eid)
            {
                StopTask("Task-RightTipBar-OutEffect");
            }

            // Duplicate id: the existing row is moved to the end of the list and nothing new is
            // built.
            if (m_tipdic.ContainsKey(eid))
            {
                m_tipdic[eid].ItemGo.transform.SetAsLastSibling();
                return;
            }

            rtinfo = new RightTipBarInfo();
            rtinfo.packinfo = chiteminfo;
            equipid = rtinfo.packinfo.equip_id;

            rtinfo.equipinfo = DB.EquipBaseMap[equipid];

            rtinfo.itemid = equipid;

            rtinfo.chitemid = chiteminfo.ch_equip_id;

            // For equipment, at most one tip per equip_sort_id is kept. The loop works on a copy
            // because RemoveTip changes m_tipdic.
            if (rtinfo.equipinfo.package_type == (int)EquipPackageType.EQUIP)
            {
                List<RightTipBarInfo> _ll;
                KeyValuePair<int, RightTipBarInfo> v;

                _ll = new List<RightTipBarInfo>();
                foreach (var item2 in m_tipdic)
                {
                    v = item2;
                    _ll.Add(v.Value);
                }


                for (int i = 0; i < _ll.Count; i++)
                {
                    Log.LogInfo("1111111111111");
                    if (eid == _ll[i].chitemid) continue;
                    if (_ll[i].equipinfo.package_type != (int)EquipPackageType.EQUIP || _ll[i].equipinfo.equip_sort_id != rtinfo.equipinfo.equip_sort_id)
                        continue;

                    Log.LogInfo("替换装备提示：{0}", _ll[i].chitemid);

                    var equip1 = PluginMM.equipControl.model.GetEquipInfo(rtinfo.chitemid, rtinfo.itemid);
                    var equip2 = PluginMM.equipControl.model.GetEquipInfo(_ll[i].chitemid, _ll[i].itemid);

                    // If the new piece does not compare better than an existing tip of the same
                    // sort, the new tip is dropped. Tips already replaced earlier in this loop
                    // stay removed.
                    if (!PluginMM.equipBarControl.compareBetterZhBei(equip1, equip2))
                    {
                        return;
                    }

                    // A weaker tip of the same sort is removed at once, with no animation.
                    RemoveTip(_ll[i].chitemid,false);
                }
            }

            item = m_itemlist.AddItem();
            rtinfo.ItemGo = item;
            m_tipdic.Add(eid, rtinfo);

            if (dra != null)
            {
                dra();
            }

            updateItem(item, rtinfo);

            // The name must start with "ItemTip" or OnClick ignores clicks on this row.
            item.name = "ItemTip";

            m_actitemid = rtinfo.chitemid;

            StartTask("Task-RightTipBar-EnterEffect", EnterInEffect(item));
        }

        /// <summary>
        /// Removes a tip either at once (outeffect false) or through OutEffect. A hidden panel only
        /// logs and returns, so the tip stays in m_tipdic.
        /// </summary>
        public void RemoveTip(int chitemid, bool outeffect = true)
        {

        Log.LogInfo("移除的装备ID：" + chitemid);



        RightTipBarInfo rtinfo;

            if (!this.Visible)
            {
                Log.LogInfo("PLUGINRIGHTTIPBAR：移除装备：{0}", chitemid);
                return;
            }

            // The same tip is already animating out, so a second removal is skipped.
            if (IsTaskRuning("Task-RightTipBar-OutEffect") && m_actitemid == chitemid)
            {
                return;
            }

            // A tip removed while still sliding in has its enter animation stopped first.
            if (IsTaskRuning("Task-RightTipBar-EnterEffect") && m_actitemid == chitemid)
            {
                StopTask("Task-RightTipBar-EnterEffect");
            }

            if (!m_tipdic.ContainsKey(chitemid)) return;

            Log.LogInfo("移除装备提示");

            rtinfo = m_tipdic[chitemid];

            if (!outeffect)
            {
                m_itemlist.RemoveItem(rtinfo.ItemGo);
                m_tipdic.Remove(chitemid);

                if (dra != null)
                {
                    dra();
                }
            }
            else
            {
                // Marks the tip as animating so later AddTip and RemoveTip calls for the same id
                // can detect the running out animation.
                m_actitemid = chitemid;

                StartTask("Task-RightTipBar-OutEffect", OutEffect(rtinfo.ItemGo, chitemid));
            }

        }

        /// <summary>
        /// Handles a click on a tip row. Rows not named "ItemTip…" are ignored, and so are clicks
        /// that fail TimeUtils.CheckFreq for key "ItemTip" with 1000. The tip is removed with
        /// animation before its action runs.
        /// </summary>
        protected override void OnClick(string id)
        {
            RightTipBarInfo rtinfo;
            entity.ChItemPackage chiteminfo;
            entity.EquipBase equipinfo;

            if (!id.StartsWith("ItemTip"))
                return;

            if (!TimeUtils.CheckFreq("ItemTip", 1000))
                return;

            rtinfo = mygui_ext.GetData(_cur_sender) as RightTipBarInfo;

            chiteminfo = rtinfo.packinfo;

            equipinfo = rtinfo.equipinfo;

            RemoveTip(rtinfo.chitemid, true);

            if (rtinfo.clicktype == RightTipBarClickType.ZhuanbeiGenHuan)
            {
                PluginMM.equipBarControl.DressEquip(chiteminfo, 1);
            }
            else if (rtinfo.clicktype == RightTipBarClickType.SuiPianHecheng)
            {
                // For a pet chip, the pet info panel opens only when the pet's quality is 3, but
                // the combine request is sent in every case.
                if (equipinfo.package_type == (int)EquipPackageType.CHIP)
                {
                    entity.PetBase petbase = DB.PetBaseMap[equipinfo.pet_base_id];
                    if (petbase.quality == 3)
                    {
                        SingePetInfoPanel.ShowPetInfo(equipinfo.pet_base_id);
                    }
                    PackageUtils.petChipHeChengReq(chiteminfo);
                }
                else if (equipinfo.package_type == (int)EquipPackageType.SLEEVE)
                {
                    EquipTipsPanel.ShowZhbei(chiteminfo, true);
                }
            }
            else if (rtinfo.clicktype == RightTipBarClickType.ChibangChuandai)
            {
                PluginMM.wing.model.WearWingReq(chiteminfo.ch_equip_id);
            }

        }

        /// <summary>
        /// Removes, with animation, tips whose package item no longer exists or has stack_num 0.
        /// </summary>
        public void CleanExpiryItem()
        {
        List<RightTipBarInfo> _ll;
        KeyValuePair<int, RightTipBarInfo> v;

        if (!Visible)
            {
                return;
            }

            if (m_tipdic.Count == 0)
            {
                return;
            }

            // A lone tip that is already animating out is left alone.
            if (IsTaskRuning("Task-RightTipBar-OutEffect") && m_tipdic.Count == 1)
            {
                return;
            }

            _ll = new List<RightTipBarInfo>();
            foreach (var item in m_tipdic)
            {
                v = item;
                _ll.Add(v.Value);
            }

            for (int i = 0; i < _ll.Count; i++)
            {
                RightTipBarInfo tipinfo;
                entity.ChItemPackage gold2;
                entity.EquipBase equip;

            
                tipinfo = _ll[i];

                equip = tipinfo.equipinfo;

                gold2 = PluginMM.packageControl.model.GetItemByChEid(tipinfo.chitemid);

                if (gold2 == null || gold2.stack_num == 0)
                {
                    RemoveTip(tipinfo.chitemid, true);
                }

            }

        }

        /// <summary>
        /// Removes every wing tip with animation, using the same visibility, empty and
        /// single-animating-tip guards as CleanExpiryItem.
        /// </summary>
        public void clearWing()
        {
            List<RightTipBarInfo> _ll;
            KeyValuePair<int, RightTipBarInfo> v;
            entity.EquipBase equip;

            if (!Visible)
            {
                Log.LogInfo("bye wing");
                return;
            }

            if (m_tipdic.Count == 0)
            {
                return;
            }

            if (IsTaskRuning("Task-RightTipBar-OutEffect") && m_tipdic.Count == 1)
            {
                return;
            }

            // A copy is iterated because RemoveTip can change m_tipdic.
            _ll = new List<RightTipBarInfo>();
            foreach (var item in m_tipdic)
            {
                v = item;
                _ll.Add(v.Value);
            }

            for (int i = 0; i < _ll.Count; i++)
            {
                RightTipBarInfo tipinfo;
                
                tipinfo = _ll[i];

                equip = tipinfo.equipinfo;

                if(equip.package_type == (int)EquipPackageType.WING)
                {
                    RemoveTip(tipinfo.chitemid, true);
                }


            }

        }
    }


}
