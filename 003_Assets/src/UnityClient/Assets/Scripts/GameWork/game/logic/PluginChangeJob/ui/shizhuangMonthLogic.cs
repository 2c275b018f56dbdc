/*
 * Shows a 3D preview of the player's character wearing each entry of the shop model's
 * shizhuangitems list, plus the month-card price, icon and purchase button. OnInit subscribes
 * updateview to two shop-model events and builds a GuiAppearRoom that renders into a RawImage.
 * OnShow requests fresh data and resets the selection to the first entry. A repeating task steps
 * through the entries, and left/right clicks or drags pause and restart it. updateModel combines
 * the role's current wing, weapon and other gear with the selected entry, and OnTerm unsubscribes
 * and destroys the room.
 */
using System.Collections;
using UnityEngine;
using mygui2;

public class shizhuangMonthLogic : UILogic {

    private GuiAppearRoom m_room = null;

    private GameObject m_modelGo;
    private GameObject m_contentGo;

    private int m_curindex = 0;

    private ShopModel m_model;

    protected override void OnInit() {
        m_model = PluginMM.shop.model;
        m_model.OnShiZhuangUpdate += updateview;
        m_model.OnShiZhuangSelfUpdate += updateview;
        m_modelGo = FindChild ("modelbg", false, true);
        m_contentGo = FindChild ("content", false, true);
        var shuxingRT = m_modelGo.FindChild ("modelrect", false, true);

        m_room = CustomRoom.CreateRoom<GuiAppearRoom> ((int)AppearRoomKind.awakening);
        m_room.ViewType = AppearViewType.All;

        m_room.SetImage (m_modelGo.FindChild<UnityEngine.UI.RawImage>("modelRawimage", false, true));

        m_room.SetCameraAdjust (0.28f, -0.54f, 9.68f);

        m_room.SetTouchArea(shuxingRT);

        // Starting a drag stops the cycling task so the preview doesn't switch entries mid-drag;
        // ending the drag restarts it only if it isn't already running.
        RoomTouchBehaviour b = shuxingRT.GetOrCreateComponent<RoomTouchBehaviour> ();
        b.OnDragBeginEvent = delegate {
            StopTask (TASK_CHANGEITEM);
        };
        b.OnDragEndEvent = delegate {
            if (!IsTaskRuning(TASK_CHANGEITEM)) 
            {
                StartTask(TASK_CHANGEITEM, changeitem());
            }
        };
    }

    protected override void OnShow() {
        m_model.SendGetShizhuangInfo ();
        m_model.SendGetShizhuangSelf ();
        // The index resets before updateview so the first draw uses entry 0; the replies to the
        // two requests arrive later through the subscribed events, which call updateview again.
        m_curindex = 0;
        updateview ();
    }
    
    protected override void OnTerm() {
        m_model.OnShiZhuangUpdate -= updateview;
        m_model.OnShiZhuangSelfUpdate -= updateview;
        if (m_room) {
            m_room.Destroy();
        }
        m_room = null;
    }

    
    private void updateview()
    {
        // updateModel indexes shizhuangitems, so nothing is drawn while the panel is hidden or
        // before the list has arrived.
        if (base.Visible && m_model.shizhuangitems != null) 
        {
            bool b = base.IsTaskRuning(TASK_CHANGEITEM);
            if (!b) 
            {
                StartTask (TASK_CHANGEITEM, changeitem ());
            } 

            var yueka_panel = PluginMM.voucher.model.shopitems.Find (x => x.sort_id == (uint)ShopType.ShopType_YueShiZhuang);;

            m_contentGo.FindChild ("amount", false, true).SetText (Lang.GetString(LangKey.SHOP_GOLD_AMOUNT_NUM, yueka_panel.get_gold, yueka_panel.get_gold) );

            var mdi_icon = m_contentGo.FindChild ("mdi_icon", false, true);
            mdi_icon.SetActive (false);

            // The sprite number is monthcard_num + 1, capped at 12: for example, 3 gives
            // "shizhuangMonthShip_04", while 12 or more gives "shizhuangMonthShip_012".
            if (m_model.monthcard_num >= 12) 
            {
                mdi_icon.SetSprite("shizhuangMonthShip_0" + 12);
            } 
            else
            {
                mdi_icon.SetSprite("shizhuangMonthShip_0" + (m_model.monthcard_num + 1));
            }

            var panelqianggou = m_contentGo.FindChild ("panelqianggou", false, true);

            // While a card is held, the purchase button is disabled and its label shows the
            // expired text instead of the price.
            panelqianggou.GetComponent<UnityEngine.UI.Button> ().interactable = !m_model.haveMonthCard;

            if (!m_model.haveMonthCard) 
            {
                panelqianggou.FindChild ("label_amount", false, true).SetText (PluginMM.sdktool.GetPrice (yueka_panel));
            } 
            else 
            {
                panelqianggou.FindChild ("label_amount", false, true).SetText (Lang.GetString(LangKey.SHOP_MONTHCARD_EXPIRED));
            }

            updateModel ();
        }
    }

