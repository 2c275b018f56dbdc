/*
 * Fades a warning panel in as the main role's blood rate drops. Each main-role change event turns
 * the current rate into an alpha value. Near zero it hides the panel; otherwise it shows the panel
 * or updates the alpha on its CanvasRenderer. The renderer is fetched in OnShow, so UpdateUI
 * relies on the panel having been shown first.
 */
namespace mainui
{
    using System.Runtime.CompilerServices;
    using UnityEngine;

    internal class LowBloodPanel : mygui2.MyPanel2
    {
        private float _show_alpha;
        private CanvasRenderer _cr;

        // made once with the main UI (MainUIControl.OnAppInit); it shows itself from the main role's changes
        public LowBloodPanel()
        {
            // The handler is attached for the panel's whole lifetime; every main-role change
            // recomputes the alpha, even while the panel is hidden.
            PluginMM.mainRole.MainRoleChangeEvent += OnMainRoleChange;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMainRoleChange()
        {
            float bloodRate = PluginMM.mainRole.GetBloodRate();
            this.UpdateBloodRate(bloodRate);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnShow()
        {
            this._cr = base.gameObject.GetComponent<CanvasRenderer>();
            this.UpdateUI();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateUI()
        {
            if (base.Visible)
            {
                this._cr.SetAlpha(this._show_alpha);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateBloodRate(float rate)
        {
            this._show_alpha = GetShowAlpha(rate);
            // Alpha at or below 0.001 counts as nothing to show, so the panel is hidden instead of
            // left fully transparent.
            bool flag = this._show_alpha > 0.001f;
            if (!flag)
            {
                base.Hide();
                return;
            }
            // A panel that is already shown gets its alpha updated in place; otherwise Show is
            // called and OnShow applies the stored alpha.
            if (base.IsShow)
            {
                this.UpdateUI();
            }
            else
            {
                base.Show();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static float GetShowAlpha(float hp_rate)
        {
            float num;
            // A negative rate is treated as full blood, which yields alpha 0 and keeps the panel
            // hidden.
            if (hp_rate < 0f)
            {
                hp_rate = 1f;
            }
            if (hp_rate <= 0.1f)
            {
                num = 1f;
            }
            else if (hp_rate < 0.2f)
            {
                // Between 0.1 and 0.2 the alpha falls linearly from 1 to 0.3. For example, rate
                // 0.15 gives t 0.5 and alpha 0.65. At 0.2 and above the alpha jumps straight to 0.
                float t = (hp_rate - 0.1f) / 0.1f;
                num = Mathf.Lerp(1f, 0.3f, t);
            }
            else
            {
                num = 0f;
            }
            return num;
        }
    }
}
