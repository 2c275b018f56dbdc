/*
 * Drives the voice-chat recording panel and local voice playback. The panel creates one
 * platform-specific RecordButtonBehaviourBase, subscribes its recording events to handlers that
 * switch the tip objects and update the volume sprites and countdown, and hands it to a
 * RecordButtonBehaviourUI on the record button. Background music is muted while recording or
 * playing, and m_tMusicEnableChanged (the mute time, 0 when not muted) and m_fVoicePlayFinish (the
 * playback end time, 0 when idle) are polled by checkAndUpdateBGMusicEnableStatus to restore it.
 * Call InitVoice before StartRecorderNow; OnShow runs InitVoiceUI and then PrepareRecorderStart.
 */
using UnityEngine;
using System;
using mygui2;
using UnityEngine.EventSystems;



public class VoiceRecorderPanel : MyPanel2
{
	private GameObject m_chat_voice_tip_cancel;
	private GameObject m_chat_voice_tip_stop;
	private GameObject m_chat_voice_tip_stop_image_left;
	private GameObject m_chat_voice_tip_stop_image_right;
	private GameObject m_chat_voice_tip_stop_countdown;

	[UIDontClear]
	private GameObject m_btn_voice_record
	;

	
	private GameObject sound_player;

	private RecordButtonBehaviourBase m_RecordButtonBehaviour;
	private RecordButtonBehaviourUI m_rbbUI;
	private uint m_uMaxRecordSeconds;
	private uint m_uMinRecordSeconds;
	private bool m_bVoice2TxtNeeded;
	/// <summary>
	/// Recording target passed to SendVoiceData; InitVoice overwrites this default.
	/// </summary>
	private int m_vrt = (int) eVoiceRecordTarget.Private;
	
	#region iOS AudioSource 问题
	[UIDontClear]
	private AudioSource GetAudioSource()
	{
		AudioSource temp_audio;
		// Returns null when sound_player is unset; otherwise reuses its AudioSource or adds one,
		// so repeated calls never stack components.
		if (null == sound_player) 
		{
			return null;
		}
		else
		{
			temp_audio = sound_player.GetComponent<AudioSource>();
		}
		if (null == temp_audio)
		{
			temp_audio = sound_player.AddComponent<AudioSource>();
		}
		return temp_audio;
	}
    #endregion

	void OnBordcastEvent(UIBehaviour sender, string type, UIEventData eventData)
	{
		// Only the one encoded broadcast type closes the panel; every other event is ignored.
		if(type != UsefullFunctions.Encode("QcBa0nLoGjztr3mPbA=="))
		{
			return;
		}

		PluginMM.voice_chat.ShowRecorderPanel(false);
	}

	//在UIPanel被别的SetPanelOpen(false)时调用
	protected override void OnHide()
	{
		// Unsubscribing here pairs with the subscription in OnShow, so repeated show/hide cycles
		// never leave duplicate handlers.
		UIBehaviour.BordcastEvent -= OnBordcastEvent;
	}
	
	//在UIPanel被SetPanelOpen(true)时调用
	protected override void OnShow()
	{
		UIBehaviour.BordcastEvent += OnBordcastEvent;

		InitVoiceUI();
		PrepareRecorderStart();
	}

	void InitVoiceUI()
	{
		// Child lookups happen once; after that m_chat_voice_tip_stop is non-null and only the
		// behaviour reset runs on each show.
		if (null == m_chat_voice_tip_stop)
		{
			m_chat_voice_tip_cancel = FindChild(UsefullFunctions.Encode("IL9az+LQrOSL5+YKqUc+sdmv0c92DroN"), false, true);
			m_chat_voice_tip_stop = FindChild(UsefullFunctions.Encode("IL9az+LQrOSL57oG8QtYscujwNR1X7ogS1ZXvFA="), false, true);
			
			GameObject goRecording = mygui_ext.FindChild(m_chat_voice_tip_stop, UsefullFunctions.Encode("XFEyzbPH"), false, true);
			m_chat_voice_tip_stop_image_left = mygui_ext.FindChild(goRecording, UsefullFunctions.Encode("XFEyzbPHwLv21A=="), false, true);
			m_chat_voice_tip_stop_image_right = mygui_ext.FindChild(goRecording, UsefullFunctions.Encode("XFEyzbPHwLv406fQ"), false, true);
			m_chat_voice_tip_stop_countdown = mygui_ext.FindChild(goRecording, UsefullFunctions.Encode("XFEyzbPHwLv6s4zD"), false, true);
			
			InitRecordBehaviour();

			m_chat_voice_tip_stop.SetActive(false);
			m_chat_voice_tip_cancel.SetActive(false);
		}

		ResetRecordBehaviour();
	}
	
