/*
 * Refreshes a Text component's string from a callback at a fixed interval, passing in the Text and
 * a data object from the caller.
 */
using UnityEngine;
using UnityEngine.UI;

namespace mygui2
{
    [RequireComponent(typeof(Text))]
    public class DynTextBehaviour : MonoBehaviour
    {
        private Text _text;
        private GetDynTextHandler _handler;
        private object _data;
        private float _time_wait;
        private float _time_next;

        public void Init(GetDynTextHandler handler, object data, float time_wait)
        {
            _text = GetComponent<Text>();
            _handler = handler;
            _data = data;
            _time_wait = time_wait;
            // Zero makes the first Update refresh at once. After that, with time_wait 0.5 at time
            // 10, the next refresh is at 10.5.
            _time_next = 0f;
        }

        private void Update()
        {
            if (Time.time >= _time_next)
            {
                _time_next = Time.time + _time_wait;
                _text.text = _handler(_text, _data);
            }
        }
    }
}
