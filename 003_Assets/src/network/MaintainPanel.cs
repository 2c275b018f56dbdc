/*
 * Shows a maintenance countdown, re-reading the main socket state on show and on every update. It
 * hides itself when maintenance is off and otherwise writes the seconds left into text_num.
 */
using UnityEngine;
using network;
using mygui2;
using UnityEngine.UI;

namespace network
{
    class MaintainPanel : MyPanel2
    {

        protected override void OnShow()
        {
            UpdateUI();
        }

        protected override void OnUpdate()
        {
            UpdateUI();
        }

        private void UpdateUI()
        {
            Net.SocketInfo sock = PluginApp.network.GetMainSockInfo();
            bool is_open = sock.IsMaintain;
            if (!is_open)
            {
                Hide();
                return;
            }

            System.TimeSpan span = sock.MaintainEndTime - System.DateTime.Now;
            // The cast truncates toward zero, and past the end time the value is clamped to 0
            // until maintenance clears.
            int count_down = (int)span.TotalSeconds;
            is_open = count_down >= 0;
            if (!is_open)
            {
                count_down = 0;
            }

            Text text_num = FindChild<Text>("text_num");
            text_num.SetTextByArgs(count_down);
        }
    }
}
