/*
 * Subclasses drive a recording by calling the protected ...Func helpers, each of which raises its
 * event only when something is subscribed. Timing lives in m_fRecordBegin and m_fRecordEnd, and
 * getRecordSeconds turns them into whole seconds. onRecognizeFinishedFunc uses that value, through
 * preRecognizeFinishedFunc, whenever the caller passes 0 seconds. Voice files share one directory
 * under Application.persistentDataPath, and every path is that directory plus the voice id.
 * InitRecorder sets the limits, and Reset clears the per-recording fields but not those limits.
 */
using System;
using System.IO;
using UnityEngine;
/**
 * @brief 语音按钮的公共部分: 录音参数和状态、界面回调、语音文件的存取。
 *        真正的录音、识别和播放由各平台的子类 (Unity / iOS / Android) 完成。
 */
public class RecordButtonBehaviourBase
{
	// 界面回调 (VoiceRecorderPanel 挂上)
	public event Action<bool> onUpdateRecordHint;
	public event Action onRecordStart;
	public event Action onRecordStop;
	public event Action onRecordCancel;
	public event Action<uint> onRecordTimeCountDown;
	public event Action<uint> onRecordVolumeChanged;
	public event Action<string, uint> onRecognizeFinished;

	/**
	 * @brief 录音/播放用的音源, 由 VoiceRecorderPanel 给出。
	 */
	public AudioSource audio;

	/**
	 * @brief 录音临时文件的名字; hxj 是同一个名字 (iOS 子类这样叫它)。
	 */
	protected const string Temp_Voice_File_Name = "voice_temp";
	protected string hxj = Temp_Voice_File_Name;

	/**
	 * @brief Unity 录音是否进行中。
	 */
	protected bool hxi;

	/**
	 * @brief 录音进行中 (Android 子类), 结束或取消时放开。
	 */
	protected bool LockRecording;

	/**
	 * @brief 语音文件的存放目录。
	 */
	protected static string m_strVoiceDataDir = Application.persistentDataPath + "/voice/";

	/// <summary>
	/// Set by InitRecorder, and Reset leaves them as they are.
	/// </summary>
	protected uint m_uMinRecordSeconds;
	protected uint m_uMaxRecordSeconds;
	protected bool m_bVoice2TxtNeeded;

	// 录音起止时间 (Time.time)
	protected float m_fRecordBegin;
	protected float m_fRecordEnd;

	// 识别出的文字和录到的语音数据
	protected string m_strRecognizeResult = "";
	/// <summary>
	/// Null after Reset until a subclass fills it. getRecordingVoiceData returns this same array.
	/// </summary>
	protected byte[] m_pbRecordingVoiceData;

	public void InitRecorder(uint uMinSeconds, uint uMaxSeconds, bool bVoice2TxtNeeded)
	{
		m_uMinRecordSeconds = uMinSeconds;
		m_uMaxRecordSeconds = uMaxSeconds;
		m_bVoice2TxtNeeded = bVoice2TxtNeeded;
	}

	public virtual void Reset()
	{
		hxi = false;
		m_fRecordBegin = 0f;
		m_fRecordEnd = 0f;
		m_strRecognizeResult = "";
		m_pbRecordingVoiceData = null;
	}

	public virtual void Start()
	{
		Directory.CreateDirectory(m_strVoiceDataDir);
	}

	public virtual void HandleUpdate() { }
	public virtual void RecorderStart() { }
	public virtual void RecorderStop() { }
	public virtual void RecorderCancel() { }
	public virtual string getIatResultAll() { return ""; }
	public virtual uint GetAveragedVolume() { return 0; }
	public virtual void ResetAudioDevice() { }
	public virtual void crash_test() { }
	public virtual void crash_by_cpp() { }

	/**
	 * @brief 播放本地的语音文件。
	 * @return 0-已播放 1-文件打开失败。
	 */
	public virtual int PlayLocalVoiceDataFile(string voice_id)
	{
		return 1;
	}

