/*
 * Connects the model's server-response events to the UI and to scene changes. When sub-event info
 * arrives, the event list panel opens. When the server confirms entry into a sub event, the
 * matching table row's scene id is sent as a scene move. OnAppInit subscribes to the model's
 * events, so the model field must already be set.
 */
using UnityEngine;


public class EventWanfaControl : Control 
{
	public EventWanfaModel model;
	// Use this for initialization
    public override void OnAppInit()
    {
        model.OnRecvWanfaSubInfo += ShowEventListPanel;
        model.OnRecvSubEntry += HandleOnRecvSubEntry;
    }

    void HandleOnRecvSubEntry(int sub_event_id)
    {
        entity.EventWanfaSub subinfo = null ;

        // Looks up the sub-event row by the id the server echoed back, and takes the scene id from
        // that row.
        subinfo = DB.EventWanfaSubList.Find(x => x.id == sub_event_id);
        PluginMM.scene.model.SendMoveScene(subinfo.scene_id);
    }

    public void ShowEventListPanel()
    {
        EventListPanel.ShowPanel();
    }

    public void ShowEventMainPanel()
    {
        EventMainPanel.ShowPanel();
    }

    /// <summary>
    /// Returns true if any main-info entry is not finished. It returns false before any main info
    /// has arrived, or after OnRestart clears it, and also when the list is empty or every entry is
    /// finished.
    /// </summary>
    public bool HasUndoEventWanfaForMain()
    {
        bool returnValue = false;
        int stampTime = TimeUtils.GetServerTimeSec();
        if (model._main_info == null)
        {
            return returnValue;
        }
        for (int i = 0; i < model._main_info.data.Count; i++)
            {
                if (!model._main_info.data[i].is_finish)
                {
                    returnValue = true;
                    break;
                }
            }

        return returnValue;
    }
}
