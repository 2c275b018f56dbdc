/*
 * Runs a supplied open action and finishes once the panel with the given id is found and visible.
 */
using System;
using System.Collections;
using UnityEngine;

using mygui2;

namespace task_guide
{
    /// <summary>
    /// 打开面板后完成
    /// </summary>
    class OpenPanelGuide : GuideBase
    {
        public Action open_fn;
        public string panel_id;
        protected override bool OnCheck()
        {
            return true;
        }
        protected override IEnumerator OnRun()
        {
            open_fn();
            while (true)
            {
                // Polls once per frame by yielding null until FindPanel returns a visible
                // MyPanel2; a panel of another type counts as not found.
                MyPanel2 panel = mygui2.UIManager.FindPanel(panel_id) as MyPanel2;
                if (panel == null || panel.Visible == false)
                    yield return null;
                else
                {
                    yield break;
                }
            }
        }
    }
}