	void onUpdateRecordHint(bool bCancel)
	{
		if (null != m_chat_voice_tip_stop)
		{
			m_chat_voice_tip_stop.SetActive(!bCancel);
		}
		if (null != m_chat_voice_tip_cancel)
		{
			m_chat_voice_tip_cancel.SetActive(bCancel);
		}
	}
	
	void onRecordStart()
	{
		//禁止背景音乐
		BGMusicDisable();

		if (null != m_chat_voice_tip_stop)
		{
			m_chat_voice_tip_stop.SetActive(true);
		}
		if (null != m_chat_voice_tip_cancel)
		{
			m_chat_voice_tip_cancel.SetActive(false);
		}
		
		// Resets the meter to the lowest sprite and the countdown to the full limit, e.g. 60 with
		// uMaxSeconds = 60.
		onRecordVolumeChanged(0);
		onRecordTimeCountDown(m_uMaxRecordSeconds);
	}
	
	void onRecordTimeCountDown(uint iSecondsLeft)
	{
		if (null != m_chat_voice_tip_stop_countdown)
		{
			mygui_ext.SetText(m_chat_voice_tip_stop_countdown, string.Format(UsefullFunctions.Encode("sG/3EPDr"), iSecondsLeft));
		}
	}
	
	void onRecordVolumeChanged(uint iVolume)
	{
		if (null == m_chat_voice_tip_stop_image_left || null == m_chat_voice_tip_stop_image_right)
		{
			return;
		}

		// Sprite indices start at 1, so volume 0 formats the name with 1, and volume 3 formats it
		// with 4.
		uint iIndex = iVolume + 1;

		string strSpriteName = string.Format(UsefullFunctions.Encode("8QzXErLmFY3340lL"), iIndex);
		
		mygui_ext.SetSprite(m_chat_voice_tip_stop_image_left.GetComponent<UnityEngine.UI.Image>(), strSpriteName);
		mygui_ext.SetSprite(m_chat_voice_tip_stop_image_right.GetComponent<UnityEngine.UI.Image>(), strSpriteName);
	}

	void onRecordStop()
	{
		//打开背景音乐
		BGMusicEnable();

		if (null != m_chat_voice_tip_stop)
		{
			m_chat_voice_tip_stop.SetActive(false);
		}
		if (null != m_chat_voice_tip_cancel)
		{
			m_chat_voice_tip_cancel.SetActive(false);
		}
	}
	
	void onRecordCancel()
	{
		//打开背景音乐
		BGMusicEnable();

		if (null != m_chat_voice_tip_stop)
		{
			m_chat_voice_tip_stop.SetActive(false);
		}
		if (null != m_chat_voice_tip_cancel)
		{
			m_chat_voice_tip_cancel.SetActive(false);
		}
	}

	void OnAppUpdate ()
	{
		if (null == m_RecordButtonBehaviour)
		{
			return;
		}

		m_RecordButtonBehaviour.HandleUpdate();
	}

	public bool IsVoicePlaying ()
	{
		// True from PlayLocalVoiceDataFile until the end time passes or BGMusicEnable clears it.
		return m_fVoicePlayFinish != 0;
	}

	public void checkAndUpdateBGMusicEnableStatus()
	{
		// Playback end wins: once Time.time reaches the stored end time the end event fires and
		// music returns before the 30-second check is reached.
		if (m_fVoicePlayFinish != 0 && Time.time >= m_fVoicePlayFinish)
		{
			m_fVoicePlayFinish = 0;

			PluginMM.voice_chat.TriggerEvent_onPlayVoiceEnd(m_voice_id_playing);

			BGMusicEnable();
			return;
		}

		if (m_tMusicEnableChanged != 0)
		{
			// Fallback unmute: if music was muted at t = 100 and nothing restored it, the first
			// call at t >= 130 turns it back on.
			if (Time.time - m_tMusicEnableChanged >= 30)
			{
				BGMusicEnable();
			}
		}
	}

	string m_voice_id_playing = "";
	float m_tMusicEnableChanged;
	float m_fVoicePlayFinish;

	/// <summary>
	/// 禁用背景音乐.
	/// </summary>
	void BGMusicDisable()
	{
		Log.LogInfo(UsefullFunctions.Encode("rnpTBJ3ZB3s6f5QEptDGEg=="));
		// Records when muting happened; a non-zero value marks the mute as owned by this panel.
		m_tMusicEnableChanged = Time.time;
		SoundManager.Mute = true;
	}
	
