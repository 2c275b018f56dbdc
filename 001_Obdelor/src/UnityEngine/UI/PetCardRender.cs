/*
 * A fading raw image that shows a texture through a ScrollRect whose content child is sized from
 * per-pet config. Instead of moving pixels, UpdateUI maps the scroll bounds onto uvRect, so only
 * the visible window of the texture is drawn. Full updates reapply the config and scroll updates
 * only recompute the UVs. LateUpdate moves the renderer alpha toward a target set with
 * SetTargetAlpha and drops the texture once it has faded to zero. The static config dictionary is
 * keyed by pet id and card type and supplies the content's size, pivot and start position.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(ScrollRect))]
    [ExecuteInEditMode]
    public class PetCardRender : FadeRawImage, IPropertiesOwner
    {
        RectTransform _content;
        ScrollRect _scroll;

        /// <summary>
        /// Mirrors the alpha last pushed to canvasRenderer and is seeded from the renderer in
        /// OnEnable.
        /// </summary>
        float _cur_alpha;
        float _target_alpha;
        float _speed;

        [SerializeField]
        PetCardType m_type = PetCardType.Type1;

        [SerializeField]
        bool m_PlayAnim = true;

        void IPropertiesOwner.SaveProperties(Dictionary<string, object> ht)
        {
            // Dictionary.Add throws if either key is already present.
            ht.Add("m_type", m_type);
            ht.Add("m_PlayAnim", m_PlayAnim);
        }
        void IPropertiesOwner.LoadProperties(Dictionary<string, object> ht)
        {
            // The enum is unboxed as int, and a missing key throws.
            m_type = (PetCardType)(int)ht["m_type"];
            m_PlayAnim = (bool)ht["m_PlayAnim"];
        }

        protected override void Awake()
        {
            base.Awake();

            // Creates the "content" child if it is absent and hands it to the ScrollRect, so the
            // scroll bounds describe it.
            var c = gameObject.GetOrCreateComponentInChild<PetCardContent>("content");
            _content = c.transform as RectTransform;
            _scroll = GetComponent<ScrollRect>();
            _scroll.content = _content;
        }

        public void ReplayEffect()
        {
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            // Added here and removed in OnDisable, so disabled cards ignore scrolling.
            if (_scroll)
                _scroll.onValueChanged.AddListener(this.OnScrollChange);

            _cur_alpha = canvasRenderer.GetAlpha();
            // While the animation setting is on, the image takes no raycasts.
            raycastType = m_PlayAnim ? RaycastType.None : RaycastType.All;
            UpdateUI(false);
        }

        protected override void OnDisable()
        {
            if (_scroll)
                _scroll.onValueChanged.RemoveListener(OnScrollChange);

            base.OnDisable();
        }

        void OnScrollChange(Vector2 value)
        {
            UpdateUI(true);
        }

        void LateUpdate()
        {
            if (_cur_alpha != _target_alpha)
            {
                // Example: speed 2 and deltaTime 0.1 give a step of 0.2, so 0.9 heading to 1
                // reaches 1.1 and is clamped to exactly 1, which ends the fade on the next
                // equality check.
                var delta = Time.deltaTime * _speed;

                if (_cur_alpha < _target_alpha)
                {
                    _cur_alpha += delta;

                    if (_cur_alpha > _target_alpha)
                        _cur_alpha = _target_alpha;
                }
                else if (_cur_alpha > _target_alpha)
                {
                    _cur_alpha -= delta;

                    if (_cur_alpha < _target_alpha)
                        _cur_alpha = _target_alpha;
                }

                canvasRenderer.SetAlpha(_cur_alpha);

                // Once fully faded out, the texture is released, and the override setter below
                // refreshes the UVs if the card is active.
                if (_target_alpha == 0 && _cur_alpha == 0)
                {
                    DynTexture = null;
                    this.texture = null;
                }
            }
        }

        public void SetTargetAlpha(float alpha, float speed)
        {
            _target_alpha = alpha;
            _speed = speed;
        }

        public override Texture texture
        {
            set
            {
                base.texture = value;
                if (IsActive())
                    UpdateUI(false);
            }
        }

        void UpdateUI(bool is_scroll)
        {
            // Only non-scroll updates reapply config and mark the content dirty before the bounds
            // are read.
            if (!is_scroll)
            {
                LoadConfig(this, m_PlayAnim);
                _scroll.SetContentDirty();
            }

            var bounds1 = new Bounds();
            var bounds2 = new Bounds();
            _scroll.GetBounds(out bounds1, out bounds2, true);

            Vector3 size1 = bounds1.size;
            Vector3 size2 = bounds2.size;
            // Example: bounds1 200x100 and bounds2 400x200 with mins 100,50 apart give uvRect
            // (0.25, 0.25, 0.5, 0.5). A zero-size bounds2 gives infinite or NaN values rather than
            // an exception.
            float wd = size1.x / size2.x;
            float ht = size1.y / size2.y;

            Vector3 diff = bounds1.min - bounds2.min;
            float diff_x = diff.x / size2.x;
            float diff_y = diff.y / size2.y;

            uvRect = new Rect(diff_x, diff_y, wd, ht);
        }

        public override void ClearResource(IResourceSaver saver)
        {
            base.ClearResource(saver);

            // The texture is cleared only when the saver asks for it.
            if (saver.IsDoClear)
                texture = null;
        }

        public static int GetPetId(Texture tex)
        {
            if (tex == null)
                return 0;

            int pet_id = 0;

            string name = tex.name.ToLower();
            // Parses from the first digit to the end of the name: "pet_1023" yields 1023, while
            // "pet12a" fails to parse and a name with no digits stays 0, both logged.
            for (int i = 0; i < name.Length; ++i)
            {
                char c = name[i];
                if (!char.IsDigit(c))
                    continue;

                var sid = name.Substring(i);
                int.TryParse(sid, out pet_id);
                break;
            }

            if (pet_id == 0)
                Log.LogError("GetPetId, error name:" + name);

            return pet_id;
        }

        public static void LoadConfig(PetCardRender card, bool set_start_pos)
        {
            var tex = card.texture as Texture2D;
            if (tex == null)
                return;

            // While no config has been assigned, every card falls back to SetDefault.
            if (config == null)
            {
                SetDefault(card);
                return;
            }

            int pet_id = GetPetId(tex);
            // Example key: pet 1023 with a type whose numeric value is 1 gives "1023.1".
            string key = pet_id + "." + (int)card.m_type;
            // The six values are size x,y, pivot x,y and start x,y.
            var arr = config.GetValues<float>(key, 6);
            if (arr == null)
            {
                SetDefault(card);
            }
            else
            {
                var size = new Vector2(arr[0], arr[1]);
                var pivot = new Vector2(arr[2], arr[3]);
                // Without set_start_pos (m_PlayAnim in UpdateUI), the content starts at the anchor
                // point.
                var start = set_start_pos ? new Vector2(arr[4], arr[5]) : Vector2.zero;

                SetCardInfo(card, size, pivot, start);
            }
        }

        public static void SetDefault(PetCardRender card)
        {
            var tex = card.texture as Texture2D;
            if (tex == null)
                return;

            // The default is the texture's pixel size with a centred pivot.
            var size = new Vector2(tex.width, tex.height);
            var pivot = new Vector2(0.5f, 0.5f);
            var start = Vector2.zero;

            SetCardInfo(card, size, pivot, start);
        }

        static void SetCardInfo(PetCardRender card, Vector2 size, Vector2 pivot, Vector2 start)
        {
            var content = card._content;

            // Centred point anchors make sizeDelta the real size and anchoredPosition an offset
            // from the parent's centre.
            var an = new Vector2(0.5f, 0.5f);
            content.anchorMax = an;
            content.anchorMin = an;
            content.pivot = pivot;
            content.sizeDelta = size;
            content.anchoredPosition = start;
        }

        public static Dictionary<string, string> config;

        public static void SaveConfig(PetCardRender card, bool save_size, bool save_pivot, bool save_start)
        {
        }
    }
}
