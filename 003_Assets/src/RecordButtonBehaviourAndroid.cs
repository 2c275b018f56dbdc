/*
 * Runs voice recording on Android by calling methods on the Unity current activity through JNI,
 * and can convert the recorded PCM to AAC with a native encoder library. Start calls InitAndroid,
 * which finds the activity, hands it the temp data directory, tells it whether speech-to-text is
 * needed and loads the app version. RecorderStart asks the activity to record, and HandleUpdate
 * then polls every frame for timeout, recognition end, recording state and volume. RecorderStop
 * raises m_bRecognizing, which HandleUpdate resolves through handleRecognizeFinished. Each
 * activity call sits in try/catch that routes failures to ReportJavaError.
 */
using System;
using UnityEngine;
using System.IO;
using System.Runtime.InteropServices;

public class RecordButtonBehaviourAndroid : RecordButtonBehaviourBase
{
	/// <summary>
	/// Native encoder entry points, used by pcm2AAUsingSO in the order init, encode, uninit; init
	/// receives the output file path.
	/// </summary>
	[DllImport("aac-encoder", CallingConvention = CallingConvention.Cdecl)]
    private static extern int AACEncoder_init(int bitrate, int channels, int sampleRate, int bitsPerSample, string output_file);
    private const string DLL_NAME = "aac-encoder";
	[DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
    private static extern int AACEncoder_encode(IntPtr buffer, int inputSize);
	[DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
    private static extern int AACEncoder_uninit();

	/// <summary>
	/// Called only by crash_by_cpp.
	/// </summary>
	[DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
	public static extern int test_crash();
	
	/// <summary>
	/// Set by RecorderStop and cleared by handleRecognizeFinished and resetABS; while it is true,
	/// HandleUpdate polls for the end of recognition.
	/// </summary>
	private bool m_bRecognizing = false;
	/// <summary>
	/// Stays null if the lookup in InitAndroid fails, and then every activity call in this class is
	/// skipped.
	/// </summary>
	private AndroidJavaObject m_activity = null;
	
	/// <summary>
	/// When true, preRecognizeFinishedFunc converts the PCM recording before loading it, and
	/// PlayLocalVoiceDataFile passes this flag to the activity.
	/// </summary>
	private bool m_bUseAAC = true;
	/// <summary>
	/// Built with the object, so these localized strings are fixed at creation; only the
	/// requestStorgeDlg branch uses this array.
	/// </summary>
	private object[] requestStrArr = new object[]{Lang.GetString("voice_request_permission_record"), Lang.GetString("voice_request_permission_record_desc_once"), Lang.GetString ("btn_no_cancel")};
	/// <summary>
	/// Null means not fetched yet or the fetch failed; getAudioPosFix fills it in.
	/// </summary>
	private string m_strAudioPostFix = null;
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void Reset()
	{
		base.Reset();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private string getAudioPosFix()
	{
		// Queries the activity only while the cache is null, so a failed or skipped query is
		// retried on the next call; callers get "" rather than null in that case.
		if (m_strAudioPostFix == null)
		{
			try
			{
				if (m_activity != null)
				{
					m_strAudioPostFix = m_activity.Call<string>("getAudioPosFix");
				}
			}
			catch(Exception e)
			{
				ReportJavaError("getAudioPosFix", e, true);
			}
		}
		
		if (m_strAudioPostFix == null)
		{
			return "";
		}
		return m_strAudioPostFix;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void LoadAppVer()
	{
		// A positive version means it has already been loaded, so the activity is not asked again.
		if (AppSVNVersion.APP_SVN_VERSION > 0)
		{
			return;
		}

		try
		{
			if (m_activity != null)
			{
				AppSVNVersion.APP_SVN_VERSION = m_activity.Call<int>("getAppVerCode");
			}
		}
		catch(Exception e)
		{
			ReportJavaError("getAppVerCode", e, true);
		}

		// Builds under this version code skip the getAppVerCodeDT query; this also happens when
		// the query above failed and the value is still not positive.
		if (AppSVNVersion.APP_SVN_VERSION < 62971)
		{
			return;
		}

		try
		{
			if (m_activity != null)
			{
				AppSVNVersion.APP_SVN_VERSION_DT = m_activity.Call<string>("getAppVerCodeDT");
			}
		}
		catch(Exception e)
		{
			ReportJavaError("getAppVerCodeDT", e, true);
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private bool isPCM2ACCUsingSO()
	{
		// The native encoder is chosen only on an exact ".aac" match; an empty postfix, as when
		// the activity is missing, selects the Java route in pcm2AAC.
		return getAudioPosFix() == ".aac";
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void InitAndroid()
	{
		Log.LogInfo("InitAndroid m_bVoice2TxtNeeded:", new object[]{m_bVoice2TxtNeeded});
		writeLogDebug("InitAndroid Begin ...", new object[0]);

		// The activity is looked up once and reused by later calls.
		if (null == m_activity)
		{
			try
			{
				AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				if (unityPlayerClass != null)
				{
					m_activity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
				}
			}
			catch(Exception e)
			{
				ReportJavaError("currentActivity", e, true);
			}
		}

		// Without an activity, InitializeVV, SetIatNeeded and LoadAppVer are all skipped.
		if (m_activity == null)
		{
			writeLogError("InitAndroid m_activity is nul;;;;;;;;;;", new object[0]);
			return;
		}

		writeLogInfo("InitAndroid m_bVoice2TxtNeeded:", new object[]{m_bVoice2TxtNeeded});

		try
		{
			if (m_activity != null)
			{
				// InitializeVV gets the temp data directory before SetIatNeeded is sent.
				m_activity.Call("InitializeVV", new object[]{getTempDataDir()});
			}
		}
		catch(Exception e)
		{
			Log.LogInfo("InitAndroid InitializeVV Call Failed ", new object[]{e.ToString()});
			ReportJavaError("InitializeVV", e, true);
		}

		try
		{
			if (m_activity != null)
			{
				m_activity.Call("SetIatNeeded", new object[]{m_bVoice2TxtNeeded});
			}
		}
		catch(Exception e)
		{
			Log.LogInfo("InitAndroid SetIatNeeded Call Failed ", new object[]{e.ToString()});
			ReportJavaError("SetIatNeeded", e, true);
		}

		// Runs last because it needs m_activity to be set.
		LoadAppVer();
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void Start()
	{
		base.Start();
		writeLogDebug("RecordButtonBehaviourAndroid Start failed", new object[0]);
		InitAndroid();
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private string getRecordVoiceDataTempFilePath()
	{
		// No separator is inserted between the two parts, so m_strVoiceDataDir has to end with one
		// to give a valid path.
		return m_strVoiceDataDir + Temp_Voice_File_Name;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override string getIatResultAll()
	{
		try
		{
			if (m_activity != null)
			{
				// Yields "" when the activity is missing or the call throws.
				return m_activity.Call<string>("getIatResultAll");
			}
		}
		catch(Exception e)
		{
			ReportJavaError("getIatResultAll", e, true);
		}
		return "";
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void HandleUpdate()
	{
		// Checks run in this order each frame: timeout, recognition end, recording state, volume.
		// Example: with a 60 second limit and 12 recorded seconds the countdown shows 48; with
		// m_fRecordBegin 10.0 and Time.time 70.5 the elapsed 60.5 reaches 60, so recording stops
		// and the frame ends.
		if (LockRecording)
		{
			float fRecordedSeconds = Time.time - m_fRecordBegin;

			uint uRecordSeconds = getRecordSeconds();
			
			onRecordTimeCountDownFunc(m_uMaxRecordSeconds - uRecordSeconds);

			if (fRecordedSeconds >= m_uMaxRecordSeconds)
			{
				RecorderStop();
				return;
			}
		}

		if (m_bRecognizing)
		{
			// Languages other than "en" finish recognition on the first frame after stopping,
			// without polling the activity.
			if (BuilderConfig.lang_id != "en")
			{
				handleRecognizeFinished();
				return;
			}

			bool bWaitRecognize = false;
			// Waiting continues only within 5 seconds of m_fRecordEnd and only if speech-to-text
			// is needed; with m_fRecordEnd 20 and Time.time 25.1 the wait ends and the result is
			// forced.
			if (!(Time.time > m_fRecordEnd + 5f))
			{
				bWaitRecognize = m_bVoice2TxtNeeded;
			}

			if (!bWaitRecognize)
			{
				writeLogDebug("onRecognizeFinishedFunc HandleUpdate if (Time.time > m_fRecordEnd + fWAITTING_RECOGNIZE_FINISHED_TIMEOUT) Failed, Force Stop ...", new object[0]);
				handleRecognizeFinished();
				return;
			}

			bool bRecognizeFinished = false;
			try
			{
				if (m_activity != null)
				{
					// Stays false when the activity is missing or the call throws, so in those
					// cases only the 5 second limit ends the wait.
					bRecognizeFinished = m_activity.Call<bool>("CheckSCO");
				}
			}
			catch(Exception e)
			{
				ReportJavaError("CheckSCO", e, true);
			}

			if (bRecognizeFinished)
			{
				writeLogDebug("HandleUpdate while recognizing", new object[0]);
				handleRecognizeFinished();
				return;
			}
		}

		if (LockRecording)
		{
			// Defaults to true so that a missing activity or a failed call does not cancel; only
			// an explicit false from the activity cancels.
			bool bRecording = true;
			try
			{
				if (m_activity != null)
				{
					bRecording = m_activity.Call<bool>("RecordWithLocalFile");
				}
			}
			catch(Exception e)
			{
				ReportJavaError("RecordWithLocalFile", e, true);
			}

			if (!bRecording)
			{
				RecorderCancel();
			}
		}

		// RecorderCancel above may have cleared LockRecording, so it is checked again before
		// volume is reported.
		if (!LockRecording)
		{
			return;
		}

		onRecordVolumeChangedFunc( GetAveragedVolume() );
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void handleRecognizeFinished()
	{
		// Cleared first so that the next HandleUpdate does not finish the same recognition again.
		m_bRecognizing = false;
		writeLogDebug("onIatResultAllFunc Finish GameObject.SendMessage ...", new object[0]);

		if (BuilderConfig.lang_id != "en")
		{
			m_strRecognizeResult = "";
		}
		else
		{
			m_strRecognizeResult = getIatResultAll();
		}

		bool bRecognizeResultReady = false;
		// Without speech-to-text the result counts as ready without asking the activity; the flag
		// is only logged.
		if (m_bVoice2TxtNeeded)
		{
			try
			{
				if (m_activity != null)
				{
					bRecognizeResultReady = m_activity.Call<bool>("VoiceRecognizeFinished");
				}
			}
			catch(Exception e)
			{
				ReportJavaError("VoiceRecognizeFinished", e, true);
			}
		}
		else
		{
			bRecognizeResultReady = true;
		}

		writeLogDebug(string.Format("onIatResultAllFunc Finish m_strRecognizeResult:{0}, bRecognizeResultReady:{1}", m_strRecognizeResult, bRecognizeResultReady), new object[0]);
		
		try
		{
			if (m_activity != null)
			{
				// Recognizer parameters are reset after the result is read and before listeners
				// are notified.
				m_activity.Call("IatResetOnlyAllParam");
			}
		}
		catch(Exception e)
		{
			ReportJavaError("IatResetOnlyAllParam", e, true);
		}

		onRecognizeFinishedFunc(m_strRecognizeResult, 0);
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override uint preRecognizeFinishedFunc()
	{
		// A negative conversion result returns 0 seconds and skips loading the file; pcm2AAC
		// returns 0 for native success, the Java value as-is, or -10.
		if (m_bUseAAC)
		{
			writeLogDebug("ResultAllDataSignal Called Send to bg Begin ...", new object[0]);
			int nBytesConverted = pcm2AAC(Temp_Voice_File_Name);
			writeLogDebug("onIatResultAllFunc m_bUseAAC Finish", new object[0]);

			if (nBytesConverted < 0)
			{
				writeLogDebug("pcm2AAC Failed, Convert Failed ... ", new object[0]);
				return 0;
			}
		}

		writeLogDebug("preRecognizeFinishedFunc LoadVoiceDataFile ...", new object[0]);
		// The file is loaded only after any conversion has finished.
		m_pbRecordingVoiceData = LoadVoiceDataFile(Temp_Voice_File_Name);

		uint voiceRecordTime = getRecordSeconds();
		return voiceRecordTime;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void resetABS()
	{
		m_bRecognizing = false;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void RecorderStart()
	{
		// Clears the previous temp file and all session state first, so an early return leaves
		// LockRecording false.
		DeleteVoiceDataFile(Temp_Voice_File_Name);

		resetABS();

		m_strRecognizeResult = "";

		LockRecording = false;

		m_fRecordEnd = 0.0f;
		m_fRecordBegin = 0.0f;

		writeLogDebug("RecorderStart Begin ...", new object[0]);

		if (m_activity == null)
		{
			writeLogDebug("RecorderStart End", new object[0]);
			return;
		}

		writeLogDebug("m_activity.Call StartRecord ...", new object[0]);

		m_fRecordBegin = Time.time;

		int iRC = 0;
		
		try
		{
			if (m_activity != null)
			{
				// The permission check runs only for build codes at or above this value. A false
				// from isNoPermission shows a request dialog (SendMessage up to the second code,
				// requestStorgeDlg after it) and returns without starting or cancelling.
				if (BuilderConfig.vercode >= 1528363258)
				{
					bool bPermitted = m_activity.Call<bool>("isNoPermission");
					if (!bPermitted)
					{
						if (BuilderConfig.vercode <= 1576746265)
						{
							m_activity.Call("SendMessage", new object[]{Lang.GetString("voice_request_permission_record"), Lang.GetString("voice_request_permission_record_desc_once"), Lang.GetString("btn_no_cancel")});
						}
						else
						{
							m_activity.Call("requestStorgeDlg", requestStrArr);
						}
						return;
					}
				}

				// Passes the temp file name, the limit in whole seconds and true.
				iRC = m_activity.Call<int>("StartRecord", new object[]{
					Temp_Voice_File_Name,
					(int)m_uMaxRecordSeconds,
					true});
			}
  	  	}
    	catch(Exception e)
    	{
    		ReportJavaError("StartRecord", e, true);
    	}

		// Any negative code cancels the session through RecorderCancel.
		if (iRC >= 0)
		{
			writeLogDebug("RecorderStart Success", new object[0]);

			LockRecording = true;

			// Taken again after StartRecord returns, so the timeout in HandleUpdate counts from
			// when recording actually began.
			m_fRecordBegin = Time.time;

			onRecordStartFunc();
		}
		else
		{
			writeLogError(string.Format("RecorderStart Error, StartRecord returned {0}", iRC), new object[0]);
			RecorderCancel();
		}

		writeLogDebug("RecorderStart End", new object[0]);
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void RecorderStop()
	{	
		// Switching LockRecording off and m_bRecognizing on before StopRecord makes the next
		// HandleUpdate poll for recognition instead of recording.
		LockRecording = false;
		m_bRecognizing = true;

		writeLogDebug("RecorderStop Call StopRecord", new object[0]);
		try
		{
			if (m_activity != null)
			{
				m_activity.Call("StopRecord");
			}
  	  	}
    	catch(Exception e)
    	{
    		ReportJavaError("StopRecord", e, true);
    	}
		// Recorded after StopRecord returns; the 5 second recognition wait in HandleUpdate is
		// measured from this time.
		m_fRecordEnd = Time.time;
		
		onRecordStopFunc();

		writeLogDebug("RecorderStop Call StopRecord End", new object[0]);
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void playAAC(string voice_id)
	{
		try
		{
			if (m_activity != null)
			{
				m_activity.Call("PlayAAC", voice_id);
			}
		}
		catch(Exception e)
		{
			ReportJavaError("PlayAAC", e, true);
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private bool pcm2AAUsingSO(string voice_id)
	{
		// For voice_id "abc" the paths become <save path>/Temp_Voice_16K.abc.pcm and the same name
		// ending in .aac; a missing PCM file returns false.
		string strBasePath = App.GetLocalSavePath(null) + "/Temp_Voice_16K";

		string pcmFile = strBasePath + "." + voice_id + ".pcm";
		string aacFile = strBasePath + "." + voice_id + ".aac";

		if (!File.Exists(pcmFile))
		{
			return false;
		}

		byte[] byteBuffer = null;
		System.IO.FileStream fin = new System.IO.FileStream(pcmFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
		if (fin == null)
		{
			BaseMM.notice.ShowTip(String.Format("AACEncoder album_init NoFileExist  : {0}", pcmFile), false, false);
			return false;
		}

		// The whole PCM file is read into one buffer and given to the encoder in a single encode
		// call.
		int length = (int)fin.Length;
		byteBuffer = new byte[length];
		fin.Read(byteBuffer, 0, length);
		fin.Close();
		fin = null;

		int bitrate = 16000;
		int sampleRateInHz = 16000;

		// Configured as mono, 16 kHz, 16 bits per sample at a 16000 bitrate; a nonzero init result
		// returns false without calling uninit.
		int ret = AACEncoder_init(bitrate, 1, sampleRateInHz, 16, aacFile);
		if (ret != 0)
		{
			BaseMM.notice.ShowTip(String.Format("AACEncoder album_init First Call Error : {0}", ret), false, false);
			return false;
		}

		// Pinned so the garbage collector cannot move the array while native code reads it; the
		// pin is freed as soon as encode returns.
		GCHandle pinnedInputArray = GCHandle.Alloc(byteBuffer, GCHandleType.Pinned);
		ret = AACEncoder_encode(pinnedInputArray.AddrOfPinnedObject(), byteBuffer.Length);
		pinnedInputArray.Free();

		// An encode error only shows a tip; uninit still runs and true is returned, so pcm2AAC
		// reports 0.
		if (ret != 0)
		{
			BaseMM.notice.ShowTip(String.Format("AACEncoder album_init Error : {0}", ret), false, false);
		}

		AACEncoder_uninit();
		return true;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual int pcm2AAC(string voice_id)
	{
		int iConvertResult = 0;

		// The native route, the Java route and a missing activity all lead to -10 when they fail,
		// including a Java exception; the Java route otherwise returns the activity's code
		// unchanged.
		if (isPCM2ACCUsingSO())
		{
			writeLogDebug(String.Format("Pcm2AAC UsingSO voice_id : {0}", voice_id), new object[0]);

			if (pcm2AAUsingSO(voice_id))
			{
				writeLogDebug(String.Format("Pcm2AAC UsingSO Success voice_id : {0}", voice_id), new object[0]);
				return 0;
			}
		}
		else if (m_activity != null)
		{
			writeLogDebug(String.Format("Pcm2AAC UsingJAVA voice_id : {0}", voice_id), new object[0]);

			try
			{
				if (m_activity != null)
				{
					iConvertResult = m_activity.Call<int>("Pcm2AAC", voice_id);
					return iConvertResult;
				}
			}
			catch(Exception e)
			{
				ReportJavaError("Pcm2AAC", e, true);
			}
		}
		else
		{
			writeLogDebug(String.Format("Pcm2AAC m_activity is null voice_id : {0}", voice_id), new object[0]);
		}

		writeLogDebug(String.Format("Pcm2AAC Failed voice_id : {0}", voice_id), new object[0]);
		return -10;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void RecorderCancel()
	{
		writeLogDebug("RecorderCancel Call CancelRecord", new object[0]);
				
		try
		{
			if (m_activity != null)
			{
				m_activity.Call("CancelRecord");
			}
		}
		catch(Exception e)
		{
			ReportJavaError("CancelRecord", e, true);
		}
		// State is reset and listeners notified even if CancelRecord throws.
		resetABS();

		LockRecording = false;

		m_fRecordBegin = 0.0f;
		m_fRecordEnd = 0.0f;

		onRecordCancelFunc();

		writeLogDebug("RecorderCancel Success", new object[0]);
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override uint GetAveragedVolume()
	{
		uint voice = 0;
		
		// Reports 0 whenever no recording is in progress or the activity call fails.
		if (LockRecording)
		{
			try
			{
				if (m_activity != null)
				{
					voice = (uint)m_activity.Call<int>("GetAveragedVolume");
				}
			}
			catch(Exception e)
			{
				ReportJavaError("GetAveragedVolume", e, true);
				voice = 0;
			}
		}
		
		return voice;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override int PlayLocalVoiceDataFile(string voice_id)
	{
		int nConvertErrNo = 0;
		
		writeLogDebug(String.Format("PlayLocalVoiceDataFile Called File : {0}", voice_id), new object[0]);

		try
		{
			Log.LogInfo("PlayLocalVoiceDataFile m_activity is ", voice_id, null != m_activity);
			if (m_activity != null)
			{
				// The same permission gate as in RecorderStart; when a dialog is shown, 0 is
				// returned without playing.
				if (BuilderConfig.vercode >= 1528363258)
				{
					bool bPermitted = m_activity.Call<bool>("isNoPermission");
					if (!bPermitted)
					{
						if (BuilderConfig.vercode <= 1576746265)
						{
							m_activity.Call("SendMessage", new object[]{Lang.GetString("voice_request_permission_record"), Lang.GetString("voice_request_permission_record_desc_once"), Lang.GetString("btn_no_cancel")});
						}
						else
						{
							m_activity.Call("requestStorgeDlg", requestStrArr);
						}
						return 0;
					}
				}

				// Passes m_bUseAAC so the activity knows which format the file is in.
				nConvertErrNo = m_activity.Call<int>("PlayLocalVoiceDataFile", voice_id, m_bUseAAC);
			}
		}
    	catch(Exception e)
    	{
    		ReportJavaError("PlayLocalVoiceDataFile", e, true);
    	}
		
		return nConvertErrNo;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void ResetAudioDevice()
	{
		writeLogDebug("CALL Android Reset Audio Device ... ", new object[0]);

		// The version is filled in by LoadAppVer during InitAndroid, so the reset is only
		// attempted once a version at or above this value has been loaded.
		if (AppSVNVersion.APP_SVN_VERSION >= 62864)
		{
			try
			{
				if (m_activity != null)
				{
					m_activity.Call("ResetAudioDevice");
				}
			}
			catch(Exception e)
			{
				ReportJavaError("ResetAudioDevice", e, true);
			}
		}
		else
		{
			writeLogInfo("NOT CALL Android Reset Audio Device ... ", new object[0]);
		}
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void crash_by_cpp()
	{
		test_crash();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void crash_test()
	{
		try
		{
			if (m_activity != null)
			{
				m_activity.Call("TestCrashForDemo");
			}
		}
		catch(Exception e)
		{
			ReportJavaError("TestCrashForDemo", e, true);
		}
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void ReportJavaError(string strTag, System.Exception e, bool bTipShort)
	{
		// The full tag and exception are always logged; with bTipShort the user sees a short
		// localized tip carrying only the tag, otherwise the full text. Every caller in this class
		// passes true.
		string strTip = string.Format("{0}ReportJavaError:{1}", strTag, e.ToString());

		writeLogError(strTip, new object[0]);

		if (bTipShort)
		{
			BaseMM.notice.ShowTip(Lang.GetString("voice_unknow_error", strTag), false, false);
		}
		else
		{
			BaseMM.notice.ShowTip(strTip, false, false);
		}
	}
}