	/// <summary>
	/// 开启背景音乐.
	/// </summary>
	void BGMusicEnable()
	{
		// Returns early when this panel did not mute, so calling it twice, or without a prior
		// BGMusicDisable, changes nothing.
		if (m_tMusicEnableChanged == 0)
		{
			return;
		}
		m_tMusicEnableChanged = 0;

		Log.LogInfo(UsefullFunctions.Encode("rnpTBJ3ZB3s6ff4LBidWfw=="));
		// Unmuting also ends any tracked playback, which makes IsVoicePlaying return false.
		m_fVoicePlayFinish = 0;
		m_voice_id_playing = "";

		SoundManager.Mute = false;
	}

	public void PrepareRecorderStart()
	{
		if (PluginMM.voice_chat.IsSupportVoiceChat)
		{
			PluginMM.voice_chat.TryConnectVoiceChatServer();
		}

		InitRecordBehaviour();

		Log.LogInfo("PrepareRecorderStart");

		// When the tip objects or the behaviour are missing, the recorder is not started at all.
		if (null == m_chat_voice_tip_stop)
		{
			return;
		}
		if (null == m_RecordButtonBehaviour)
		{
			return;
		}
		if (null == m_chat_voice_tip_cancel)
		{
			return;
		}

		m_chat_voice_tip_stop.SetActive(false);
		m_chat_voice_tip_cancel.SetActive(false);

		// Uses the min, max and speech-to-text values last stored by InitVoice; on the first
		// creation Start has already run inside InitRecordBehaviour and runs again here.
		m_RecordButtonBehaviour.InitRecorder(m_uMinRecordSeconds, m_uMaxRecordSeconds, m_bVoice2TxtNeeded);
		m_RecordButtonBehaviour.Start();
		m_RecordButtonBehaviour.RecorderStart();
	}

	public int DeleteVoiceDataFile(string voice_id)
	{
		if (null == m_RecordButtonBehaviour)
		{
			// Returns 0 when no behaviour has been created yet.
			return 0;
		}
		return m_RecordButtonBehaviour.DeleteVoiceDataFile(voice_id);
	}

    #region iOS AudioSource 问题

    void InitRecordBehaviour()
	{
		// The behaviour is built only once; later calls only rebind the button component and audio
		// source.
		if (null != m_RecordButtonBehaviour)
		{
			InitRecordBehaviourUI();
			return;
		}

		// The editor always gets the Unity implementation, whatever os_name says.
		if (Application.isEditor)
		{
			m_RecordButtonBehaviour = new RecordButtonBehaviourUnity();
		}
		else if (BuilderConfig.os_name == "ios")
		{
			m_RecordButtonBehaviour = new RecordButtonBehaviourIos();
		}
		else if (BuilderConfig.os_name == UsefullFunctions.Encode("XcAIH6rm0XyrDx7lm6NW"))
		{
			m_RecordButtonBehaviour = new RecordButtonBehaviourAndroid();
		}
		else
		{
			m_RecordButtonBehaviour = new RecordButtonBehaviourUnity();
		}

		// These subscriptions are added only on creation, so each handler is attached exactly
		// once.
		m_RecordButtonBehaviour.onUpdateRecordHint += onUpdateRecordHint;
		m_RecordButtonBehaviour.onRecordStart += onRecordStart;
		m_RecordButtonBehaviour.onRecordStop += onRecordStop;
		m_RecordButtonBehaviour.onRecordCancel += onRecordCancel;
		m_RecordButtonBehaviour.onRecordTimeCountDown += onRecordTimeCountDown;
		m_RecordButtonBehaviour.onRecordVolumeChanged += onRecordVolumeChanged;
		m_RecordButtonBehaviour.onRecognizeFinished += onRecognizeFinished;

		m_RecordButtonBehaviour.Start();

        InitRecordBehaviourUI();
    }
	
	//在游戏退出再进入前先将上次的录音停止
	void ResetRecordBehaviour()
	{
        if (null == m_RecordButtonBehaviour) return;

		m_RecordButtonBehaviour.Reset();
	}
	
	void onRecognizeFinished(string strResultTxt, uint uSeconds)
	{
		if(null != m_RecordButtonBehaviour)
		{
			// Short clips are not sent; the tip shows the minimum in seconds. In both cases the
			// recorder is reset and music restored.
			if(uSeconds >= m_uMinRecordSeconds)
			{
				byte[] voice_data = m_RecordButtonBehaviour.getRecordingVoiceData();
                PluginMM.voice_chat.model.SendVoiceData(m_vrt, voice_data, uSeconds, strResultTxt);
            }
			else
			{
				BaseMM.notice.ShowTip( Lang.GetString(UsefullFunctions.Encode("79o9qlTDfO/2/JixWCw="), m_uMinRecordSeconds), false, false );
            }
			
			m_RecordButtonBehaviour.Reset();

			BGMusicEnable();
		}
	}

