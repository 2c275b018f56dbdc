/*
 * Runs a UI panel that lists the goddesses from the model's makeupGoddessList that pass CanTaoHao,
 * shows the selected one in a 3D appearance room, and spends her love_equip item to raise her
 * makeup level. OnInit caches child widgets, builds the room and subscribes to the model's
 * OnMakeUpResp, and OnTerm undoes both. OnShow clears the current selection so updateview picks a
 * default, while DataUpdate and the exp animation's leave callback rebuild the list and keep the
 * current selection. selectGod fills the right panel from DB tables and is shared by the list
 * rebuild and by toggle changes in OnChange, and m_curgodinfo and lasteffect carry state between
 * these paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using easing;
using entity;
using mygui2;
using resource;
using UnityEngine;
using UnityEngine.UI;

public class GoddessTaohaoLogic : UILogic
{
  /// <summary>
  /// Passes true so selectGod plays no voice line, and because m_curgodinfo is kept, the goddess
  /// already selected stays selected after the rebuild.
  /// </summary>
  public void DataUpdate()
  {
    this.updateview(true);
  }

  /// <summary>
  /// Ignored while the panel is hidden. A running animation is stopped before a new one starts
  /// under the same task name, so two animations never write the slider at once.
  /// </summary>
  private void OnMakeupResp(int oldexp, int newexp, int oldFullexp, int newFullExp)
  {
    if (base.Visible)
    {
      this.m_godroom.SendNotice(ObjNotice.OnGreeting, null);
      bool flag = !base.IsTaskRuning("taohaoEffect");
      if (!flag)
      {
        base.StopTask("taohaoEffect");
      }
      base.StartTask("taohaoEffect", this.taohaoEffect(oldexp, newexp, oldFullexp, newFullExp));
    }
  }

  /// <summary>
  /// Fills the bar as a ratio of the old level's cost: oldexp 30, oldFullexp 100 and newexp 50 move
  /// the slider from 0.3 to 0.5 and the text from 30/100 to 50/100.
  /// </summary>
  private IEnumerator taohaoEffect(int oldexp, int newexp, int oldFullexp, int newFullExp)
  {
    float rate = (float)oldexp / (float)oldFullexp;
    float endexp = (float)newexp / (float)newFullExp;
    // The leave callback writes the final new-level text and slider, then rebuilds the list
    // through updateview(true) so icons and red dots match the new data.
    Task.SetLeave(delegate
    {
      mygui_ext.SetText(this.m_expvalue, newexp + "/" + newFullExp);
      this.m_expslider.Value = endexp;
      this.updateview(true);
    });
    this.PlayEffect("UI/Effect/TaoHaoEffect", this.m_expGo, new Vector2(0f, 0f), 1f, -5);
    // Pauses after starting the effect and before the fill begins.
    yield return 1000;
    float now = TweenUtils.GetTimeNow(true);
    int nowInfoNum = newexp;
    // A new exp of 0 is taken as a level-up, so the bar first fills to the full old cost, e.g.
    // 30/100 up to 100/100.
    if (newexp == 0)
    {
      nowInfoNum = oldFullexp;
    }
    float nowrate = (float)nowInfoNum / (float)oldFullexp;
    while (true)
    {
      // Progress counts from the time taken above. The loop writes one last frame at rate 1 before
      // it breaks, so the end value is always shown.
      float rate2 = TweenUtils.GetRate(now, true, 1f, null);
      float wFill = Mathf.Lerp(rate, nowrate, rate2);
      this.m_expslider.Value = wFill;
      float exp = Mathf.Lerp((float)oldexp, (float)nowInfoNum, rate2);
      // Convert.ToInt32 rounds to the nearest integer and takes halves to the even number, so 40.5
      // shows as 40.
      int aaa = Convert.ToInt32(exp);
      mygui_ext.SetText(this.m_expvalue, aaa + "/" + oldFullexp);
      if (rate2 >= 1f)
      {
        break;
      }
      yield return null;
    }
    yield return null;
    // After a level-up the filled bar snaps to the new level's values, e.g. 0/newFullExp.
    if (newexp == 0)
    {
      this.m_expslider.Value = endexp;
      mygui_ext.SetText(this.m_expvalue, newexp + "/" + newFullExp);
    }
    yield break;
  }

  private void updateHeadItem(GameObject item, ChTaoHaoInfo godinfo)
  {
    // updateview later finds the item by this "god_" + id name, and the red-dot flag key is built
    // from it as well.
    item.name = "god_" + godinfo.id;
    mygui_ext.SetRawImage(mygui_ext.FindChild(item, "bodypic", false, true), "UI/Loadimg/NvShen/" + godinfo.id);
    // Attaches the info object that OnChange reads back when this toggle is selected.
    mygui_ext.SetData(item, godinfo);
    UnityEngine.ugui_ext.SetGrayAll(item, !godinfo.haveGet, true, false);
    GoddessBase godbase = DB.GoddessBaseMap[godinfo.id];
    PetUIExt.SetPetBorderByQuality(mygui_ext.FindChild(item, "head/border", false, true).GetComponent<Image>(), godbase.quality);
    bool flag3 = !godinfo.redflag;
    if (flag3)
    {
      UILogic.RemoveFlag("updategold" + item.name);
    }
    else
    {
      UILogic.AddFlag("updategold" + item.name, FlagType.RedDot, null, false, -17f, -17f);
    }
  }

  /// <summary>
  /// Rebuilds the goddess list and picks the selection. With no current goddess it takes the first
  /// red-flagged item, or else list index 0. Otherwise it reselects m_curgodinfo by item name.
  /// </summary>
  private void updateview(bool updateFlag = true)
  {
    bool visible = base.Visible;
    if (visible)
    {
      this.m_headlist.RemoveAllItems(false);
      List<ChTaoHaoInfo> makeupGoddessList = PluginMM.goddess.model.makeupGoddessList;
      // An empty source list hides the whole right container and leaves the selection untouched.
      bool flag2 = makeupGoddessList.Count == 0;
      if (flag2)
      {
        Log.LogError("没有可打造的女神", new object[0]);
        this.m_content.SetActive(false);
        return;
      }
      this.m_content.SetActive(true);
      ChTaoHaoInfo firstgodinfo = null;
      int firstindex = 0;
      // Counts only the items added to the list, so firstindex is a list position, not an index
      // into makeupGoddessList, which may contain filtered-out entries.
      int itemindex = 0;
      ChTaoHaoInfo firstadded = null;
      for (int index = 0; index < makeupGoddessList.Count; index++)
      {
        bool canGiveFlower = PluginMM.goddess.model.CanTaoHao(makeupGoddessList[index].baseinfo);
        if (canGiveFlower)
        {
          GameObject itemobj = this.m_headlist.AddItem();
          this.updateHeadItem(itemobj, makeupGoddessList[index]);
          if (firstadded == null)
          {
            firstadded = makeupGoddessList[index];
          }
          bool flag7 = makeupGoddessList[index].redflag && firstgodinfo == null;
          if (flag7)
          {
            firstgodinfo = makeupGoddessList[index];
            firstindex = itemindex;
          }
          itemindex++;
        }
      }
      ChTaoHaoInfo nowgod = null;
      GameObject selecteditem = null;
      bool flag4 = this.m_curgodinfo == null;
      if (flag4)
      {
        Log.LogInfo("select default goddess", new object[0]);
        bool flag5 = firstgodinfo == null;
        if (flag5)
        {
          this.m_headlist.gameObject.GetComponent<ToggleGroup>().SelectItemByIndex(0);
          selecteditem = this.m_headlist.GetItem(0);
          // If no goddess passed CanTaoHao, this falls back to the first source entry.
          nowgod = firstadded ?? makeupGoddessList[0];
          this.selectGod(nowgod, updateFlag);
        }
        else
        {
          this.selectGod(firstgodinfo, updateFlag);
          this.m_headlist.gameObject.GetComponent<ToggleGroup>().SelectItemByIndex(firstindex);
          selecteditem = this.m_headlist.GetItem(firstindex);
          nowgod = firstgodinfo;
        }
      }
      else
      {
        Log.LogInfo("select current goddess", new object[0]);
        GoddessBase god = DB.GoddessBaseMap[this.m_curgodinfo.id];
        this.selectGod(this.m_curgodinfo, updateFlag);
        selecteditem = mygui_ext.FindChild(this.m_headlist.gameObject, "god_" + god.id, false, true);
        this.m_headlist.gameObject.GetComponent<ToggleGroup>().SelectItemById(selecteditem.name);
        nowgod = this.m_curgodinfo;
      }
      // Stops the old highlight so only one "currentfx" marker shows.
      bool flag8 = this.lasteffect != null;
      if (flag8)
      {
        this.lasteffect.StopNow();
      }
      this.lasteffect = base.PlayEffect("UI/Effect/currentfx", selecteditem, Vector2.zero, 0f, -5);
      this.m_headlist.MoveToItem(nowgod, true, false);
    }
  }

  /// <summary>
  /// Shows one goddess in the room and right panel and records her as m_curgodinfo. A false
  /// updateFlag means the player chose her, so her voice line plays.
  /// </summary>
  private void selectGod(ChTaoHaoInfo godinfo, bool updateFlag)
  {
    Log.LogInfo("selectGod id:{0}", new object[]
    {
      godinfo.id
    });
    this.m_curgodinfo = godinfo;
    GoddessBase godbase = godinfo.baseinfo;
    if (!updateFlag)
    {
      SoundManager.PlaySpeak(godbase.sound_id);
    }
    NvshenAppearData appeardata = new NvshenAppearData();
    appeardata.SetBaseId(godbase.id);
    this.m_godroom.SetAppearData(appeardata);
    this.m_godroom.PrepareAnim("idle");
    this.m_godroom.RotateY = 0f;
    mygui_ext.SetText(mygui_ext.FindChild(this.m_content, "name", false, true), GoddessUtils.GetGoddessName(godbase));
    // Below level 80 the next level's cost and bonus are shown. From 80 on the panel shows a full
    // 100/100 bar and the btnmaxlv button.
    bool flag6 = godinfo.level < 80;
    if (flag6)
    {
      // Removes the Widget_exp instance that the max-level branch creates, so it does not stay
      // after switching to a goddess below 80.
      mygui_ext.DelChild(this.m_expGo, PrefabBundle.GetResName("Prefab/Widget_exp"));
      mygui_ext.FindChild(this.m_content, "btnmaxlv", false, true).SetActive(false);
      GoddessMakeup data = DB.GoddessMakeupDict[this.m_curgodinfo.id][godinfo.level];
      // The cost row is looked up by the current level: num 3 with equip_num 10 gives a slider of
      // 0.3 and a text of 3/10.
      float endexp = (float)godinfo.num / (float)data.equip_num;
      this.m_expslider.Value = endexp;
      this.m_expvalue.SetTextByArgs(new object[]
      {
        godinfo.num,
        data.equip_num
      });
      this.m_exptip.SetTextByArgs(new object[]
      {
        godinfo.level
      });
      mygui_ext.FindChild(this.m_content, "zengjiatext", false, true).SetActive(true);
      bool flag5 = godinfo.level == 0;
      if (flag5)
      {
        mygui_ext.SetText(mygui_ext.FindChild(this.m_content, "hasaddprec", false, true), GoddessUtils.GetTaoHaoAddString(godinfo.id, 0));
      }
      else
      {
        mygui_ext.SetText(mygui_ext.FindChild(this.m_content, "hasaddprec", false, true), GoddessUtils.GetTaoHaoAddString(godinfo.id, godinfo.level));
      }
      int levelafter = godinfo.level + 1;
      mygui_ext.SetText(mygui_ext.FindChild(this.m_content, "zengjiatext", false, true), GoddessUtils.GetTaoHaoAddString(godinfo.id, levelafter));
      mygui_ext.FindChild(this.m_content, "effect1", false, true).SetActive(true);
      mygui_ext.FindChild(this.m_content, "effect2", false, true).SetActive(true);
      EquipBase item = DB.EquipBaseMap[godbase.love_equip];
      Log.LogInfo("love_equip:{0}", new object[]
      {
        godbase.love_equip
      });
      int havenum = PluginMM.packageControl.model.GetEquipNumberByID(godbase.love_equip, false);
      mygui_ext.SetRawImage(mygui_ext.FindChild(this.m_content, "itembg/itempic", false, true), item.pic_id.ToString());
      mygui_ext.SetTextByArgs(mygui_ext.FindChild(this.m_content, "havenum", false, true), new object[]
      {
        havenum
      });
      // With none of the item owned, itempic is shown, which opens the item's get-source screen in
      // OnClick. Otherwise qifubtn is shown, which sends the makeup request.
      bool flag7 = havenum <= 0;
      if (flag7)
      {
        mygui_ext.FindChild(this.m_content, "qifubtn", false, true).SetActive(false);
        mygui_ext.FindChild(this.m_content, "itempic", false, true).SetActive(true);
      }
      else
      {
        mygui_ext.FindChild(this.m_content, "qifubtn", false, true).SetActive(true);
        mygui_ext.FindChild(this.m_content, "itempic", false, true).SetActive(false);
      }
    }
    else
    {
      mygui_ext.FindChild(this.m_content, "zengjiatext", false, true).SetActive(false);
      mygui_ext.FindChild(this.m_content, "effect2", false, true).SetActive(false);
      mygui_ext.SetText(mygui_ext.FindChild(this.m_content, "hasaddprec", false, true), GoddessUtils.GetTaoHaoAddString(godinfo.id, 80));
      mygui_ext.FindChild(this.m_content, "effect1", false, true).SetActive(false);
      mygui_ext.FindChild(this.m_content, "qifubtn", false, true).SetActive(false);
      mygui_ext.FindChild(this.m_content, "itempic", false, true).SetActive(false);
      mygui_ext.FindChild(this.m_content, "btnmaxlv", false, true).SetActive(true);
      this.m_expslider.Value = 1f;
      this.m_expvalue.SetTextByArgs(new object[]
      {
        100,
        100
      });
      this.m_exptip.SetTextByArgs(new object[]
      {
        godinfo.level
      });
      base.StartTask("taohaoUIUpdateTask", SlaveUtils.initGameObject(this.m_expGo, "Prefab/Widget_exp", false));
    }
    Log.LogInfo("----изображение:", new object[]
    {
      godinfo.haveGet
    });
    // Goddesses not yet obtained hide the right content and show how to obtain them. The mask is
    // only deactivated here and never shown again.
    bool haveGet = godinfo.haveGet;
    if (haveGet)
    {
      this.m_rightcontentGo.SetActive(true);
      mygui_ext.FindChild(this.m_content, "mask", false, true).SetActive(false);
      mygui_ext.SetText(mygui_ext.FindChild(this.m_content, "getwaytext", false, true), "");
    }
    else
    {
      this.m_rightcontentGo.SetActive(false);
      mygui_ext.SetText(mygui_ext.FindChild(this.m_content, "getwaytext", false, true), godbase.get_way_desc);
    }
  }

  /// <summary>
  /// Every widget lookup is relative to Container_right, and the room is given its own render image
  /// and touch area.
  /// </summary>
  protected override void OnInit()
  {
    this.m_content = base.FindChild("Container_right", false, true);
    this.m_rightcontentGo = mygui_ext.FindChild(this.m_content, "content", false, true);
    this.m_headlist = mygui_ext.FindChild(this.m_content, "godlist", false, true).GetComponent<UnityEngine.UI.List>();
    this.m_expGo = mygui_ext.FindChild(this.m_content, "exp", false, true);
    this.m_godroom = CustomRoom.CreateRoom<GuiAppearRoom>("CodeBuilt/GuiAppearRoom");
    this.m_godroom.SetImage(mygui_ext.FindChild<RawImage>(this.m_content, "imgroom", false, true));
    this.m_godroom.SetTouchArea(mygui_ext.FindChild(this.m_content, "tipsbg", false, true));
    this.m_godroom.ViewType = AppearViewType.All;
    this.m_godroom.RotateY = 0f;
    this.m_godroom.SetCameraAdjust(0.28f, 0.17f, 2.78f);
    this.m_expslider = mygui_ext.FindChild(this.m_content, "expslider", false, true).GetComponent<ClipSlider>();
    this.m_exptip = mygui_ext.FindChild(this.m_content, "expbg/leveltip", false, true).GetComponent<Text>();
    this.m_expvalue = mygui_ext.FindChild(this.m_content, "exp/value", false, true).GetComponent<Text>();
    // Unsubscribed in OnTerm together with the room's destruction.
    PluginMM.goddess.model.OnMakeUpResp += this.OnMakeupResp;
  }

  protected override void OnShow()
  {
    // Clearing the selection makes updateview apply its default choice, and false lets that
    // goddess's voice line play.
    this.m_curgodinfo = null;
    this.updateview(false);
  }

  protected override void OnTerm()
  {
    PluginMM.goddess.model.OnMakeUpResp -= this.OnMakeupResp;
    bool flag = this.m_godroom != null;
    if (flag)
    {
      this.m_godroom.Destroy();
      this.m_godroom = null;
    }
  }

  /// <summary>
  /// qifubtn sends the makeup request for the selected goddess, and the answer comes back through
  /// OnMakeupResp. itempic opens where to get her love_equip.
  /// </summary>
  protected override void OnClick(string id)
  {
    bool flag = id == "qifubtn";
    if (flag)
    {
      bool flag2 = this.m_curgodinfo == null;
      if (flag2)
      {
        Log.LogError("信息为null", new object[0]);
      }
      else
      {
        PluginMM.goddess.model.SendMakeup(this.m_curgodinfo.id);
      }
    }
    else
    {
      bool flag3 = id == "itempic";
      if (flag3)
      {
        bool flag4 = this.m_curgodinfo == null;
        if (flag4)
        {
          Log.LogError("信息为null", new object[0]);
        }
        else
        {
          GoddessBase godbase2 = DB.GoddessBaseMap[this.m_curgodinfo.id];
          PluginMM.packageControl.ShowItemGet(godbase2.love_equip);
        }
      }
    }
  }

  /// <summary>
  /// Runs on a toggle change in godlist. It reads the goddess info attached by updateHeadItem,
  /// selects her with her voice line, and moves the highlight to the new item.
  /// </summary>
  protected override void OnChange(string id)
  {
    bool flag = id != "godlist";
    if (!flag)
    {
      ToggleGroup group = this._cur_sender.GetComponent<ToggleGroup>();
      GameObject it = group.GetFirstSelected().gameObject;
      ChTaoHaoInfo godinfo = mygui_ext.GetData(it) as ChTaoHaoInfo;
      this.selectGod(godinfo, false);
      bool flag2 = this.lasteffect != null;
      if (flag2)
      {
        this.lasteffect.StopNow();
      }
      this.lasteffect = base.PlayEffect("UI/Effect/currentfx", it, Vector2.zero, 0f, -5);
    }
  }

  private UnityEngine.UI.List m_headlist;

  private GuiAppearRoom m_godroom;

  private ClipSlider m_expslider;

  private Text m_expvalue;

  private Text m_exptip;

  private GameObject m_content;

  private GameObject m_expGo;

  private GameObject m_rightcontentGo;

  /// <summary>
  /// Null makes the next updateview pick a default goddess. Otherwise that goddess is reselected by
  /// item name.
  /// </summary>
  private ChTaoHaoInfo m_curgodinfo;

  /// <summary>
  /// The highlight effect on the selected list item, kept so it can be stopped before a new one is
  /// played.
  /// </summary>
  private SimpleEffect lasteffect;
}
