/*
 * Drives a hold-to-record voice button on Unity's Microphone API. RecorderStart sets the recording
 * flag hxi, fires the start UI callback and records from the default device into the AudioSource's
 * clip at 16 kHz for up to m_uMaxRecordSeconds. Each frame, HandleUpdate reports the remaining
 * seconds and, at most every 0.05 s, a volume image index; it calls RecorderStop once the time
 * limit is reached or the device stops. Stopping ends the microphone and, if at least one whole
 * second has passed, turns the clip's float samples into 16-bit values and then into
 * high-byte-first bytes for the finish callback; otherwise it cancels. Stored voice files take the
 * reverse path, from bytes to shorts to floats, into a clip that is played unmuted.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
/**
 * @brief Unity的语音听写功能按钮。
 */
public class RecordButtonBehaviourUnity : RecordButtonBehaviourBase
{
	/**
	 * @brief 音频音量放大的倍数参数。
	 */
	private static float sensitivity = 100f;
	/**
	 * @brief 语音测试文件的存储变量。
	 */
	protected string m_strDefaultPCM;
	/**
	 * @brief     长按录音下一次更新的时间。
     * 			 录音过程中的按钮音量图片展示，动态刷新。
	 */
	private float m_fRecordNextUpdateVolume;
	/**
	 * @brief 音量换算的倍数参数。
	 */
	private int rescaleFactor = short.MaxValue;

	/**
	 * @brief 初始化
	 */
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Reset()
	{
		base.Reset();
	}

	/**
	 * @brief 获取全部识别内容。
	 * @return
	 */
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override string getIatResultAll()
	{
		return "";
	}

	/**
	 * @brief 检测录音设备目前是否正常录音。
	 * @return
	 */
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected bool IsMicrophoneRecording()
	{
		return Microphone.IsRecording(null);
	}

	/**
	 * @brief 录音开始，包括界面 和 真正处理录音task。
	 */
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void RecorderStart()
	{
		// The flag is cleared first because StartRecordUnity sets it again only after finding a
		// device, so with no microphone HandleUpdate stays idle.
		hxi = false;

		// 记录录音起始时间
		m_fRecordBegin = Time.time;
		m_fRecordEnd = 0f;

		// 界面
		onRecordStartFunc();

		// 真正启动录音。
		StartRecordUnity();
	}

	/**
	 * @brief 语音听写 录音结束，录音处理：结果回调 或者 界面 处理。
	 */
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void handleRecognizeFinished()
	{
		writeLogDebug("Microphone model", new object[0]);
		// 转换成语音数据。
		short[] clipDataShort = this.GetClipDataShort();

		if(null == audio.clip)
		{
			return;
		}
		// Samples are packed high byte first, the same order BytesToShortArr reads them back in.
		m_pbRecordingVoiceData = RecordButtonBehaviourUnity.ShortArrToBytes(clipDataShort);

		// 结果回放
		onRecognizeFinishedFunc(m_strRecognizeResult, getRecordSeconds());
	}

	/**
	 * @brief 播放测试语音
	 * @param voice_id 播放文件的名称
	 * @return 0-已播放 1-文件打开失败。
	 */
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override int PlayLocalVoiceDataFile(string voice_id)
	{
		byte[] data = null;
		string path = RecordButtonBehaviourBase.getVoiceDataFilePath(voice_id);
		if (!File.Exists(path))
		{
			return 1;
		}
		FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
		if (null == fileStream)
		{
			return 1;
		}
		// The whole file is taken as headerless 16-bit samples, high byte first, which PlayVoice
		// decodes.
		int length = (int)fileStream.Length;
		data = new byte[length];
		fileStream.Read(data, 0, length);
		fileStream.Close();
		fileStream = null;
		PlayVoice(data);
		return 0;
	}

	/**
	 * @brief 检测是否正在进行真正的task录音。
	 * @return
	 */
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected virtual bool IsRecording()
	{
		return this.hxi;
	}

	/**
	 * @brief 等待 语音听写 最终结果返回。
	 * @return
	 */
	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool IsWaitforRecognizeResult()
	{
		return false;
	}

	/**
	 * @brief 语音听写Task启动
	 */
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void StartRecordUnity()
	{
		if (null == Microphone.devices)
		{
			Log.LogError("No Microphone.", new object[0]);
			return;
		}
		audio.Stop();
		if (Microphone.devices.Length == 0)
		{
			Log.LogError("No Microphone.", new object[0]);
			writeLogInfo("StopRecordUnity NoRecording.", new object[0]);
			return;
		}
		// 标记状态位：正在录音中
		hxi = true;
		audio.loop = false;
		// 设置静音
		audio.mute = true;
		// The clip does not loop and is sized for m_uMaxRecordSeconds at 16000 Hz; for example, 60
		// seconds gives 960000 samples.
		audio.clip = Microphone.Start(null, false, (int)m_uMaxRecordSeconds, 16000);
		writeLogInfo("after Microphone Start audio.clip.channels: {0}, audio.clip {1}", new object[]
        {
			    audio.clip.channels,
			    audio.clip
        });
		// 等待麦克风开始采集数据
		while (Microphone.GetPosition(null) <= 0)
		{
		}
		// Playback starts only after the loop above sees GetPosition report a captured sample.
		audio.Play();
		writeLogInfo("StartRecordUnity NoRecording But, Begin Start Record with Microphone.", new object[0]);
	}

