/*
 * Lists pending join applications for the current family and sends agree or refuse requests for
 * them. OnInit subscribes to the model's OnReceiveApplyList event, so each received list redraws
 * through UpdateUI, as does OnShow. OnHide removes that subscription. Row buttons find their
 * application through the data that UpdateApplyItem attaches to each row.
 */
using UnityEngine;
using System.Collections.Generic;

public class JiaZuApplyPanel : mygui2.MyPanel2
{
    /// <summary>
    /// Cached in OnInit; UpdateUI and OnClick read the apply list from it.
    /// </summary>
    private JiaZuModel _model;

    /// <summary>
    /// Re-entrancy guard that is true only while UpdateItems runs, so an UpdateUI reached during
    /// that call returns early.
    /// </summary>
    private bool islistinit = false;

    protected override void OnInit()
    {
        _model = PluginMM.jiazu.model;
        PluginMM.jiazu.model.OnReceiveApplyList += HandleOnReceiveApplyList;
    }

    // 收到申请信息
    private void HandleOnReceiveApplyList()
    {
        UpdateUI();
    }

    protected override void OnShow()
    {
        UpdateUI();
    }

    protected override void OnHide()
    {
        PluginMM.jiazu.model.OnReceiveApplyList -= HandleOnReceiveApplyList;
    }

    private void UpdateUI()
    {
        var list = FindChild<UnityEngine.UI.List>("Window/list");

        // Nothing is drawn until an apply list has been received.
        if(_model._apply_list == null)
        {
            return;
        }

        if (islistinit)
        {
            return;
        }

        islistinit = true;

        list.UpdateItems(_model._apply_list.applies, UpdateApplyItem);

        islistinit = false;
    }

	protected override void OnClick(string id)
	{
        if (id == null) return;

        // Refuses every listed application in one request that carries all of their ids.
        if (id == "clean")
        {
            List<int> refuseids = new List<int>();
            for (int i = 0; i < _model._apply_list.applies.Count; i++)
            {
                refuseids.Add(_model._apply_list.applies[i].id);
            }
            _model.SendC2B_FAMILY_REFUSE(refuseids);
            return;
        }
        if (id == "agree")
        {
            // Reads the apply record stored on the row by SetData in UpdateApplyItem.
            PackFamily.apply agree_apply = mygui_ext.FindData<PackFamily.apply>(_cur_sender);
            _model.SendC2B_FAMILY_AGREE(agree_apply.id);
            return;
        }
        if (id == "refuse")
        {
            PackFamily.apply refuse_apply = mygui_ext.FindData<PackFamily.apply>(_cur_sender);
            List<int> refuseids = new List<int>();
            refuseids.Add(refuse_apply.id);
            _model.SendC2B_FAMILY_REFUSE(refuseids);
            return;
        }
    }  

    private void UpdateApplyItem(GameObject go, PackFamily.apply item)
    {
        mygui_ext.SetSpriteAndActive(mygui_ext.FindChild(go, "data/sex_icon/sprite"), EntityUtils.GetProfIconName(item.prof));
        mygui_ext.SetText(mygui_ext.FindChild(go, "data/name"), item.nick + " " + item.level);
       
        // A gender of 1 shows text_zhanli and hides btn; any other value does the reverse.
        bool isMale = item.gender == 1;
        if (isMale)
        {
            mygui_ext.FindChild(go, "data/text_zhanli").SetActive(true);
            mygui_ext.FindChild(go, "data/btn").SetActive(false);
        }
        else
        {
            mygui_ext.FindChild(go, "data/text_zhanli").SetActive(false);
            mygui_ext.FindChild(go, "data/btn").SetActive(true);
        }
        mygui_ext.SetText(mygui_ext.FindChild(go, "data/zhanli"), item.fight_capacity.ToString());
        mygui_ext.SetData(go, item);
    }
}
