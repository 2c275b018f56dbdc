/*
 * Shows a preview of the current function entry (icon, title and description) taken from
 * PluginMM.func_preview.model. OnInit caches the child widgets and subscribes UpdateUI to
 * PreviewChangeEvent, and OnTerm removes that handler. The panel refreshes both when shown and
 * when the model reports a change. Any click opens the main panel.
 */
namespace mainui
{
    using System.Runtime.CompilerServices;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    internal class FuncPreviewLogic : mygui2.UILogic
    {
        private UIState _state;
        private GameObject _box;
        private RawImage _icon;
        private Text _title;
        private Text _info;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInit()
        {
            this._state = base.gameObject.GetComponent<UIState>();
            this._box = base.FindChild("box", false, true);
            this._icon = mygui_ext.FindChild<RawImage>(this._box, "back", false, true);
            this._title = mygui_ext.FindChild<Text>(this._box, "title", false, true);
            this._info = mygui_ext.FindChild<Text>(this._box, "content", false, true);
            // Subscribe only after the widget fields are set, because UpdateUI reads them as soon
            // as the event fires.
            PluginMM.func_preview.model.PreviewChangeEvent += this.UpdateUI;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnTerm()
        {
            PluginMM.func_preview.model.PreviewChangeEvent -= this.UpdateUI;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnShow()
        {
            this.UpdateUI();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateUI()
        {
            // Changes raised while the panel is hidden are skipped; OnShow calls UpdateUI, so the
            // panel catches up when it appears.
            if (base.Visible)
            {
                FuncOpenDetail preview = PluginMM.func_preview.model.preview;
                if (preview != null)
                {
                    this._box.SetActive(true);
                    this._state.ignoreLayout = false;
                    this._title.text = preview.title;
                    this._info.text = preview.desc;
                    mygui_ext.SetRawImage(this._icon, preview.icon.ToString());
                }
                else
                {
                    // A null preview hides the box and sets ignoreLayout, so the two stay in step.
                    this._box.SetActive(false);
                    this._state.ignoreLayout = true;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnClick(string id)
        {
            // The id is ignored, so every click takes this path.
            PluginMM.func_preview.ShowMainPanel();
        }
    }
}
