/*
 * Shows the player's own charm status as one of two child groups, chosen by whether the player has
 * joined. Joined players see their charm value, the time of their last voice change, a voice
 * player and a button tied to counter 110. Others see a 3D room previewing the reward appearance.
 * The room is built on the first not-joined refresh, reused after that, and destroyed in OnTerm.
 * Presses on join and help, and clicks on the two help buttons, are forwarded to
 * PluginMM.global_charm.
 */
using System;
using mygui2;
using PackPkCharm;
using UnityEngine;
using UnityEngine.UI;

internal class Global_Charm_MyGame_MyInfo_Logic : UILogic
{
  private Global_Charm_MyGame_MyInfo_NewsView_Logic _news_view_logic;
  private GameObject _has_join;
  private GameObject _not_join;
  private GuiAppearRoom _room;

  protected override void OnInit()
  {
    this._has_join = this.FindChild("has_join", false, true);
    this._not_join = this.FindChild("not_join", false, true);
  }

  protected override void OnTerm()
  {
    // Casting to UnityEngine.Object uses Unity's equality, which also treats an already destroyed
    // room as null, so such a room is skipped.
    if (!((UnityEngine.Object)this._room != (UnityEngine.Object) null))
      return;
    this._room.Destroy();
    this._room = (GuiAppearRoom) null;
  }

  protected override void OnShow() => this.UpdateUI();

  protected override void OnHide() => base.OnHide();

  private void UpdateUI()
  {
    // Nothing refreshes while hidden, and OnShow is the only caller in this class.
    if (!this.Visible)
      return;
    if (!PluginMM.global_charm.model.HasJoin())
    {
      this._has_join.SetActive(false);
      this._not_join.SetActive(true);
      this.UpdateNotJoinUI();
    }
    else
    {
      this._has_join.SetActive(true);
      this._not_join.SetActive(false);
      this.UpdateHasJoinUI();
    }
  }

  private void UpdateHasJoinUI()
  {
    PKB2C_CHARM_ROLE_INFO myInfo = PluginMM.global_charm.model.my_info;
    B2C_CHARM_GLOBAL_INFO_PK globalInfo = PluginMM.global_charm.model.global_info;
    string charmText = Lang.GetString("", myInfo.charm_value);
    mygui_ext.SetText(this._has_join, "", charmText);
    GameObject voice = mygui_ext.FindChild(this._has_join, "", false, true);
    // voicechangetime is a server time in seconds and is converted to a DateTime before
    // formatting.
    DateTime changeTime = TimeUtils.GetServerTimeAsDateTime_AtSec(myInfo.voicechangetime);
    string changeTimeText = TimeUtils.Format_DateTime(changeTime);
    mygui_ext.SetText(voice, "", changeTimeText);
    GameObject player = mygui_ext.FindChild(voice, "", false, true);
    VoicePlayBehaviour voicePlay = GameObjectUtils.GetOrCreateComponent<VoicePlayBehaviour>(player);
    voicePlay.SetVoice(myInfo.voicekey);
    uint remainTime = PluginMM.counter.GetRemainTime(110);
    // The button is shown only while the global status is 2 and is enabled only while counter 110
    // has time left, so with status 2 and a remaining time of 0 it is visible but disabled.
    bool showButton = globalInfo.status == 2;
    Button button = mygui_ext.FindChild<Button>(voice, "help", false, true);
    button.interactable = remainTime != 0U;
    mygui_ext.SetText(button, "", Lang.GetString("", remainTime));
    button.gameObject.SetActive(showButton);
  }

  private void UpdateNotJoinUI()
  {
    // Room setup runs once, and later calls only apply the current reward appearance.
    if ((UnityEngine.Object)this._room == (UnityEngine.Object) null)
    {
      this._room = CustomRoom.CreateRoom<GuiAppearRoom>("");
      this._room.SetImage(mygui_ext.FindChild<RawImage>(this._not_join, "", false, true));
      this._room.SetTouchArea(mygui_ext.FindChild(this._not_join, "", false, true));
      this._room.SetCameraAdjust(1.41f, 0f, 0f);
      this._room.ViewType = AppearViewType.All;
      this._room.RotateY = 1.4f;
      BaseApp.simpleEffect.AddEffect("", Vector3.zero, 0f, 0f, null, this._room.transform, null, false, false);
    }
    RoleAppearData appearData = CharmUtils.GetRewardAppearData();
    this._room.SetAppearData(appearData);
    // RotateY ends at 3 after every refresh, including the first, which replaces the 1.4 set
    // during creation.
    this._room.RotateY = 3f;
  }

  protected override void OnDown(string id)
  {
    if (id == null)
      return;
    if (id == "join")
    {
      PluginMM.global_charm.Join(this._cur_sender.gameObject);
    }
    else if (id == "help")
    {
      PluginMM.global_charm.ChangeVoice(this._cur_sender.gameObject);
    }
  }

  protected override void OnClick(string id)
  {
    if (id == null)
      return;
    if (id == "change_2_help")
      PluginMM.global_charm.ShowHelp(false);
    else if (id == "share")
      PluginMM.global_charm.ShowHelp(true);
  }
}
