using UnityEngine;

// 一条发送成功的语音: VoiceChatModel 收到服务器确认后填写, VoiceChatControl 补上录音按钮再广播
public class VOICE_DATA_INFO
{
    public string voice_id;
    public int vrt;                 // 语音的用途 (msg_voice_chat.voice_rt)
    public string strResultTxt;     // 语音识别出的文字
    public GameObject goRecordButton;
}