	/**
	 * @brief 把byte数组转换成short数组
	 * @param sa byte数组
	 * @return short数组
	 */
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static short[] BytesToShortArr(byte[] sa)
	{
		short[] array = new short[sa.Length / 2];
		for (int num = 0; num < sa.Length / 2; num++)
		{
			// Each pair is read high byte first: bytes 0x12, 0x34 give 0x1234 (4660). An odd
			// trailing byte is dropped by the halved length.
			int num3 = (int)sa[2 * num];
			int num2 = num3 << 8 | (int)sa[2 * num + 1];
			array[num] = (short)num2;
		}
		return array;
	}

    /**
	 * @brief 把short数组转换成byte数组
	 * @param sa short数组
	 * @return byte数组
	 */
    [MethodImpl(MethodImplOptions.NoInlining)]
	public static byte[] ShortArrToBytes(short[] sa)
	{
		byte[] array = new byte[sa.Length * 2];
		for (int i = 0; i < sa.Length; i++)
		{
			// The shift keeps the sign. For example, -2 (0xFFFE) becomes bytes 0xFF, 0xFE, which
			// BytesToShortArr puts back together as -2.
			array[2 * i] = (byte)((int)sa[i] >> 8);
			array[2 * i + 1] = (byte)((int)sa[i] & 255);
		}
		return array;
	}

	/**
	 * @brief 播放语音
	 * @param voiceData 播放的语音
	 */
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void PlayVoice(byte[] voiceData)
	{
		short[] intArr = RecordButtonBehaviourUnity.BytesToShortArr(voiceData);
		audio.Stop();
		audio.loop = false;
		// The source is muted here and unmuted by PlayClipDataShort just before Play.
		audio.mute = true;
		this.PlayClipDataShort(intArr);
	}

	/**
	 * @brief 录音的真正停止Task：停止录音处理、启动识别处理
	 */
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void StopRecordUnity()
	{
		if (null == Microphone.devices)
		{
			return;
		}

		bool flag = Microphone.devices.Length == 0;
		if (flag)
		{
			writeLogInfo("StopRecordUnity NoRecording.", new object[0]);
			return;
		}
		Microphone.End(null);
		audio.Stop();

		// The duration is cut to whole seconds, so a press shorter than one second gives 0 and is
		// cancelled rather than recognized. This depends on RecorderStop having set m_fRecordEnd
		// first.
		uint num = (uint)(this.m_fRecordEnd - this.m_fRecordBegin);
		if (num == 0u)
		{
			writeLogInfo("ResetRecordState :", new object[0]);
			this.RecorderCancel();
			return;
		}
		this.handleRecognizeFinished();
	}

	/**
	 * @brief 计算录音音量大小图片Button图片索引。
	 * @param iVolume 音量的大小
	 */
	[MethodImpl(MethodImplOptions.NoInlining)]
	private uint GetVolumeImageIndex(uint iVolume)
	{
		// Volumes 0 to 9 give index 0 and 10 to 19 give index 1; anything at 40 or above is
		// clamped to 4.
		uint result = iVolume / 10u;
		if (result > 4u)
		{
			result = 4u;
		}
		return result;
	}

	/**
	 * @brief Unity Update方法，录音Task启动
	 */
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void HandleUpdate()
	{
		uint elapsed = 0u;
		if (this.IsRecording())
		{
			// 监控录音的时间
			elapsed = (uint)(UnityEngine.Time.time - this.m_fRecordBegin);
			// The countdown is only reported while elapsed time is within the limit. When elapsed
			// equals the max, 0 is shown and the second check below stops on the same frame.
			if (elapsed <= m_uMaxRecordSeconds)
			{
				this.onRecordTimeCountDownFunc(m_uMaxRecordSeconds - elapsed);
				// 根据时间变化更新一次ui上面的音量大小
				if (UnityEngine.Time.time > this.m_fRecordNextUpdateVolume)
				{
					// This throttles volume updates to at most one every 0.05 seconds.
					this.m_fRecordNextUpdateVolume = UnityEngine.Time.time + 0.05f;
					this.onRecordVolumeChangedFunc(this.GetVolumeImageIndex(this.GetAveragedVolume()));
				}
			}
		}
		if (!this.IsRecording())
		{
			return;
		}
		bool needStop = false;
		elapsed = (uint)(UnityEngine.Time.time - this.m_fRecordBegin);
		if (elapsed >= m_uMaxRecordSeconds)
		{
			needStop = true;
		}
		// Recording also stops when the device ends on its own, independent of the elapsed-time
		// check.
		if (!this.IsMicrophoneRecording())
		{
			needStop = true;
		}
		if (needStop)
		{
			this.RecorderStop();
		}
	}