	public void UpdateRecordHint(bool bCancel)
	{
		if (onUpdateRecordHint != null)
			onUpdateRecordHint(bCancel);
	}

	public byte[] getRecordingVoiceData()
	{
		return m_pbRecordingVoiceData;
	}

	/**
	 * @brief 已录的秒数。
	 */
	protected uint getRecordSeconds()
	{
		// Uses the end time only when it is after the begin time, and otherwise measures to now.
		// Example: begin 10.0, end 0 and now 13.7 give 3.
		float end = m_fRecordEnd > m_fRecordBegin ? m_fRecordEnd : Time.time;
		// The uint cast drops fractions, and Max keeps the result from going negative.
		return (uint)Math.Max(0f, end - m_fRecordBegin);
	}

	/**
	 * @brief 识别结束前的处理 (子类可转码、读入语音数据), 返回语音秒数。
	 */
	protected virtual uint preRecognizeFinishedFunc()
	{
		return getRecordSeconds();
	}

	protected void onRecordStartFunc()
	{
		if (onRecordStart != null) onRecordStart();
	}

	protected void onRecordStopFunc()
	{
		if (onRecordStop != null) onRecordStop();
	}

	protected void onRecordCancelFunc()
	{
		if (onRecordCancel != null) onRecordCancel();
	}

	protected void onRecordTimeCountDownFunc(uint uSecondsLeft)
	{
		if (onRecordTimeCountDown != null) onRecordTimeCountDown(uSecondsLeft);
	}

	protected void onRecordVolumeChangedFunc(uint uVolume)
	{
		if (onRecordVolumeChanged != null) onRecordVolumeChanged(uVolume);
	}

	/**
	 * @brief 识别结束; 秒数为 0 时由 preRecognizeFinishedFunc 给出。
	 */
	protected void onRecognizeFinishedFunc(string strResultTxt, uint uSeconds)
	{
		// 0 means the caller had no duration, so the overridable preRecognizeFinishedFunc supplies
		// one. A real recording under one second also reaches here as 0 and takes the same path.
		if (uSeconds == 0)
			uSeconds = preRecognizeFinishedFunc();
		if (onRecognizeFinished != null) onRecognizeFinished(strResultTxt, uSeconds);
	}

	public static string getVoiceDataFilePath(string voice_id)
	{
		// Plain concatenation onto a directory that ends in a slash, so voice_id is used as a file
		// name inside it.
		return m_strVoiceDataDir + voice_id;
	}

	protected string getTempDataDir()
	{
		return m_strVoiceDataDir;
	}

	protected byte[] LoadVoiceDataFile(string voice_id)
	{
		string path = getVoiceDataFilePath(voice_id);
		return File.Exists(path) ? File.ReadAllBytes(path) : null;
	}

	public void SaveVoiceDataFile(string voice_id, byte[] voiceData)
	{
		// Makes sure the folder exists first, so saving works even if Start was never called. An
		// existing file with that id is overwritten.
		Directory.CreateDirectory(m_strVoiceDataDir);
		File.WriteAllBytes(getVoiceDataFilePath(voice_id), voiceData);
	}

	/**
	 * @return 0-已删除 1-文件不存在。
	 */
	public int DeleteVoiceDataFile(string voice_id)
	{
		string path = getVoiceDataFilePath(voice_id);
		if (!File.Exists(path))
			return 1;
		File.Delete(path);
		return 0;
	}

	public void writeLogDebug(string fmt, object[] args)
	{
		// Debug messages go to the same LogInfo as writeLogInfo, so the log does not tell them
		// apart.
		Log.LogInfo(fmt, args);
	}

	public void writeLogInfo(string fmt, object[] args)
	{
		Log.LogInfo(fmt, args);
	}

	public void writeLogError(string fmt, object[] args)
	{
		Log.LogError(fmt, args);
	}
}
