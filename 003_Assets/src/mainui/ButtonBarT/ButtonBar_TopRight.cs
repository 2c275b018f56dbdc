/*
 * Drives the top-right main-UI bar with Leave, Help and Randmap buttons. Leave and Help are
 * forwarded to whatever scene behavior is current when clicked, so what they do depends on the
 * scene. Randmap opens the random-scene panel, and the per-refresh hook does nothing.
 */
using UnityEngine;
using entity;
namespace mainui{
    class ButtonBar_TopRight : ButtonBar_Base
    {
        public ButtonBar_TopRight()
        {
        }

        protected override void InitInfos()
        {
            AddButton(MainButtonMode.Leave, true);
            AddButton(MainButtonMode.Help, true);
            AddButton(MainButtonMode.Randmap, false);
        }

        protected override void OnClick(MainButtonMode type)
        {
            if (type == MainButtonMode.Leave)
            {
                // CurrentBehavior is read at click time, so a scene change between clicks reaches
                // a different handler.
                PluginMM.scene.CurrentBehavior.OnClickLeave();
                return;
            }
            if (type == MainButtonMode.Help)
            {
                PluginMM.scene.CurrentBehavior.OnClickHelp();
                return;
            }
            if (type == MainButtonMode.Randmap)
            {
                PluginMM.gangbattlenew.ShowRandScenePanel();
                return;
            }
        }
        /// <summary>
        /// Guide arrows for this bar point right, while both top-left bars return Up.
        /// </summary>
        public override task_guide.ArrowType GetArrowType() { return task_guide.ArrowType.Right; }

        protected override void OnUpdateUI()
        {
        }

       
    }
}
