/*
 * Gates entry to three ShengBei matches by server time and by which titles the player owns. OnInit
 * caches the ShengBei model, and OnShow either shows only a tip when function 333 is open or
 * resets the collect part's sprites and labels. OnClick closes the panel or first checks that the
 * server time lies in the war window. Each entry button then checks titles 1601–1606 and either
 * shows a tip or opens the bless panel, whose callback enters a match through dynamic_pk. OnHide
 * ends the dynamic_pk connection unless the current scene is ShengBei.
 */
using UnityEngine;

public class ShengBeiEnterPanel : mygui2.MyPanel2
{
    /// <summary>
    /// OnClick reads _war_time from this cached model, so it relies on OnInit having run first.
    /// </summary>
    private ShengBeiModel _model;

    protected override void OnInit()
    {
        base.OnInit();

        _model = PluginMM.shengbei.model;
    }

    protected override void OnShow()
    {
        // When function 333 is open, only the tip is visible and the return skips every sprite and
        // label setup below.
        if (IsFuncOpen(333))
        {
            FindChild(ResCollect.CollectPart, false).SetActive(false);
            FindChild(ResCollect.RTMoneyTip, false).SetActive(true);
            return;
        }

        // Both visibilities are set on every show, so a panel shown earlier through the branch
        // above gets its collect part back.
        FindChild(ResCollect.CollectPart, false).SetActive(true);
        FindChild(ResCollect.RTMoneyTip, false).SetActive(false);
        mygui_ext.SetSprite(FindChild(ResCollect.titleBg, false), ResCollect.ShengBeiDetail);
        mygui_ext.SetSprite(FindChild(ResCollect.titleManyBg, false), ResCollect.ManyType1);
        mygui_ext.SetSprite(FindChild(ResCollect.resultIcon, false),
                            ResCollect.ShengBeiWait);
        mygui_ext.SetSprite(FindChild(ResCollect.Level1Icon, false), ResCollect.Level1UI);
        mygui_ext.SetSprite(FindChild(ResCollect.Level2Icon, false), ResCollect.Level2UI);
        mygui_ext.SetSprite(FindChild(ResCollect.Level3Icon, false), ResCollect.Level3UI);
        SetText(ResCollect.resultLabel, Lang.GetString("L757"));
        SetText(ResCollect.tipLabel, Lang.GetString("L758"));
    }

    protected override void OnHide()
    {
        // The connection is kept while the current scene is the ShengBei one.
        if (!PluginMM.shengbei.IsCurrentShengBeiScene())
        {
            PluginMM.dynamic_pk.Disconnect();
        }
    }

    protected override void OnClick(string id)
    {
        // Close is checked before the time window, so the panel can be closed at any time.
        if (id == ResCollect.CloseButton)
        {
            Hide();
            return;
        }

        int now = TimeUtils.GetServerTimeSec();
        // The window is inclusive at both ends: with prepare_time 900 and finish_time 1000, now
        // 1000 passes and now 1001 shows the tip.
        bool bWait = now >= _model._war_time.prepare_time && now <= _model._war_time.finish_time;

        if (!bWait)
        {
            BaseMM.notice.ShowTip(Lang.GetString("L764"));
            return;
        }

        if (id == ResCollect.Enter1Btn)
        {
            // True if the player owns any one of the six titles 1601–1606.
            bool hasTitle = PluginMM.title.model.isHave(1601) ||
                            PluginMM.title.model.isHave(1602) ||
                            PluginMM.title.model.isHave(1603) ||
                            PluginMM.title.model.isHave(1604) ||
                            PluginMM.title.model.isHave(1605) ||
                            PluginMM.title.model.isHave(1606);
            if (!hasTitle)
            {
                BaseMM.notice.ShowTip(Lang.GetString("L763"));
                return;
            }

            // Owners of only 1604–1606 reach the else branch and get tip L762 instead.
            if (PluginMM.title.model.isHave(1601) ||
                PluginMM.title.model.isHave(1602) ||
                PluginMM.title.model.isHave(1603))
            {
                // EnterGame runs only from the bless panel's callback, not directly on click.
                PluginMM.wanfa.ShowBlessPanel(WanFaBlessDef.ShengBeiWar,
                                                 delegate()
                {
                    PluginMM.dynamic_pk.EnterGame(50001);
                });
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("L762"));
            }
        }
        else if (id == ResCollect.Enter2Btn)
        {
            bool hasTitle = PluginMM.title.model.isHave(1601) ||
                            PluginMM.title.model.isHave(1602) ||
                            PluginMM.title.model.isHave(1603) ||
                            PluginMM.title.model.isHave(1604) ||
                            PluginMM.title.model.isHave(1605) ||
                            PluginMM.title.model.isHave(1606);
            if (!hasTitle)
            {
                BaseMM.notice.ShowTip(Lang.GetString("L763"));
                return;
            }

            // Owners of only 1601–1603 reach the else branch and get tip L761.
            if (PluginMM.title.model.isHave(1604) ||
                PluginMM.title.model.isHave(1605) ||
                PluginMM.title.model.isHave(1606))
            {
                PluginMM.wanfa.ShowBlessPanel(WanFaBlessDef.ShengBeiWar,
                                                 delegate()
                {
                    PluginMM.dynamic_pk.EnterGame(50002);
                });
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("L761"));
            }
        }
        else if (id == ResCollect.Enter3Btn)
        {
            bool hasTitle = PluginMM.title.model.isHave(1601) ||
                            PluginMM.title.model.isHave(1602) ||
                            PluginMM.title.model.isHave(1603) ||
                            PluginMM.title.model.isHave(1604) ||
                            PluginMM.title.model.isHave(1605) ||
                            PluginMM.title.model.isHave(1606);
            // This button works the other way round: it enters game 50004 only when the player
            // owns none of the six titles.
            if (!hasTitle)
            {
                PluginMM.wanfa.ShowBlessPanel(WanFaBlessDef.ShengBeiWar,
                                                 delegate()
                {
                    PluginMM.dynamic_pk.EnterGame(50004);
                });
            }
            else if (PluginMM.title.model.isHave(1601) ||
                     PluginMM.title.model.isHave(1602) ||
                     PluginMM.title.model.isHave(1603))
            {
                // Owners of 1601–1603 get L761 here, and the remaining owners of 1604–1606 get
                // L762.
                BaseMM.notice.ShowTip(Lang.GetString("L761"));
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("L762"));
            }
        }
    }
}