	public void PlayLocalVoiceDataFile(int vrt, string voice_id)
	{
		// The duration is read from the end of voice_id: text after the first character of the
		// last separator match is parsed as whole seconds, and Convert.ToInt32 throws if it is not
		// numeric.
		int index_seconds = voice_id.LastIndexOf(UsefullFunctions.Encode("SA/hIuyrJO23hmpJPw=="));
		if (index_seconds >= 0)
		{
			int sec = System.Convert.ToInt32(voice_id.Substring(index_seconds + 1));

			// Half a second of margin: starting at t = 10 with a 4-second clip gives an end time
			// of 14.5.
			m_fVoicePlayFinish = Time.time + sec + 0.5f;

			BGMusicDisable();

			InitRecordBehaviour();
			if (null == m_RecordButtonBehaviour)
			{
				return;
			}

			m_voice_id_playing = voice_id;
			m_RecordButtonBehaviour.PlayLocalVoiceDataFile(voice_id);
		}
	}

    //保存语音数据，自己能播放
    public void SaveVoiceDataFile(string voice_id, byte[] voiceData)
	{
		if (null == m_RecordButtonBehaviour)
		{
			return;
		}
		m_RecordButtonBehaviour.SaveVoiceDataFile(voice_id, voiceData);
	}

    public void OnAppPause(bool flag)
	{
		if (null == m_RecordButtonBehaviour)
		{
			return;
		}

		//强制结束录音机个录音
		m_RecordButtonBehaviour.RecorderCancel();
	}
	
	private void updatePersecod()
	{
		// The 30-second and end-time checks are only as precise as the interval at which this is
		// called.
		checkAndUpdateBGMusicEnableStatus();
	}
	#endregion

	public RecordButtonBehaviourBase getRecordBehavior()
	{
		return m_RecordButtonBehaviour;
	}
	
	public void InitVoice(UnityEngine.GameObject goBtnRecord, int vrt, bool bVoice2TxtNeeded, uint uMinSeconds, uint uMaxSeconds)
	{
		m_uMaxRecordSeconds = uMaxSeconds;
		m_vrt = vrt;

		// Without a given button, sound_player becomes the record button, so the UI component is
		// added to it.
		if (null == goBtnRecord)
		{
			m_btn_voice_record = sound_player;
		}
		else
		{
			m_btn_voice_record = goBtnRecord;
		}

		m_bVoice2TxtNeeded = bVoice2TxtNeeded;
		m_uMinRecordSeconds = uMinSeconds;

		InitRecordBehaviour();
	}	
	public void StartRecorderNow()
	{
		Vector3 screen_pos = mygui_ext.GetScreenPos(m_btn_voice_record.transform);
		Vector2 pos = new Vector2(screen_pos.x, screen_pos.y);
		// Relies on m_rbbUI having been bound by InitRecordBehaviourUI, which needs a non-null
		// button.
		m_rbbUI.StartRecorderNow(pos);
	}

	public void ResetAudioDevice()
	{
		if(null == m_RecordButtonBehaviour)
		{
			return;
		}

		m_RecordButtonBehaviour.RecorderCancel();
	}

	private void InitRecordBehaviourUI()
	{
		// Must run before the button binding so the behaviour already has its AudioSource.
		UpdateAudioSource();

		if (null == m_btn_voice_record)
		{
			return;
		}

		m_rbbUI = m_btn_voice_record.GetComponent<RecordButtonBehaviourUI>();
		if (null == m_rbbUI)
		{
			m_rbbUI = m_btn_voice_record.AddComponent<RecordButtonBehaviourUI>();
		}
		if (null != m_rbbUI)
		{
			// Every call rebinds the same behaviour instance to the button component.
			m_rbbUI.SetRecordButtonBehaviour(m_RecordButtonBehaviour);
		}
	}
	
	private void UpdateAudioSource()
	{
		if (null == m_RecordButtonBehaviour)
		{
			return;
		}
		AudioSource temp_audio;
		// An existing AudioSource on the behaviour is kept; one is only filled in when missing,
		// and may stay null if sound_player is unset.
		if (null == m_RecordButtonBehaviour.audio)
		{
			temp_audio = GetAudioSource();
			m_RecordButtonBehaviour.audio = temp_audio;
		}
	}

    //慎用
    public void crash_test()
    {
        if (null == m_RecordButtonBehaviour)
        {
            return;
        }
        // Forwards to the behaviour; does nothing before one exists.
        m_RecordButtonBehaviour.crash_test();
    }

    public void crash_by_cpp()
    {
        if (null == m_RecordButtonBehaviour)
        {
            return;
        }
        // Same guard and forwarding as crash_test.
        m_RecordButtonBehaviour.crash_by_cpp();
    }
}
