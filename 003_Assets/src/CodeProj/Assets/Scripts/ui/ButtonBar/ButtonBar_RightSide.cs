
/*
 * Builds a right-side bar of five buttons and routes each click to the autoplay plugin, the reward
 * controller or a main-role action. On each UI update it redraws the AutoPlay button's sprite and
 * label from the current scene-play state.
 */
namespace mainui
{
    class ButtonBar_RightSide : ButtonBar_Base
    {
        protected override void InitInfos()
        {
            AddButton(MainButtonMode.Reward, false);
            // AutoPlay is the only button here added with true as the second argument.
            AddButton(MainButtonMode.AutoPlay, true);
            AddButton(MainButtonMode.Occupy, false);
            AddButton(MainButtonMode.Collect, false);
            AddButton(MainButtonMode.Dig, false);
        }

        protected override void OnClick(MainButtonMode type)
        {
            switch (type)
            {
                case MainButtonMode.AutoPlay:
                    // Only the state is toggled here; the button's look follows on the next
                    // OnUpdateUI.
                    PluginMM.autoPlay.ToggleScenePlay(true);
                    break;

                case MainButtonMode.Reward:
                    PluginMM.reward_ctrl.ShowCommonReward();
                    break;

                case MainButtonMode.Collect:
                    PluginMM.mainRole.ClickCollect();
                    break;

                case MainButtonMode.Occupy:
                    PluginMM.mainRole.ClickOccupy();
                    break;

                case MainButtonMode.Dig:
                    PluginMM.mainRole.ClickDig();
                    break;
            }
        }

        public override task_guide.ArrowType GetArrowType() { return task_guide.ArrowType.Right; }

        protected override void OnUpdateUI()
        {
            UpdateStates();
        }

        private void UpdateStates()
        {
            bool showeffect = Visible;
            // Nothing is redrawn while the bar or the AutoPlay button is hidden.
            if (!showeffect) return;
            var butAuto = GetButton(MainButtonMode.AutoPlay);
            if (!butAuto.visible) return;
            var autostate = PluginMM.autoPlay.IsScenePlay;
            // With scene play on, the close sprite and Str_AutoPlay2 are shown; with it off, the
            // open sprite and Str_AutoPlay1.
            string spr = UIName.main_ui_common_path + (autostate ? UIName.main_autoplay_close : UIName.main_autoplay_open);
            mygui_ext.SetSprite(butAuto.img, spr);
            string autotext = autostate ? Lang.Str_AutoPlay2 : Lang.Str_AutoPlay1;
            // The Lang fields are passed through GetString before display, and the result replaces
            // autotext.
            autotext = Lang.GetString(autotext);
            butAuto.text.text=autotext;
        }
    }
}
