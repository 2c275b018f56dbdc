/*
 * Crossfades between two full-size PetCardRender children, "card 0" and "card 1". A new texture
 * goes onto the card that was at the back, which becomes the front, and then the front fades to 1
 * while the back fades to 0 at m_Speed. The back card keeps its image until its fade reaches zero,
 * when PetCardRender drops it.
 */
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [ExecuteInEditMode]
    public class PetCardSwitcher : UIBehaviour
    {
        PetCardRender _front;
        PetCardRender _back;

        [SerializeField]
        float m_Speed = 1;

        protected override void Awake()
        {
            base.Awake();

            var c1 = InitCard("card 0");
            var c2 = InitCard("card 1");

            // The lower sibling index draws first, so it starts as the back card.
            if (c1.transform.GetSiblingIndex() < c2.transform.GetSiblingIndex())
            {
                _back = c1;
                _front = c2;
            }
            else
            {
                _back = c2;
                _front = c1;
            }
        }

        PetCardRender InitCard(string name)
        {
            var c = gameObject.GetOrCreateComponentInChild<PetCardRender>(name);
            c.AlignFullSize();

            var go = c.gameObject;
            if (!go.activeInHierarchy)
                go.SetActive(true);

            return c;
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            UpdateAlphas();
        }

        public Texture texutre
        {
            get
            {
                return _front != null ? _front.texture : null;
            }
        }

        public void SetDynTexture(IDynTexture tex)
        {
            if (_front == null)
                return;

            // The same res_id as the current front is ignored, so repeating an image does not
            // restart the fade.
            if (_front.DynTexture != null && tex != null && _front.DynTexture.res_id == tex.res_id)
                return;

            SwapCards();
            _front.DynTexture = tex;

            UpdateAlphas();
        }

        public void SetTexture(Texture tex)
        {
            SwapCards();
            _front.texture = tex;
            UpdateAlphas();
        }

        void UpdateAlphas()
        {
            _front.SetTargetAlpha(1, m_Speed);
            _back.SetTargetAlpha(0, m_Speed);
        }

        void SwapCards()
        {
            var tmp = _back;
            _back = _front;
            _front = tmp;

            // The old front moves to the first sibling so it draws beneath the new front while
            // fading out.
            _back.transform.SetAsFirstSibling();
        }
    }
}
