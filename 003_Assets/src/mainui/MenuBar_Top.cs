/*
 * Sets up the top menu bar and handles its clicks. InitInfos registers each top-menu entry through
 * the base class's AddMenu, passing a flag and a number. GetIndex maps each entry type to its enum
 * value. OnClick sends a click on an entry to the panel it opens. Everything else comes from
 * MenuBar_Base: OnUpdate only defers to it, and OnUpdateUI does nothing.
 */
using UnityEngine;

namespace mainui
{
    class MenuBar_Top : MenuBar_Base<TopMenuType>
    {
        protected override void InitInfos()
        {
            // Binds the bar to the top-menu UI type before any entry is added.
            InitMenu(MainUIType.TopMenu);
            AddMenu(TopMenuType.Goddess, false, 0);
            AddMenu(TopMenuType.ShouChong, false, 0);
            AddMenu(TopMenuType.ChongZhi, false, 84);
            AddMenu(TopMenuType.HuoDong, true, 39);
            AddMenu(TopMenuType.Sign, true, 38);
            AddMenu(TopMenuType.Vit, true, 35);
            AddMenu(TopMenuType.Opeactivity, true, 36);
            AddMenu(TopMenuType.Fuli, true, 234);
            AddMenu(TopMenuType.HonorShop, true, 225);
        }

        protected override int GetIndex(TopMenuType type)
        {
            // The index is the enum's numeric value, so renumbering TopMenuType changes the index
            // each entry gets.
            return (int)type;
        }


        protected override void OnUpdate()
        {
            base.OnUpdate();
        }

        protected override void OnUpdateUI()
        {
        }

        protected override void OnClick(TopMenuType type)
        {
            switch (type)
            {
                case TopMenuType.Vit:
                    TiliRewardPanel.ShowReward();
                    break;
                case TopMenuType.Sign:
                    {
                        PluginMM.goddess.ShowSignPanel();
                    }
                    break;
                case TopMenuType.HuoDong:
                    PluginMM.activityMainCtrl.ShowMainPanel();
                    break;
                case TopMenuType.ShouChong:
                    PluginMM.voucher.ShowFirstCharge();
                    break;
                case TopMenuType.HonorShop:
                    PluginMM.shop.ShowPanel("pub_honour_shop", 0);
                    break;
                case TopMenuType.ChongZhi:
                    PluginMM.voucher.ShowCharge();
                    break;
                case TopMenuType.Opeactivity:
                    PluginMM.opeActivity.showActivityPanel(0);//打开运营活动列表界面
                    break;
                case TopMenuType.Fuli:
                    // Fuli opens an operations-activity panel selected by group id rather than the
                    // activity list.
                    PluginMM.opeActivity.ShowActPanelByGroupId(53, 0);
                    break;
                // Goddess is registered but a click on it does nothing here.
                case TopMenuType.Goddess:
                    break;
            }
        }
    }

}
