/*
 * Makes a panel's background react to clicks and forwards only Click events to the owning panel.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace mygui2
{
    public class BackgroundBehaviour : UIBehaviour, IUIEventListener
    {
        private MyPanel2 _panel;

        public void Init(MyPanel2 p)
        {
            _panel = p;
            // A Button with no transition lets the background take clicks with no visual tint
            // change.
            var button = gameObject.AddComponent<Button>();
            button.transition = Selectable.Transition.None;
        }

        public void HandleEvent(UIBehaviour sender, string type, UIEventData eventData)
        {
            switch (type)
            {
                case "Click":
                    _panel.HandleEvent(sender, type, eventData);
                    break;
            }
        }
    }
}