    private const string TASK_CHANGEITEM = "task_changeitem";
    /// <summary>
    /// This is an endless loop: each pass advances one entry and redraws, then yields 5000 to the
    /// task runner. It ends only through StopTask.
    /// </summary>
    public IEnumerator changeitem()
    {
        while (true) 
        {
            changeIndex(m_curindex + 1);
            updateModel ();
            yield return 5000;
        }
    }

    private void updateModel()
    {
        int t_index = 0;
        // This needs a non-empty shizhuangitems, an m_curindex within range, and a key that exists
        // in DB.ShiZhuangShopMap.
        var shizhuang_info = DB.ShiZhuangShopMap[m_model.shizhuangitems[m_curindex]];

        var roleinfo = PluginMM.role.model.role;
        var appear_data = new RoleAppearData();
        appear_data.prof = (byte) roleinfo.prof;
        appear_data.gender = (byte) roleinfo.gender;

        ulong gcid;
        gcid = roleinfo.gcid;  

        appear_data.wing_equip_id = PluginMM.other_role.model.GetCharacterWing(gcid);
        appear_data.weaponid = PluginMM.other_role.model.GetCharacterWeapon(gcid);
        appear_data.shenbing_id = PluginMM.other_role.model.GetCharacterShenbing(gcid);
        appear_data.weapon_expire = PluginMM.other_role.model.GetCharacterWuqiParticalExpire (gcid);
        appear_data.avatar_id = shizhuang_info.shiZhuangId;

        var equip_info = DB.EquipBaseMap[shizhuang_info.shiZhuangId];

        m_modelGo.FindChild("text_guige", false, true).SetText(equip_info.title);
        m_modelGo.FindChild("text_guige", false, true).SetEquipTitleByQuality(equip_info.quality);

        appear_data.partical_expire = PluginMM.other_role.model.GetCharacterBodyParticalExpire (gcid);

        // Resetting the rotation makes each newly shown entry start from the same angle, even
        // after the user has dragged the model.
        m_room.RotateY = 0.0f;
        m_room.SetAppearData(appear_data);
    }

    /// <summary>
    /// Out-of-range indexes wrap without modulo arithmetic. With 4 entries, 4 becomes 0 and -1
    /// becomes 3. Any larger overshoot also becomes 0.
    /// </summary>
    private void changeIndex(int index)
    {
        int total = m_model.shizhuangitems.Count;

        if (index >= total) 
        {
            m_curindex = 0;
            return;
        }

        if (index < 0) 
        {
            m_curindex = total - 1;
            return;
        }
        
        m_curindex = index;
    }

    protected override void OnClick(string id) 
    {
        var suixinka_info = PluginMM.voucher.model.shopitems.Find (x => x.sort_id == (uint)ShopType.ShopType_YueShiZhuang);;
        bool bTaskRunning = false;

        if ("shangxian" == id) 
        {
            // A monthcard_num of zero shows the expired tip and blocks opening the panel.
            if (0 == m_model.monthcard_num) {
                BaseMM.notice.ShowTip(Lang.GetString(LangKey.SHOP_MONTHCARD_EXPIRED), false);
                return;
            }

            PluginMM.voucher.showshizhuangpanel (suixinka_info);
        } 
        else if ("panelqianggou" == id) 
        {
            PluginMM.sdktool.Charge (suixinka_info, "monthyueshizhuang");
        }
        else if ("tips" == id) 
        {
            PluginMM.shop.ShowPanel (LangKey.SHOP_TITLE_ARTIFICAL, 0);
        }
        else if ("panelleft" == id) 
        {
            // The task is stopped before a manual step, so restarting it gives the next automatic
            // advance a full wait instead of firing right after the click.
            StopTask (TASK_CHANGEITEM);
            changeIndex(m_curindex - 1);
            updateModel ();
            bTaskRunning = base.IsTaskRuning(TASK_CHANGEITEM);
            if (!bTaskRunning) 
            {
                StartTask(TASK_CHANGEITEM, changeitem());
            }
        }
        else if ("panelright" == id) 
        {
            // This mirrors panelleft but steps forward, wrapping from the last entry back to 0.
            StopTask (TASK_CHANGEITEM);
            changeIndex(m_curindex + 1);
            updateModel ();
            bTaskRunning = base.IsTaskRuning(TASK_CHANGEITEM);
            if (!bTaskRunning) 
            {
                StartTask(TASK_CHANGEITEM, changeitem());
            }
        }
    }

}
