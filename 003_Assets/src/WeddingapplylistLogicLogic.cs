/*
 * Shows the pending wedding applications in a UI panel and sends accept or refuse decisions back
 * through the wedding model. OnInit caches the list and empty-box objects and subscribes
 * updateview to the model's apply-list event, which OnTerm unsubscribes. OnShow redraws at once.
 * updateview rebuilds every row through updateitem, which stores each WeddingApply on its Refuse
 * and Accept buttons so that OnClick can read it back from the sender.
 */
using mygui2;
using PackWedding;
using System;
using UnityEngine;

public class WeddingapplylistLogicLogic : UILogic
{
    private UnityEngine.UI.List m_applylist;
    private GameObject m_emptybox_Go;

    protected override void OnInit()
    {
        this.m_applylist = base.FindChild("applylist", false, true).GetComponent<UnityEngine.UI.List>();
        this.m_emptybox_Go = base.FindChild("emptybox", false, true);
        // Updates that arrive while the panel is hidden are dropped by the Visible check in
        // updateview, so OnShow has to redraw.
        PluginMM.wedding.model.OnApplyListUpdate += this.updateview;
    }

    protected override void OnTerm()
    {
        PluginMM.wedding.model.OnApplyListUpdate -= this.updateview;
    }

    protected override void OnShow()
    {
        this.updateview();
    }

    private void updateitem(GameObject item, WeddingApply info)
    {
        GameObject obj2 = mygui_ext.FindChild(item, "Head", false, true);
        string str = null;
        // A null head_id falls back to 0 before the head path is looked up.
        str = PluginMM.role.model.GetHeadPath((info.role.head_id == null) ? 0 : info.role.head_id.Value, (int)info.role.prof, (int)info.role.gender);
        mygui_ext.SetRawImage(mygui_ext.FindChild(obj2, "RoleHeadImage", false, true), str);
        mygui_ext.SetSprite(mygui_ext.FindChild(obj2, "VIPLogo", false, true), "vip_" + info.role.vip);
        GameObject obj4 = mygui_ext.FindChild(item, "Level", false, true);
        mygui_ext.SetText(mygui_ext.FindChild(obj4, "Name", false, true), info.role.nick + ":" + info.role.level);
        mygui_ext.SetText(mygui_ext.FindChild(obj4, "WeddingDesc", false, true), Lang.GetString("ID_INVITE_WEDDING", new object[] { info.words }));
        GameObject obj8 = mygui_ext.FindChild(item, "Prof", false, true);
        mygui_ext.SetData(mygui_ext.FindChild(obj8, "Refuse", false, true), info);
        mygui_ext.SetData(mygui_ext.FindChild(obj8, "Accept", false, true), info);
    }

    private void updateview()
    {
        bool flag = base.Visible;
        if (!flag)
        {
            return;
        }
        WeddingModel model = PluginMM.wedding.model;
        // The list is cleared first so rows from an earlier list don't stay behind the new ones.
        this.m_applylist.RemoveAllItems(false);
        // With a null list, the empty box keeps its previous state and only the toggles below are
        // refreshed.
        if (model.applylist != null)
        {
            this.m_applylist.UpdateItems<WeddingApply>(model.applylist, new Action<GameObject, WeddingApply>(this.updateitem), 0);
            this.m_emptybox_Go.SetActive(model.applylist.Count == 0);
            if (model.applylist.Count == 0)
            {
                mygui_ext.SetText(mygui_ext.FindChild(this.m_emptybox_Go, "EmptyText", false, true), Lang.GetString("ID_APPLY_WEDDING_EMPTY"));
            }
        }
        Log.LogInfo("all_notpermit {0} all_permit {1}", new object[] { model.all_notpermit, model.all_permit });
        base.FindChild("RefuseAll", false, true).GetComponent<UnityEngine.UI.Toggle>().isOn = model.all_notpermit;
        base.FindChild("AcceptAll", false, true).GetComponent<UnityEngine.UI.Toggle>().isOn = model.all_permit;
        // AcceptAll is hidden while refuse-all is on, so both toggles never show checked together.
        base.FindChild("AcceptAll", false, true).SetActive(!model.all_notpermit);
    }

    /// <summary>
    /// The all-toggles send codes 3 and 4 with a zero id, unlike the per-row codes 1 and 2, which
    /// pass the applicant's cid.
    /// </summary>
    protected override void OnChange(string id)
    {
        if (id == "RefuseAll")
        {
            PluginMM.wedding.model.SendSetApply(3, 0);
        }
        else if (id == "AcceptAll")
        {
            PluginMM.wedding.model.SendSetApply(4, 0);
        }
    }

    protected override void OnClick(string id)
    {
        // The data comes from updateitem's SetData, and it is read for every click before the id
        // is checked.
        WeddingApply data = mygui_ext.GetData(_cur_sender) as WeddingApply;
        if (id == "Refuse")
        {
            PluginMM.wedding.model.SendSetApply(1, (int)data.role.cid);
        }
        else if (id == "Accept")
        {
            PluginMM.wedding.model.SendSetApply(2, (int)data.role.cid);
        }
    }
}
