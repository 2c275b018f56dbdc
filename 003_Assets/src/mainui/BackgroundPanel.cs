namespace mainui
{
    using UnityEngine;
    using mygui2;

    internal class BackgroundPanel : MyPanel2
    {
        // shown once, on the first scene entry (MainUIControl.ShowInitPanels): it stays when a scene is left
        public BackgroundPanel()
        {
            _hide_when_leave_scene = false;
        }

        protected override void OnInit()
        {
            base.gameObject.AlignFullSize();
            base.gameObject.AddComponent<UnityEngine.UI.EmptyImage>();
            base.gameObject.AddComponent<TouchScreenHandler>();
        }
    }
}
