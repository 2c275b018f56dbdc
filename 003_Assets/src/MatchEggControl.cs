/*
 * Controls the panels of an egg-matching feature: it opens or hides the other players' pet list
 * and the pet-selection panel for a room, keeping each panel in a field so later calls reuse it.
 * getPetList builds the candidate list by pairing each of the player's pets with its base data.
 */
using entity;

public class MatchEggControl : Control {
  public MatchEggModel model;
  private MatchPetListPanel m_otherpetlistpanel;
  private MatchSelectPetPanel m_selectpanel;
  private SpriteListPanel m_spritelist;

  public override void OnAppInit() {
  }

  public void showSpriteListpanel() {
    this.ShowPanel<SpriteListPanel>(ref this.m_spritelist, true);
  }

  public void hidematchPanel() {
    this.ShowPanel<MatchPetListPanel>(ref this.m_otherpetlistpanel, false);
  }

  /// <summary>
  /// Creates the panel on first use, then sets the room before showing it so the panel already
  /// holds the room when displayed.
  /// </summary>
  public void showOtherPetlistpanel(MatchRoom roominfo) {
    if (this.m_otherpetlistpanel == null)
      this.m_otherpetlistpanel = new MatchPetListPanel();
    this.m_otherpetlistpanel.selectRoominfo = roominfo;
    this.ShowPanel<MatchPetListPanel>(ref this.m_otherpetlistpanel, true);
  }

  public void hidePutMypetPanel() {
    this.ShowPanel<MatchSelectPetPanel>(ref this.m_selectpanel, false);
  }

  /// <summary>
  /// otherpet defaults to null, so the selection panel can be opened without a partner pet.
  /// </summary>
  public void showSelectpanel(MatchRoom roominfo, PackMatchEgg.OtherMatchPet otherpet = null) {
    if (this.m_selectpanel == null)
      this.m_selectpanel = new MatchSelectPetPanel();
    this.m_selectpanel.selectRoominfo = roominfo;
    this.m_selectpanel.otherpet = otherpet;
    this.ShowPanel<MatchSelectPetPanel>(ref this.m_selectpanel, true);
  }

  public System.Collections.Generic.List<MatchSelectPetInfo> getPetList() {
    System.Collections.Generic.List<MatchSelectPetInfo> matchSelectPetInfoList = new System.Collections.Generic.List<MatchSelectPetInfo>();
    for (int index = 0; index < PluginMM.pet.model.PetsList.Count; ++index) {
      ChPet pet = PluginMM.pet.model.PetsList[index];
      PetBase petBase = DB.PetBaseMap[pet.pet_id];
      MatchSelectPetInfo matchSelectPetInfo = new MatchSelectPetInfo();
      matchSelectPetInfo.chpetinfo = pet;
      matchSelectPetInfo.petbaseinfo = petBase;
      // Only pets whose base aptitude is 10 or more are offered: aptitude 9 is skipped and 10 is
      // kept.
      if (petBase.aptitude >= 10)
        matchSelectPetInfoList.Add(matchSelectPetInfo);
    }
    return matchSelectPetInfoList;
  }
}
