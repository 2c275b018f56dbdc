/*
 * Shows the charm element only when the player has joined, refreshing on show and on each
 * self-info event, and opens the help view when charm is clicked.
 */
using mygui2;
using UnityEngine;
using UnityEngine.UI;

internal class Global_Charm_MyGame_Logic : UILogic
{
  private Global_Charm_MyGame_MyInfo_Logic _my_info_logic;
  private Global_Charm_MyGame_MySends_Logic _my_sends_logic;

  /// <summary>
  /// Subscribed here and removed in OnTerm, so updates stop once the panel is terminated.
  /// </summary>
  protected override void OnInit() => PluginMM.global_charm.model.OnGetSelfInfoEvent += this.UpdateUI;

  protected override void OnTerm() => PluginMM.global_charm.model.OnGetSelfInfoEvent -= this.UpdateUI;

  protected override void OnShow() => this.UpdateUI();

  private void UpdateUI()
  {
    // Events that arrive while hidden are ignored, and OnShow refreshes on return.
    if (!this.Visible)
      return;
    this.SetActive("charm", PluginMM.global_charm.model.HasJoin());
  }

  protected override void OnInitComp(string id)
  {
    if (!(id == "hot_news"))
      return;
    (this._cur_sender as UnityEngine.UI.ToggleGroup).SelectItemById("activity");
  }

  protected override void OnClick(string id)
  {
    if (id == null || !(id == "charm"))
      return;
    PluginMM.global_charm.ShowHelp(true);
  }
}
