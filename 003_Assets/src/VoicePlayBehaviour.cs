/*
 * Makes a button play one voice clip through the shared PluginMM.voice_chat service and show its
 * length. SetVoice picks the clip, and a click asks the service to download and play it. The
 * service's begin and end events are filtered by id to update the playing flag and the shown
 * duration.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Button))]
public class VoicePlayBehaviour : UIBehaviour
{
    protected override void Awake()
    {
        base.Awake();

        Button button = GetComponent<Button>();
        button.onClick.AddListener(OnClick);

        // Connects only when voice chat is supported, but the event handlers below are added
        // either way.
        if(PluginMM.voice_chat.IsSupportVoiceChat)
        {
            PluginMM.voice_chat.TryConnectVoiceChatServer();
        }
        
        PluginMM.voice_chat.onPlayVoiceBegin += OnPlayBegin;
        PluginMM.voice_chat.onPlayVoiceEnd += OnPlayEnd;

        _voice_id = null;
        _is_playing = false;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        // Removes the handlers added in Awake so the shared service stops calling into this
        // destroyed component.
        PluginMM.voice_chat.onPlayVoiceBegin -= OnPlayBegin;
        PluginMM.voice_chat.onPlayVoiceEnd -= OnPlayEnd;
    }

    private void OnPlayBegin(string voice_id)
    {
        // These events arrive for any clip, so only a matching id changes this button.
        bool is_self = (voice_id == _voice_id);

        if (!is_self)
            return;

        _is_playing = true;
        UpdateUI();
    }

    private void OnPlayEnd(string voice_id)
    {
        bool is_self = (voice_id == _voice_id);

        if (!is_self)
            return;

        _is_playing = false;
        UpdateUI();
    }

    private void OnClick()
    {
        // Until SetVoice supplies an id, clicks do nothing.
        if (string.IsNullOrEmpty(_voice_id))
            return;

        PluginMM.voice_chat.DownloadAndPlayVoiceDataFile(2, _voice_id);
    }

    public void SetVoice(string voice_id)
    {
        // Setting the same id again keeps the current playing flag instead of resetting it.
        if (_voice_id == voice_id)
            return;

        _voice_id = voice_id;
        _is_playing = false;
        UpdateUI();
    }

    public string GetVoice()
    {
        return _voice_id;
    }

    private void UpdateUI()
    {
        // With a null id, the existing text is left as it is.
        if (_voice_id == null)
            return;

        int seconds = PluginMM.voice_chat.GetVoiceSeconds(_voice_id);
        string time_text = TimeUtils.Format_Time_Sec_XX(seconds);
        mygui_ext.SetText(gameObject, "VOICE_INFO_NO_VOICE", time_text);
    }

    private string _voice_id;
    private bool _is_playing;
}