	/**
	 * @brief 录音结束控制。录音结束 && 有录音数据 情况下的抛出识别请求。
     * 录音结束:[长按按钮，录音时间到达设定的录音最大时间 或者 放开按钮]
	 */
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void RecorderStop()
	{
		writeLogInfo("RecorderStop while recording.", new object[0]);
		// m_fRecordEnd must be set before StopRecordUnity, which measures the duration from it.
		this.m_fRecordEnd = UnityEngine.Time.time;
		uint num = (uint)(this.m_fRecordEnd - this.m_fRecordBegin);
		if (num == 0u)
		{
			writeLogInfo("RecorderStop not recording", new object[0]);
		}
		// The flag is cleared before stopping, so later HandleUpdate calls return early and do not
		// call RecorderStop again.
		this.hxi = false;
		this.onRecordStopFunc();
		this.StopRecordUnity();
	}

	/**
	 * @brief 取消本次的录音
	 */
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void RecorderCancel()
	{
		this.hxi = false;
		// Zeroing both times means a later stop without a new start measures 0 seconds.
		this.m_fRecordBegin = 0f;
		this.m_fRecordEnd = 0f;
		this.onRecordCancelFunc();
	}

	/**
	 * @brief 获取录音PCM片段
	 * @return PCM片段
	 */
	[MethodImpl(MethodImplOptions.NoInlining)]
	private short[] GetClipDataShort()
    {
        if ((UnityEngine.Object)audio.clip == (UnityEngine.Object)null)
        {
            UnityEngine.Debug.Log("GetClipDataShort NoRecording.");
            return null;
        }
        float[] data = new float[audio.clip.samples];
        audio.clip.GetData(data, 0);
        short[] intArr = new short[data.Length];
        for (int index = 0; index < data.Length; ++index)
        {
            // Floats in the range -1 to 1 are scaled by 32767 and truncated; for example, 0.5
            // becomes 16383.
            intArr[index] = (short)(data[index] * this.rescaleFactor);
        }
        if (intArr.Length > 0)
        {
            return intArr;
        }
        writeLogInfo("GetClipDataShort NoData.", new object[0]);
        return null;
    }

	/**
	 * @brief 播放录音数据
	 * @param intArr 录音数据
	 */
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void PlayClipDataShort(short[] intArr)
	{
		UnityEngine.Debug.Log(string.Format("generate AudioClip = {0}", intArr.Length));
		if (intArr.Length == 0)
		{
			UnityEngine.Debug.Log("PlayClipDataShort NoData.");
			return;
		}
		float[] array = new float[intArr.Length];
		for (int num = 0; num < intArr.Length; num++)
		{
			// This is the inverse of the scaling in GetClipDataShort: 16383 becomes about 0.49998.
			array[num] = (float)intArr[num] / (float)this.rescaleFactor;
		}
		AudioSource audioSource = audio;
		if (audioSource.clip == null)
		{
			// A mono 16 kHz clip of matching length is created only when none exists; otherwise
			// the current clip is overwritten by SetData from offset 0.
			audioSource.clip = AudioClip.Create("ClipData", intArr.Length, 1, 16000, false, false);
		}
		audioSource.clip.SetData(array, 0);
		audioSource.mute = false;
		audioSource.Play();
	}


	/**
	 * @brief 获取 平均中频的量化值(输出范围0~5欲调整音量大小的图片)。
	 * @return 音量值
	 */
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override uint GetAveragedVolume()
	{
		float[] array = new float[256];
		float num = 0f;
		bool flag = null != audio;
		bool flag2 = flag;
		if (flag2)
		{
			// Reads the latest 256 output samples from channel 0 of the source.
			audio.GetOutputData(array, 0);
			for (int i=0; i< array.Length; i++)
			{
				var tmp = ((float[])array)[i];
				num += Mathf.Abs(tmp);
			}
		}
		else
		{
			return 0u;
		}

		// Returns the mean absolute amplitude times 100; for example, a mean of 0.25 gives 25,
		// which is image index 2.
		return (uint)(num * sensitivity / 256f);
	}

	/**
	 * @brief 重置
	 */
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void ResetAudioDevice()
	{
		writeLogDebug("not need to ResyncAudioDevice", new object[0]);
		// 暂停播放通知栏语音播报。
		if (null != audio)
		{
			// Playback is stopped only when an AudioSource is present.
			audio.Stop();
		}
	}

	/**
	 * @brief 崩溃测试接口（空实现）
	 */
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void crash_test()
	{
	}

	/**
	 * @brief 崩溃测试接口（空实现）
	 */
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void crash_by_cpp()
	{
	}
}
