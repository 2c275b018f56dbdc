/*
 * Keeps the client's copy of the player's character and keeps it in step with the server.
 * OnAppInit registers packet handlers. Each handler writes the received values into the shared
 * role object, or into the owned head and head-frame lists, and then raises the matching events so
 * listeners can refresh. The Send methods only build and send request packets; local state changes
 * when the server's reply reaches a handler. SetInitRole must run before most members are used,
 * because nearly all of them read role without a null check. Other methods build attack and
 * attribute tables from role, the main role object and pets, either to send to the server or to
 * encode as JSON.
 */
using entity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoleModel : Model
{
  public RoleControl control;
  /// <summary>
  /// Shared character state that every handler writes into. It is null until SetInitRole runs and
  /// again after OnRestart.
  /// </summary>
  public Character role;
  /// <summary>
  /// Replaced wholesale by RecvHeadHave. RecvChangeHead reads it without a null check, so it relies
  /// on that reply having arrived first.
  /// </summary>
  public List<int> haveHeadList;
  /// <summary>
  /// After RecvHeadHave it always contains 999 and 0. SendChangeHeadFrame and GetHeadFramePath
  /// treat those two values as the same default frame.
  /// </summary>
  public List<int> haveHeadFrameList;

  /// <summary>
  /// Reads through role, so it fails while role is null.
  /// </summary>
  public ulong mr_gcid { get { return this.role.gcid; } }

  public event Action RoleChangeEvent;

  public event Action RoleLevelUpEvent;

  public event Action RoleSilvarUpEvent;

  public event Action RoleShouhunUpEvent;

  public event Action VipLevelChangeEvent;

  /// <summary>
  /// The argument is the exp gained by one update, not the new total.
  /// </summary>
  public event Action<int> RoleExpUpEvent;

  public event Action GenderChangeEvent;

  public event Action OnHeadIconChange;

  public event Action OnHeadFrameChange;

  public event Action OnHeadListChange;

  public override void OnAppInit()
  {
    // Each protobuf handler is paired with the message type that its object argument is later cast
    // to. The level-up reply is the only one registered as a JSON callback.
    OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHARACTER_UPDATE_ATTRIB, new OpcodeMap.NetPackProbufCallback(this.RecvCharacterUpdateAttrib), typeof (PackCharacter.M2C_CHARACTER_UPDATE_ATTRIB));
    OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHARACTERS_UPGRADE_LEVEL, new OpcodeMap.NetPackJsonCallback(this.RecvUpgradeLevel));
    OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHARACTER_RENAME, new OpcodeMap.NetPackProbufCallback(this.RecvChangeNick), typeof (PackCharacter.M2C_CHARACTER_RENAME));
    OpcodeMap.AddCallback(OpCodes_S2C.B2C_CHARACTER_BIANXING, new OpcodeMap.NetPackProbufCallback(this.RecvChangeSex), typeof (PackCharacter.B2C_CHARACTER_BIANXING));
    OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHARACTER_REPLACE_HEADPORTRAIT, new OpcodeMap.NetPackProbufCallback(this.RecvChangeHead), typeof (PackCharacter.M2C_CHARACTER_REPLACE_HEADPORTRAIT));
    OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHARACTER_HEAD_ID_LIST, new OpcodeMap.NetPackProbufCallback(this.RecvHeadHave), typeof (PackCharacter.M2C_CHARACTER_HEAD_ID_LIST));
    OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHARACTER_REPLACE_HEADPORTRAIT_FRAME, new OpcodeMap.NetPackProbufCallback(this.RecvChangeHeadFrame), typeof (PackCharacter.M2C_CHARACTER_REPLACE_HEADPORTRAIT_FRAME));
  }

  /// <summary>
  /// Only role is cleared here. The head lists and event subscribers survive a restart.
  /// </summary>
  public override void OnRestart()
  {
    this.role = null;
  }

  /// <summary>
  /// Same format as GetCharacterKey, but it appends player_id instead of gcid.
  /// </summary>
  public string GetPlayerKey(string name)
  {
    return name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226552) + (object) this.role.player_id;
  }

  public string GetCharacterKey(string name)
  {
    return name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226552) + this.role.gcid.ToString();
  }

  /// <summary>
  /// Stores the given object itself, so later updates write into the caller's instance. It may send
  /// a level-up request before listeners hear of the change.
  /// </summary>
  public void SetInitRole(Character role)
  {
    this.role = role;
    Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509534), (object) role.min_attack, (object) role.max_attack);
    this.CheckNeedUpgrade();
    if (this.RoleChangeEvent == null)
      return;
    this.RoleChangeEvent();
  }

  /// <summary>
  /// Sends a level-up request only after the first scene entry, below level 240, with a positive
  /// upgrade_exp and exp at or above it. For example, level 50 with exp 1000 and upgrade_exp 800
  /// sends a request. An upgrade_exp of 0 never does. Because this check runs at SetInitRole and
  /// after every attribute update, the request is sent again by each update that still leaves exp
  /// at or above the threshold.
  /// </summary>
  public void CheckNeedUpgrade()
  {
    if (this.role == null)
      return;
    if (!PluginMM.scene.HasPostFirstEnterScene)
      return;
    if (this.role.level >= 240 || this.role.upgrade_exp <= 0 || this.role.exp < this.role.upgrade_exp)
      return;
    PluginApp.network.SendPacket(OpCodes_C2S.C2M_CHARACTERS_UPGRADE_LEVEL);
  }

  private void RecvCharacterUpdateAttrib(object obj)
  {
    PackCharacter.M2C_CHARACTER_UPDATE_ATTRIB pack = (PackCharacter.M2C_CHARACTER_UPDATE_ATTRIB) obj;
    // A present but zero upgrade_exp is logged as an error. It also disables the level-up check
    // for as long as it stays zero.
    if (pack.ch.upgrade_exp.HasValue && pack.ch.upgrade_exp.Value == 0)
      Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509622));
    // The old values are captured before the copy overwrites role, so the changes can be measured
    // afterwards.
    int oldVip = this.role.vip;
    int oldExp = this.role.exp;
    ConvertUtils.CopyProbufFields<PackCharacter.Character, Character>(pack.ch, this.role);
    // Fires only on a positive gain from a known positive value. For example, old 500 and new 650
    // raise the event with 150. Old 0, or a drop in exp, raises nothing.
    if (pack.ch.exp.HasValue && this.RoleExpUpEvent != null && oldExp > 0 && pack.ch.exp.Value - oldExp > 0)
      this.RoleExpUpEvent(pack.ch.exp.Value - oldExp);
    // effects_ex is merged separately into the existing object, which is created first if role has
    // none.
    if (pack.ch.effects_ex != null)
    {
      if (this.role.effects_ex == null)
        this.role.effects_ex = new EffectsEx();
      FightAttribFunc.CopyEffectEx(this.role.effects_ex, pack.ch.effects_ex);
    }
    // Fires only when the VIP level actually differs from the value captured before the copy.
    if (pack.ch.vip.HasValue && this.VipLevelChangeEvent != null && this.role.vip != oldVip)
      this.VipLevelChangeEvent();
    // Runs after the new exp has been applied, so the threshold is checked against the current
    // values.
    this.CheckNeedUpgrade();
    // The silver and shouhun events fire whenever the field is present, even if its value did not
    // change.
    if (pack.ch.silver.HasValue && this.RoleSilvarUpEvent != null)
      this.RoleSilvarUpEvent();
    if (pack.ch.shouhun.HasValue && this.RoleShouhunUpEvent != null)
      this.RoleShouhunUpEvent();
    if (this.RoleChangeEvent == null)
      return;
    this.RoleChangeEvent();
  }

  /// <summary>
  /// Neither ok nor data is read, so listeners are notified for any reply to the level-up request.
  /// </summary>
  private void RecvUpgradeLevel(bool ok, Hashtable data)
  {
    if (this.RoleLevelUpEvent == null)
      return;
    this.RoleLevelUpEvent();
  }

  /// <summary>
  /// A zero value is ignored and never overwrites the stored fight capacity.
  /// </summary>
  public void UpdateChFightCapacity(int fight_capacity)
  {
    if (fight_capacity == 0)
      return;
    this.role.fight_capacity = fight_capacity;
    if (this.RoleChangeEvent == null)
      return;
    this.RoleChangeEvent();
  }

  /// <summary>
  /// The nick in role changes only when RecvChangeNick handles the server's reply.
  /// </summary>
  public void ChangeNick(string nick)
  {
    PackCharacter.C2M_CHARACTER_RENAME packet = new PackCharacter.C2M_CHARACTER_RENAME();
    packet.nick = nick;
    PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHARACTER_RENAME, packet);
  }

  private void RecvChangeNick(object obj)
  {
    PackCharacter.M2C_CHARACTER_RENAME characterRename = (PackCharacter.M2C_CHARACTER_RENAME) obj;
    this.role.nick = characterRename.nick;
    if (this.RoleChangeEvent == null)
      return;
    this.RoleChangeEvent();
  }

  public void SendChangeSex()
  {
    PackCharacter.C2B_CHARACTER_BIANXING characterBianxing = new PackCharacter.C2B_CHARACTER_BIANXING();
    // Requests the opposite gender: 2 becomes 1, and any other value becomes 2.
    characterBianxing.gender = this.role.gender == 2 ? 1 : 2;
    PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CHARACTER_BIANXING, characterBianxing);
  }

  private void RecvChangeSex(object obj)
  {
    PackCharacter.B2C_CHARACTER_BIANXING characterBianxing = (PackCharacter.B2C_CHARACTER_BIANXING) obj;
    this.role.gender = characterBianxing.gender;
    if (this.RoleChangeEvent != null)
      this.RoleChangeEvent();
    if (this.GenderChangeEvent != null)
      this.GenderChangeEvent();
    // The appearance is rebuilt only after role.gender holds the new value and the events have
    // fired.
    PluginMM.role_appear.model.UpdateAppearDesign();
    BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509694)), false, false);
  }

  /// <summary>
  /// Sends an empty request. No reply to it is handled in this class.
  /// </summary>
  public void SendZhaohuanLover()
  {
    Debug.Log((object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509724));
    PluginApp.network.SendProbuf(OpCodes_C2S.C2B_LOVERS_EVOKE, new PackLovers.C2B_LOVERS_EVOKE());
  }

  public void SendChangeHead(int headid)
  {
    PackCharacter.C2M_CHARACTER_REPLACE_HEADPORTRAIT headportrait = new PackCharacter.C2M_CHARACTER_REPLACE_HEADPORTRAIT();
    headportrait.head_id = headid;
    PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHARACTER_REPLACE_HEADPORTRAIT, headportrait);
  }

  private void RecvChangeHead(object obj)
  {
    PackCharacter.M2C_CHARACTER_REPLACE_HEADPORTRAIT replaceHeadportrait = (PackCharacter.M2C_CHARACTER_REPLACE_HEADPORTRAIT) obj;
    this.role.head_id = replaceHeadportrait.head_id;
    // A head is recorded as owned only if it is not listed yet and its table entry has a gold or
    // silver price, so heads without a price are never added.
    if (!this.haveHeadList.Contains((int) this.role.head_id))
    {
      HeadPortraitBase headPortraitBase = DB.HeadPortraitBaseMap[(int) this.role.head_id];
      if (headPortraitBase.gold > 0 || headPortraitBase.silver > 0)
        this.haveHeadList.Add((int) this.role.head_id);
    }
    if (this.RoleChangeEvent != null)
      this.RoleChangeEvent();
    if (this.OnHeadIconChange != null)
      this.OnHeadIconChange();
    BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509760)), false, false);
  }

  public void SendHeadHave()
  {
    PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHARACTER_HEAD_ID_LIST, new PackCharacter.C2M_CHARACTER_HEAD_ID_LIST());
  }

  private void RecvHeadHave(object obj)
  {
    PackCharacter.M2C_CHARACTER_HEAD_ID_LIST headIdList = (PackCharacter.M2C_CHARACTER_HEAD_ID_LIST) obj;
    // The packet's own lists are kept, and the Add calls below change them in place.
    this.haveHeadList = headIdList.head_id_list;
    this.haveHeadFrameList = headIdList.head_frame_id_list;
    if (!this.haveHeadFrameList.Contains(999))
      this.haveHeadFrameList.Add(999);
    // 0 is appended without a Contains check, unlike 999.
    this.haveHeadFrameList.Add(0);
    if (this.OnHeadListChange == null)
      return;
    this.OnHeadListChange();
  }

  public void SendChangeHeadFrame(int frame_id)
  {
    PackCharacter.C2M_CHARACTER_REPLACE_HEADPORTRAIT_FRAME porterHeadportraitFrame = new PackCharacter.C2M_CHARACTER_REPLACE_HEADPORTRAIT_FRAME();
    // Frame 0 is sent as 999, so the server never receives 0 for this request.
    if (frame_id == 0)
      frame_id = 999;
    porterHeadportraitFrame.head_frame_id = frame_id;
    PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHARACTER_REPLACE_HEADPORTRAIT_FRAME, porterHeadportraitFrame);
  }

  private void RecvChangeHeadFrame(object obj)
  {
    PackCharacter.M2C_CHARACTER_REPLACE_HEADPORTRAIT_FRAME replaceHeadportraitFrame = (PackCharacter.M2C_CHARACTER_REPLACE_HEADPORTRAIT_FRAME) obj;
    this.role.head_frame_id = replaceHeadportraitFrame.head_frame_id;
    // A newly used frame joins the owned list, so it shows as owned without a new RecvHeadHave.
    if (!this.haveHeadFrameList.Contains((int) replaceHeadportraitFrame.head_frame_id))
      this.haveHeadFrameList.Add((int) replaceHeadportraitFrame.head_frame_id);
    // Only the frame event fires here; RoleChangeEvent does not.
    if (this.OnHeadFrameChange == null)
      return;
    this.OnHeadFrameChange();
  }

  /// <summary>
  /// Resolves in order. A positive headid reads the table directly. Otherwise a non-zero prof picks
  /// the default head for that prof and gender. Otherwise the player's own prof and gender are
  /// used. For example, GetHeadPath(0) gives the player's default head.
  /// </summary>
  public string GetHeadPath(int headid, int prof = 0, int gender = 0)
  {
    string headPath;
    if (headid > 0)
      headPath = DB.HeadPortraitBaseMap[headid].head_path;
    else if (prof != 0)
      headPath = this.GetDefaultHeadPath(prof, gender);
    else
      headPath = this.GetDefaultHeadPath(this.role.prof, this.role.gender);
    return headPath;
  }

  public string GetHeadFramePath(int frameid)
  {
    string framePath;
    // 0 and 999 both map to the default frame path. Any other id is appended to a fixed prefix.
    if (frameid != 0 && frameid != 999)
      framePath = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509836) + (object) frameid;
    else
      framePath = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509790);
    return framePath;
  }

  public string GetDefaultHeadPath(int prof, int gender)
  {
    return this.GetDefaultHeadInfo(prof, gender).head_path;
  }

  public HeadPortraitBase GetDefaultHeadInfo(int prof, int gender)
  {
    // Takes the first entry with vip 0 that matches both gender and prof. List.Find returns null
    // when no entry matches.
    HeadPortraitBase headPortraitBase = DB.HeadPortraitBaseList.Find((Predicate<HeadPortraitBase>) (x => x.vip == 0 && x.gender == gender && x.prof == prof));
    return headPortraitBase;
  }

  public int GetTodayKillPlayerNum()
  {
    int num = 0;
    // A count whose last kill time falls before today is stale, so 0 is returned instead.
    if (!TimeUtils.isBeforeToday((long) this.role.kill_player_ltime))
      num = this.role.kill_player_num;
    return num;
  }

  /// <summary>
  /// Nothing is sent when the table cannot be built, for example when there is no main role.
  /// </summary>
  public void CheckRoleAttribCheating(Hashtable ext)
  {
    Hashtable ht = this.GetRoleAttackHashtabel(ext);
    if (ht == null)
      return;
    PluginApp.network.SendPacket(OpCodes_C2S.C2M_CHARACTER_ATTRIB_CHECKSUM, (object) ht);
  }

  /// <summary>
  /// Returns null when there is no main role or it is not the player's own role. Each attack value
  /// is the larger of the model's value and the main role's fight_attrib value. For example, a
  /// model min_attack of 120 with a fight_attrib value of 150 gives 150. A missing fight_attrib
  /// counts as 0. The pet talent value defaults to 0, and ext is nested only when it is not null.
  /// </summary>
  public Hashtable GetRoleAttackHashtabel(Hashtable ext)
  {
    ObjBehaviour objBehaviour = PluginMM.mainRole.GetMainRole();
    if (objBehaviour == null || objBehaviour.BeOtherRole)
      return (Hashtable) null;
    FightAttrib fightAttrib = objBehaviour.Data.fight_attrib;
    float harmPerc = 0.0f;
    if (objBehaviour.PetTianfu != null)
      harmPerc = objBehaviour.PetTianfu.harm_target_inc_buff_multi_physic;
    int maxAttack = 0;
    int minAttack = 0;
    if (fightAttrib != null)
    {
      maxAttack = fightAttrib.max_attack;
      minAttack = fightAttrib.min_attack;
    }
    Hashtable hashtable1 = new Hashtable();
    Hashtable hashtable2 = new Hashtable();
    hashtable2[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22520)] = (object) (this.role.min_attack >= minAttack ? this.role.min_attack : minAttack);
    hashtable2[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22496)] = (object) (this.role.max_attack >= maxAttack ? this.role.max_attack : maxAttack);
    hashtable1[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37632)] = (object) hashtable2;
    hashtable1[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509880)] = (object) harmPerc;
    if (ext != null)
      hashtable1[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509922)] = (object) ext;
    return hashtable1;
  }

  /// <summary>
  /// There is no null check on the main role, unlike the table builders. The tip shows the model
  /// value and the fight_attrib value side by side for max and then min attack.
  /// </summary>
  public void ShowMaxAttack()
  {
    ObjBehaviour objBehaviour = PluginMM.mainRole.GetMainRole();
    FightAttrib fightAttrib = objBehaviour.Data.fight_attrib;
    int num1 = 0;
    int min_attack = 0;
    if (fightAttrib != null)
    {
      num1 = fightAttrib.max_attack;
      min_attack = fightAttrib.min_attack;
    }
    NoticeControl notice = BaseMM.notice;
    string format = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509932);
    object[] objArray = new object[4]{ (object) this.role.max_attack, (object) num1, (object) this.role.min_attack, (object) min_attack };
    string tip = string.Format(format, objArray);
    notice.ShowTip(tip, false, false);
  }

  /// <summary>
  /// Builds the same nested layout as GetRoleAttackHashtabel with more role stats. Attack again
  /// takes the larger of the model and fight_attrib values.
  /// </summary>
  public Hashtable GetRoleAttribHashtabel()
  {
    ObjBehaviour objBehaviour = PluginMM.mainRole.GetMainRole();
    if (objBehaviour == null || objBehaviour.BeOtherRole)
      return (Hashtable) null;
    FightAttrib fightAttrib = objBehaviour.Data.fight_attrib;
    int num1 = 0;
    int num2 = 0;
    if (fightAttrib != null)
    {
      num2 = fightAttrib.max_attack;
      num1 = fightAttrib.min_attack;
    }
    Hashtable hashtable1 = new Hashtable();
    Hashtable hashtable2 = new Hashtable();
    hashtable2[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22752)] = (object) this.role.kill_force;
    hashtable2[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22520)] = (object) (this.role.min_attack >= num1 ? this.role.min_attack : num1);
    hashtable2[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22496)] = (object) (this.role.max_attack >= num2 ? this.role.max_attack : num2);
    hashtable2[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22632)] = (object) this.role.douzhi;
    hashtable2[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22544)] = (object) this.role.defence_phy;
    hashtable2[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22570)] = (object) this.role.defence_magic;
    hashtable2[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22676)] = (object) this.role.dodge;
    hashtable2[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22648)] = (object) this.role.critical_hit;
    hashtable2[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22690)] = (object) this.role.parry;
    hashtable2[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22776)] = (object) this.role.luck;
    hashtable2[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22704)] = (object) this.role.addi_harm;
    hashtable2[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454)] = (object) this.role.addi_harm_perc;
    hashtable2[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22726)] = (object) this.role.reduce_harm;
    hashtable2[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486)] = (object) this.role.reduce_harm_perc;
    RoleAppearData roleAppearData = (object) objBehaviour.Data.appear as RoleAppearData;
    // Max hp values come from the appearance data when it is a RoleAppearData. Otherwise they come
    // from the three max_hp fields in role.
    if (roleAppearData == null)
    {
      hashtable2[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13540)] = (object) this.role.max_hp;
      hashtable2[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23052)] = (object) this.role.max_hp2;
      hashtable2[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23070)] = (object) this.role.max_hp3;
    }
    else
    {
      hashtable2[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13540)] = (object) roleAppearData.max_hp;
      hashtable2[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23052)] = (object) roleAppearData.max_hp_pet_in;
      hashtable2[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23070)] = (object) roleAppearData.max_hp_pet_out;
    }
    hashtable1[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37632)] = (object) hashtable2;
    // The fighting pet's section is added only when FightCPid is positive and the pet is found.
    int key = PluginMM.pet.model.FightCPid;
    if (key > 0)
    {
      ChPet chPet1 = PluginMM.pet.model.GetPet(key, 0UL, true, false);
      if (chPet1 != null)
      {
        Hashtable hashtable3 = new Hashtable();
        hashtable3[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22520)] = (object) chPet1.min_attack;
        hashtable3[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22496)] = (object) chPet1.max_attack;
        hashtable3[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22704)] = (object) chPet1.addi_harm;
        hashtable3[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454)] = (object) chPet1.addi_harm_perc;
        hashtable1[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(295992)] = (object) hashtable3;
      }
    }
    ChPet chPet2 = (ChPet) null;
    // Slots 2 and 1 each add their own section only when GetHtPetDetail succeeds and returns a
    // pet.
    if (PluginMM.pet.model.GetHtPetDetail(2, out chPet2) && chPet2 != null)
    {
      Hashtable hashtable4 = new Hashtable();
      hashtable4[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22520)] = (object) chPet2.min_attack;
      hashtable4[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22496)] = (object) chPet2.max_attack;
      hashtable4[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22544)] = (object) chPet2.defence_phy;
      hashtable4[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22570)] = (object) chPet2.defence_magic;
      hashtable1[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(510050)] = (object) hashtable4;
    }
    ChPet chPet3 = (ChPet) null;
    if (PluginMM.pet.model.GetHtPetDetail(1, out chPet3) && chPet3 != null)
    {
      Hashtable hashtable5 = new Hashtable();
      hashtable5[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22520)] = (object) chPet3.min_attack;
      hashtable5[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22496)] = (object) chPet3.max_attack;
      hashtable5[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22544)] = (object) chPet3.defence_phy;
      hashtable5[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22570)] = (object) chPet3.defence_magic;
      hashtable1[(object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(510068)] = (object) hashtable5;
    }
    return hashtable1;
  }

  public string GetAttribCheckStr()
  {
    Hashtable attribHashtabel;
    // Any exception while building the table is logged and turned into a null result, so callers
    // get either JSON or null.
    try
    {
      attribHashtabel = this.GetRoleAttribHashtabel();
    }
    catch (Exception ex)
    {
      Log.LogError(ex.Message);
      attribHashtabel = (Hashtable) null;
    }
    if (attribHashtabel == null)
      return (string) null;
    string jsonEncode = MiniJSON.JsonEncode((object) attribHashtabel);
    return jsonEncode;
  }

  /// <summary>
  /// Returns false when no lover is set, or when gcid does not share an aid with the player's gcid.
  /// Otherwise it compares the cid taken from gcid with lover_cid, both cast to int.
  /// </summary>
  public bool IsMyLover(ulong gcid)
  {
    if (this.role.lover_cid == 0UL)
      return false;
    if (!ObjUtils.IsSameAid(this.role.gcid, gcid))
      return false;
    int cidByGcid = (int) ObjUtils.GetCidByGcid(gcid);
    return (int) this.role.lover_cid == cidByGcid;
  }
}
