/*
 * Lets the player choose either a head portrait or a head frame, with the "headchange" toggle
 * switching headtype between the two lists. OnInit builds a background room and subscribes
 * updateview to the role model's head icon change event, and OnTerm removes that subscription.
 * OnShow asks for the owned heads and then redraws. updateview fills m_headList with frames from
 * DB.HeadFrameBaseList or with portraits filtered by gender and sorted by orderby. OnPreChange
 * handles clicks on list items by sending a change request, using an item or showing a tip, and
 * then sets the event's canceled flag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using entity;
using UnityEngine.UI;
using mygui2;
using resource;

public class RoleHeadChangePanel : MyPanel2 {
    /// <summary>
    /// headtype holds one of these two values, and any value other than HEADTYPE takes the frame
    /// branch in updateview and OnPreChange.
    /// </summary>
    public const int HEADTYPE = 1;
    public const int HEADFRAMETYPE = 2;
    GuiSceneRoom m_backani;
    UnityEngine.UI.List m_headList;
    public int headtype = 1;
    /// <summary>
    /// Portrait id marked as selected: set in updateview from role.head_id, or from the default
    /// portrait for the role's prof and gender when that is 0, and read by updateItem.
    /// </summary>
    int m_curheadid = 0;
    Toggle m_headChange;

    protected override void OnInit() {
        m_backani = CustomRoom.CreateRoom<GuiSceneRoom>("room/base/changehead");
        m_backani.SetImage(gameObject.GetComponent<RawImage>());
        string resname = resource.PrefabBundle.GetResName("headimage/head_0");
        m_backani.LoadScene(resname);

        m_headChange = FindChild("headchange").GetComponent<Toggle>();
        // The mode toggle is shown only while the change_headframe function is open.
        m_headChange.gameObject.SetActive(PluginMM.func_open.IsFuncOpen(FuncOpen.change_headframe));
        m_headList = FindChild("mask/mylist").GetComponent<UnityEngine.UI.List>();
        // updateview returns early while the panel is hidden, so events raised then draw nothing
        // until OnShow redraws.
        PluginMM.role.model.OnHeadIconChange += updateview;
    }

    protected override void OnTerm() {
        PluginMM.role.model.OnHeadIconChange -= updateview;
        if (m_backani != null) {
            m_backani.Destroy();
            m_backani = null;
        }

    }
    /// <summary>
    /// Declares the head_0 resource that OnInit loads into the room, so the pack holds it.
    /// </summary>
    public override void OnCollectDepends(ResPack pack) {
        string resname = resource.PrefabBundle.GetResName("headimage/head_0");
        pack.AddItems(resname);
    }

    protected override void OnShow() {
        PluginMM.role.model.SendHeadHave();
        updateview();
    }

    private void updateItem(GameObject item, HeadPortraitBase info) {
        mygui_ext.SetRawImage(item.FindChild("HeadImage"), info.head_path);
        // Every portrait item gets the role's current frame, not a frame of its own.
        mygui_ext.SetSprite(item.FindChild("Framebg"), PluginMM.role.model.GetHeadFramePath(PluginMM.role.model.role.head_frame_id));
        item.SetData(info);
        if (info.id == m_curheadid) {
            item.GetComponent<Toggle>().isOn = true;
        }
        else {
            item.GetComponent<Toggle>().isOn = false;
        }
    }

    private void updateview() {
        if (!Visible) {
            return;
        }
        // Keeps the toggle's state in line with headtype when the view is redrawn from OnShow or
        // an event.
        m_headChange.isOn = headtype == HEADFRAMETYPE;
        var role = PluginMM.role.model.role;
        bool show;
        GameObject item;
        if (headtype != HEADTYPE) {
            mygui_ext.SetText(FindChild("not_tip"), Lang.GetString("L_head_frame_not_content"));
            System.Collections.Generic.List<int> headFrameList = PluginMM.role.model.haveHeadFrameList;
            // The list is cleared before the null check, so a null owned-frame list leaves the
            // list empty.
            m_headList.RemoveAllItems();
            if (headFrameList == null) {
                return;
            }
            string path = PluginMM.role.model.GetHeadPath(role.head_id, 0, 0);
            HeadFrameBase framebase;
            for (int i = 0; i < DB.HeadFrameBaseList.Count; ++i) {
                framebase = DB.HeadFrameBaseList[i];
                show = headFrameList.Contains(framebase.id);
                // A frame is listed if it is owned or if its show flag is yes, so frames the role
                // does not own can appear.
                show = show || framebase.show == (int)GUIData.YesOrNoType.yes;
                if (show) {
                    item = m_headList.AddItem();
                    item.SetData(framebase);
                    mygui_ext.SetRawImage(item.FindChild("HeadImage"), path);
                    mygui_ext.SetSprite(item.FindChild("Framebg"), PluginMM.role.model.GetHeadFramePath(framebase.id));
                    // OnPreChange reads the id back from this name with SplitInt.
                    item.name = "headframe" + framebase.id;
                    // Ids 0 and 999 count as the same frame here: a role with frame 0 highlights
                    // item 999, and one with frame 999 highlights item 0.
                    if (role.head_frame_id == framebase.id
                        || (role.head_frame_id == 0 && framebase.id == 999)
                        || (role.head_frame_id == 999 && framebase.id == 0)) {
                        item.GetComponent<Toggle>().isOn = true;
                    } else {
                        item.GetComponent<Toggle>().isOn = false;
                    }
                }
            }
            return;
        }
        mygui_ext.SetText(FindChild("not_tip"), Lang.GetString("L_head_not_content"));
        m_curheadid = role.head_id;
        if (m_curheadid == 0) {
            m_curheadid = PluginMM.role.model.GetDefaultHeadInfo(role.prof, role.gender).id;
        }
        int gender = PluginMM.role.model.role.gender;
        bool issex;
        var list = new System.Collections.Generic.List<HeadPortraitBase>();
        for (int i = 0; i < DB.HeadPortraitBaseList.Count; ++i) {
            var head = DB.HeadPortraitBaseList[i];
            // A gender of 0 or below marks a portrait for any gender.
            issex = (head.gender <= 0);
            issex = issex || (head.gender == gender);

            if (issex) {
                list.Add(head);
            }
        }
        // Ascending orderby, so an entry with orderby 2 comes before one with 5.
        list.Sort((a, b) => { return a.orderby - b.orderby; });

        m_headList.UpdateItems(list, updateItem);
    }

    public bool isHave(int headid) {
        return PluginMM.role.model.haveHeadList.Contains(headid);
    }

    protected override void OnPreChange(string id) {
        if ("head" != id) {
            return;
        }
        GameObject item;
        item = _cur_event_data.item.gameObject;
        if (headtype != HEADTYPE) {
            var frameid = StringUtils2.SplitInt(item.name, "headframe");
            HeadFrameBase addinfo = item.GetData() as HeadFrameBase;
            entity.ChItemPackage equip;
            bool have;

            // Owned frames are switched at once. Otherwise one matching item from the package is
            // used if there is one, or else the frame's tip is shown.
            have = PluginMM.role.model.haveHeadFrameList.Contains(addinfo.id);
            if (have) {
                PluginMM.role.model.SendChangeHeadFrame(frameid);
            }
            else {
                equip = PluginMM.packageControl.model.GetItemByEquipid(addinfo.equipid);
                if (equip != null) {
                    PluginMM.packageControl.model.UseEquip(equip, 1, 1);
                } else {
                    BaseMM.notice.ShowTip(addinfo.tip);
                }
            }
        }
        else {
            entity.HeadPortraitBase selectinfo = item.GetData() as HeadPortraitBase;
            // A portrait can be chosen if it is owned or its vip level is at most the role's.
            // Owned portraits change at once, a gold or silver price asks for confirmation first,
            // and portraits with no price change directly.
            var show = isHave(selectinfo.id) || selectinfo.vip <= PluginMM.role.model.role.vip;
            if (show) {
                if (isHave(selectinfo.id)) {
                    PluginMM.role.model.SendChangeHead(selectinfo.id);
                }
                else if (selectinfo.gold > 0) {
                    CommonMessagePanel.ShowYesNo("", Lang.GetString("L_head_buygold", selectinfo.gold), () => {
                        PluginMM.role.model.SendChangeHead(selectinfo.id);
                    });
                }
                else if (selectinfo.silver > 0) {
                    CommonMessagePanel.ShowYesNo("", Lang.GetString("L_head_buysilver", selectinfo.silver), () => {
                        PluginMM.role.model.SendChangeHead(selectinfo.id);
                    });
                }
                else {
                    PluginMM.role.model.SendChangeHead(selectinfo.id);
                }
            }
            else {
                BaseMM.notice.ShowTip(Lang.GetString("L_head_needvip", selectinfo.vip));
            }
        }
        // The click is canceled in every frame and portrait case.
        _cur_event_data.canceled = true;
    }

    protected override void OnChange(string id) {
        // Any mode other than HEADTYPE switches back to HEADTYPE, and the view is then redrawn for
        // the new mode.
        if (id == "headchange") {
            if (headtype == HEADTYPE) {
                headtype = HEADFRAMETYPE;
            }
            else {
                headtype = HEADTYPE;
            }
            updateview();
        }
        return;

    }

    protected override void OnClick(string id) {

    }
}
