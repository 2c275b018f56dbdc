/*
 * Builds a bottom bar of four voice buttons (VoiceWorld, VoiceGang, VoicePkall, VoiceHongBao) and
 * hooks it to the shared voice plugin. Pressing the world, gang or pk button starts a recording
 * tagged with a msg_voice_chat.voice_rt room type, and the hongbao button opens a hongbao instead.
 * When the plugin reports a completed send, onVoiceDataSendOK maps that room type back to a chat
 * type and posts the result text with its voice id as a chat message.
 */
namespace mainui
{
    class ButtonBar_Bottom2 : ButtonBar_Base
    {
        protected override void InitInfos()
        {
            AddButton(MainButtonMode.VoiceWorld, false);
            AddButton(MainButtonMode.VoiceGang, false);
            AddButton(MainButtonMode.VoicePkall, false);
            AddButton(MainButtonMode.VoiceHongBao, false);
            // The handler is attached here rather than in the constructor, so it is registered
            // each time InitInfos runs; it ignores room types other than the three voice ones.
            PluginMM.voice_chat.onVoiceDataSendOK += onVoiceDataSendOK;
        }

        /// <summary>
        /// Left empty because these buttons act on press-down through OnDown rather than on click.
        /// </summary>
        protected override void OnClick(MainButtonMode type)
        {

        }

        #region 语音按钮

        /// <summary>
        /// Buttons are told apart by UI id string here, not by MainButtonMode. The room type passed
        /// in comes back later as VOICE_DATA_INFO.vrt.
        /// </summary>
        protected override void OnDown(string id)
        {
            if (id == UIName.btn_voice_world)
            {
                PluginMM.voice_chat.StartVoiceRecorder(_cur_sender.gameObject,
                    (int)msg_voice_chat.voice_rt.eRoomID, false);
            }
            else if (id == UIName.btn_voice_gang)
            {
                PluginMM.voice_chat.StartVoiceRecorder(_cur_sender.gameObject,
                    (int)msg_voice_chat.voice_rt.eGang, false);
            }
            else if (id == UIName.btn_voice_pk)
            {
                PluginMM.voice_chat.StartVoiceRecorder(_cur_sender.gameObject,
                    (int)msg_voice_chat.voice_rt.pkAll, false);
            }
            else if (id == UIName.btn_voice_hongbao)
            {
                // The hongbao button opens on press-down and starts no recording.
                PluginMM.chat_sys.model.openHongBao(0, 0);
            }
        }

        #endregion

        public override task_guide.ArrowType GetArrowType() { return task_guide.ArrowType.Up; }

        protected override void OnUpdateUI()
        {
            UpdateState();
        }

        private void UpdateState()
        {
            if (!Visible) return;
        }

        private void onVoiceDataSendOK(VOICE_DATA_INFO vdi)
        {
            // Each branch saves the chat model's current send type, switches it to the matching
            // channel, sends, then restores it. For example, with gang chat selected and a world
            // voice finishing, the message goes out as world and gang is selected again
            // afterwards.
            if (vdi.vrt == (int)msg_voice_chat.voice_rt.eRoomID)
            {
                int tmpChatTyp = PluginMM.chat_sys.model.GetSendChatType();
                PluginMM.chat_sys.model.SetSendChatType(entity.ChatDefs.CHAT_TYPE_WORLD);
                PluginMM.chat_sys.model.SendChatMsg(vdi.strResultTxt, false, vdi.voice_id); 
                PluginMM.chat_sys.model.SetSendChatType(tmpChatTyp);
            }
            else if (vdi.vrt == (int)msg_voice_chat.voice_rt.eGang)
            {
                int tmpChatTyp = PluginMM.chat_sys.model.GetSendChatType();
                PluginMM.chat_sys.model.SetSendChatType(entity.ChatDefs.CHAT_TYPE_GANG);
                PluginMM.chat_sys.model.SendChatMsg(vdi.strResultTxt, false, vdi.voice_id);
                PluginMM.chat_sys.model.SetSendChatType(tmpChatTyp);
            }
            else if (vdi.vrt == (int)msg_voice_chat.voice_rt.pkAll)
            {
                int tmpChatTyp = PluginMM.chat_sys.model.GetSendChatType();
                PluginMM.chat_sys.model.SetSendChatType(entity.ChatDefs.CHAT_TYPE_PKALL);
                PluginMM.chat_sys.model.SendChatMsg(vdi.strResultTxt, false, vdi.voice_id);
                PluginMM.chat_sys.model.SetSendChatType(tmpChatTyp);
            }
        }
    }
}
