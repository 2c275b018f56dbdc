/*
 * Drives voice recording and playback on iOS by calling native SDK functions through App.sdk, each
 * picked by a key string. Start runs InitIos once. RecorderStart resets the device, deletes the
 * old temp file and asks the SDK to record to a path. HandleUpdate then polls each frame to count
 * down time, sample volume and stop the recording. RecorderStop loads the recorded file and fires
 * the stop and recognize callbacks. m_bIsRecording is the shared state that gates polling, and
 * each SDK call that throws is passed to ReportOcError.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using System;
public class RecordButtonBehaviourIos : RecordButtonBehaviourBase
{
    /// <summary>
    /// True only between a successful SDK start and the next stop, cancel or reset; HandleUpdate
    /// and GetAveragedVolume do nothing while it is false.
    /// </summary>
    private bool m_bIsRecording;
    private bool m_bRecognizing;
    private bool m_isPlaying;
    /// <summary>
    /// Set by InitIos from the SDK's boolean result; left unchanged if that call throws.
    /// </summary>
    private bool m_preapreOk;
    private bool m_bUseAAC;
    /// <summary>
    /// Last raw volume that GetVolumeImageIndex accepted, kept between calls so that small changes
    /// give the same index.
    /// </summary>
    private uint m_volume;
    /// <summary>
    /// Time.time before which HandleUpdate will not query volume again.
    /// </summary>
    private float m_fRecordNextUpdateVolume;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Reset()
    {
        base.Reset();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private uint GetVolumeImageIndex(uint iVolume)
    {
        uint num;
        // A drop of more than 3 below the stored value adds 40 before the second test runs. For
        // example, stored 100 and input 50 gives 90, then the second branch stores 90 and restores
        // 50, so the index is 1.
        if (m_volume > iVolume + 3u)
        {
            m_volume = iVolume;
            iVolume += 40u;
        }
        // A rise of more than 3 stores the input and lowers it by 40, floored at 0. For example,
        // stored 0 and input 130 stores 130 and yields 90, so the index is 2. Inputs within 3 of
        // the stored value pass unchanged.
        if (m_volume + 3u < iVolume)
        {
            m_volume = iVolume;
            iVolume = iVolume >= 40u ? iVolume - 40u : 0u;
        }
        // Buckets of 40 map onto indices 0 to 4, and any value of 200 or more clamps to 4.
        num = iVolume / 40u;
        if (num > 4u)
        {
            num = 4u;
        }
        return num;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitIos()
    {
        try
        {
            bool flag = App.sdk.CallSDKFuncBool(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(605746), new object[0]);
            if (!flag)
            {
                m_preapreOk = false;
            }
            else
            {
                m_preapreOk = true;
            }
        }
        catch (Exception ex)
        {
            ReportOcError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(605770), ex, true);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Start()
    {
        base.Start();
        InitIos();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string getRecordVoiceDataTempFilePath()
    {
        // Plain concatenation with no separator added; the same hxj name is passed to
        // DeleteVoiceDataFile and LoadVoiceDataFile.
        return m_strVoiceDataDir + hxj;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string getIatResultAll()
    {
        // Always empty, so callers get no recognition text from this platform.
        return "";
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsMicrophoneRecording()
    {
        bool result;
        try
        {
            int state = App.sdk.CallSDKFuncInt(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(605788), new object[0]);
            // Only native state 2 counts as recording. A thrown call yields false, and
            // HandleUpdate then treats that as a stop.
            result = (state == 2);
        }
        catch (Exception ex)
        {
            ReportOcError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(605788), ex, true);
            result = false;
        }
        return result;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void HandleUpdate()
    {
        uint num = 0u;
        if (!this.m_bIsRecording)
        {
            return;
        }
        // Truncates elapsed seconds. With begin 10.0, a max of 60 and time 70.4, num is 60, so 0
        // is reported and the checks below stop the recording.
        num = (uint)(Time.time - this.m_fRecordBegin);
        if (num <= this.m_uMaxRecordSeconds)
        {
            this.onRecordTimeCountDownFunc(this.m_uMaxRecordSeconds - num);
            if (Time.time > this.m_fRecordNextUpdateVolume)
            {
                // Limits volume queries to about one every 0.05 seconds, however fast frames
                // arrive.
                this.m_fRecordNextUpdateVolume = Time.time + 0.05f;
                this.onRecordVolumeChangedFunc(this.GetVolumeImageIndex(this.GetAveragedVolume()));
            }
        }
        // The flag is read again because the callbacks above run code outside this class.
        if (!this.m_bIsRecording)
        {
            return;
        }
        bool flag = false;
        num = (uint)(Time.time - this.m_fRecordBegin);
        if (num >= this.m_uMaxRecordSeconds)
        {
            flag = true;
        }
        // Stops when the native recorder has ended by itself, as well as when the time limit is
        // reached.
        if (!this.IsMicrophoneRecording())
        {
            flag = true;
        }
        if (flag)
        {
            this.RecorderStop();
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void RecorderStart()
    {
        // ResetAudioDevice also clears the recording and playing flags, so a failed start below
        // leaves both false.
        this.ResetAudioDevice();
        this.DeleteVoiceDataFile(hxj);
        this.m_strRecognizeResult = "";
        this.m_bIsRecording = false;
        this.m_fRecordEnd = 0f;
        this.m_fRecordBegin = 0f;
        try
        {
            string recordVoiceDataTempFilePath = this.getRecordVoiceDataTempFilePath();
            bool flag = App.sdk.CallSDKFuncBool(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(605826), new object[]
            {
                recordVoiceDataTempFilePath,
                Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(605862)),
                Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(605910))
            });
            // On a false result no callback fires and the begin time stays 0.
            if (!flag)
            {
                object[] array = new object[1];
                array[0] = flag;
                this.writeLogDebug(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(605964), array);
                this.m_bIsRecording = false;
                return;
            }
            this.m_bIsRecording = true;
            this.m_fRecordBegin = Time.time;
            // Runs only after the flag and begin time are set, so the first HandleUpdate sees a
            // valid start.
            this.onRecordStartFunc();
        }
        catch (Exception ex)
        {
            this.ReportOcError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(605826), ex, true);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void RecorderStop()
    {
        bool flag = false;
        // Cleared before the SDK call so that polling stops even if the stop fails or throws.
        this.m_bIsRecording = false;
        this.writeLogDebug(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(605996), new object[0]);
        try
        {
            bool stopped = App.sdk.CallSDKFuncBool(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(606040), new object[0]);
            if (!stopped)
            {
                object[] array = new object[1];
                array[0] = stopped;
                this.writeLogDebug(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(606074), array);
            }
            else
            {
                // The recorded data is loaded only when the native stop reports success.
                this.m_pbRecordingVoiceData = this.LoadVoiceDataFile(hxj);
                flag = true;
            }
        }
        catch (Exception ex)
        {
            this.ReportOcError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(604526), ex, true);
        }
        // The end time and onRecordStopFunc are set and fired on every path, including failure.
        this.m_fRecordEnd = Time.time;
        this.onRecordStopFunc();
        if (!flag)
        {
            return;
        }
        // Fires only on success. The result string is whatever RecorderStart left in it, and
        // m_fRecordEnd is already set at this point.
        this.onRecognizeFinishedFunc(this.m_strRecognizeResult, this.getRecordSeconds());
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override int PlayLocalVoiceDataFile(string voice_id)
    {
        try
        {
            // The subfolder comes from the local save path, and voice_id is appended directly, so
            // the joined folder path must end in a separator for the file name to land inside it.
            string dir = System.IO.Path.Combine(App.GetLocalSavePath(null), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249444));
            string text = dir + voice_id;
            bool flag = App.sdk.CallSDKFuncBool(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(260150), new object[]
            {
                text
            });
            if (!flag)
            {
                BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(606106)), false, false);
                this.m_isPlaying = false;
            }
            else
            {
                this.m_isPlaying = true;
            }
        }
        catch (Exception ex)
        {
            ReportOcError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(606140), ex, true);
        }
        // Returns 0 on every path; success shows only in m_isPlaying, and failure is shown to the
        // user as a tip.
        return 0;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void RecorderCancel()
    {
        this.writeLogDebug(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(606188), new object[0]);
        // State is cleared before the native cancel, and onRecordCancelFunc fires whether the SDK
        // call fails or throws.
        this.m_isPlaying = false;
        this.m_bIsRecording = false;
        this.m_fRecordBegin = 0f;
        this.m_fRecordEnd = 0f;
        try
        {
            bool flag = App.sdk.CallSDKFuncBool(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(606236), new object[0]);
            if (!flag)
            {
                this.writeLogDebug(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(606274), new object[0]);
            }
        }
        catch (Exception ex)
        {
            this.ReportOcError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(605188), ex, true);
        }
        this.onRecordCancelFunc();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override uint GetAveragedVolume()
    {
        // Returns 0 without calling the SDK when not recording. A thrown call returns 3 instead.
        if (!this.m_bIsRecording)
        {
            return 0u;
        }
        try
        {
            int num = App.sdk.CallSDKFuncInt(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(606300), new object[0]);
            // An int cast to uint, so a negative native value would wrap to a large number under
            // the default unchecked context.
            return (uint)num;
        }
        catch (Exception ex)
        {
            this.ReportOcError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(606300), ex, true);
            return 3u;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void ResetAudioDevice()
    {
        this.writeLogDebug(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(606188), new object[0]);
        this.m_isPlaying = false;
        this.m_bIsRecording = false;
        try
        {
            // Called from RecorderStart before each new recording. A false result is only logged,
            // and the closing log line is written on every path.
            bool flag = App.sdk.CallSDKFuncBool(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(606338), new object[0]);
            if (!flag)
            {
                this.writeLogDebug(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(606380), new object[0]);
            }
        }
        catch (Exception ex)
        {
            this.ReportOcError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(605610), ex, true);
        }
        this.writeLogDebug(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(606406), new object[0]);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void crash_by_cpp()
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void crash_test()
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReportOcError(string strTag, Exception e, bool bTipShort)
    {
        // The error log is always written. bTipShort decides between a debug log and an on-screen
        // localized tip that carries the tag; every caller in this class passes true, so the tip
        // is shown.
        string message = string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(605670), strTag, e.ToString());
        this.writeLogError(message, new object[0]);
        if (!bTipShort)
        {
            this.writeLogDebug(message, new object[0]);
            return;
        }
        NoticeControl notice = BaseMM.notice;
        object[] array = new object[1];
        array[0] = strTag;
        notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(605702), array), false, false);
    }
}
