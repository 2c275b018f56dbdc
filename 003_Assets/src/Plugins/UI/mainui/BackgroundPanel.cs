namespace mainui
{
    using UnityEngine;
    using mygui2;

    internal class BackgroundPanel : MyPanel2
    {
        protected override void OnInit()
        {
            base.gameObject.AlignFullSize();
            base.gameObject.AddComponent<UnityEngine.UI.EmptyImage>();
            base.gameObject.AddComponent<TouchScreenHandler>();
        }
    }
}
