/*
 * Turns presses on a record button into recorder actions. A press (or StartRecorderNow) stores the
 * start position and shows the recorder panel, dragging updates a cancel hint, and release cancels
 * or stops by vertical distance. Each frame, Update forwards to the behaviour set through
 * SetRecordButtonBehaviour; until it is set, only the panel is shown and hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RecordButtonBehaviourUI : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    private bool _is_down = false;
    private Vector2 _start_pos;
	private RecordButtonBehaviourBase m_rbb = null;

	public void SetRecordButtonBehaviour(RecordButtonBehaviourBase rbb){
		m_rbb = rbb;
	}

	public void StartRecorderNow(Vector2 pos){
        _is_down = true;
        _start_pos = pos;
        PluginMM.voice_chat.ShowRecorderPanel(true);
	}

    public void OnPointerDown(PointerEventData eventData)
    {
        _is_down = true;
        _start_pos = eventData.position;
        PluginMM.voice_chat.ShowRecorderPanel(true);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _is_down = false;
        GUIScale.Scale(144);
        // Only vertical distance counts, either direction: start y 300, release y 120 gives 180,
        // at least 144, so the recording is cancelled.
        float offset = _start_pos.y - eventData.position.y;

        if (offset < 0)
            offset = -offset;

        if (null != m_rbb)
        {
            if (offset >= 144)
            {
                m_rbb.RecorderCancel();
            }
            else
            {
                m_rbb.RecorderStop();
            }
        }
        // The panel hides even when no behaviour is set.
        PluginMM.voice_chat.ShowRecorderPanel(false); 
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Drags without a preceding press are ignored.
        if (!_is_down) return;
        GUIScale.Scale(144);
        float offset = _start_pos.y - eventData.position.y;

        if (offset < 0)
            offset = -offset;

        if (null == m_rbb) return;

        if (offset >= 144)
        {
            m_rbb.UpdateRecordHint(true);
        }
        else
        {
            m_rbb.UpdateRecordHint(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (null == m_rbb) return;
        m_rbb.HandleUpdate();
    }
}
