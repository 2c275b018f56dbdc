/*
 * Steps through a list of pet results one at a time, showing each pet's card model, quality,
 * aptitude, sort name and nick. OnInit builds two render rooms, one for the pet card model with a
 * touch area and one for a background scene, and OnHide destroys both. OnShow resets to the first
 * entry of petlist and calls updateUI, which fills the info widgets, picks the multi-pet or
 * single-pet layout and starts the playstartEffect coroutine. Callers must set petlist, Egg_type
 * and GetCount before the panel is shown. OnClick moves to the next pet, hands the whole list to
 * the ten-pet view, or sends a new SendZadan request.
 */
using entity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GetSinglePetPanel : mygui2.MyPanel2
{
    /// <summary>
    /// Read by updateUI, playstartEffect and showUIByEggType; values 3 and 4 turn on the
    /// remaining-count text and the extra element in the single-pet layout.
    /// </summary>
    public int Egg_type;
    private GuiAppearRoom m_petcardRoom;
    /// <summary>
    /// Must hold at least one entry before OnShow, because updateUI indexes petlist[m_cur_petindex]
    /// with no bounds check.
    /// </summary>
    public List<PackPetRefresh.PetData> petlist;
    /// <summary>
    /// Used as 9 - GetCount for the remaining-count text, and passed on unchanged to the ten-pet
    /// view.
    /// </summary>
    public int GetCount;
    private GuiSceneRoom m_uiRoom;
    private GameObject m_touchGo;
    private GameObject m_cardGo;
    private GameObject m_cardboxGo;
    private GameObject m_modelGO;
    private PackPetRefresh.PetData m_cur_pet;
    /// <summary>
    /// Index into petlist of the pet on screen; only OnShow resets it and only the next-button
    /// click advances it.
    /// </summary>
    private int m_cur_petindex;
    /// <summary>
    /// Kept so the previous quality effect can be stopped before a new pet's effect starts.
    /// </summary>
    private SimpleEffect m_lefteffect;

    protected override void OnInit()
    {
        m_cardboxGo = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267452), false, true);
        m_modelGO = mygui_ext.FindChild(m_cardboxGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(409752), false, true);
        m_touchGo = mygui_ext.FindChild(m_cardboxGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(409778), false, true);

        // The card room renders the pet model into the RawImage found under the same name as
        // m_modelGO, and takes input from m_touchGo.
        m_petcardRoom = CustomRoom.CreateRoom<GuiAppearRoom>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488672));
        m_petcardRoom.SetImage(FindChild<RawImage>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(409752), false, true));
        m_petcardRoom.SetTouchArea(m_touchGo);
        m_petcardRoom.ViewType = AppearViewType.All;
        m_petcardRoom.RotateY = 0f;

        m_cardGo = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488696), false, true);
        m_cardGo.GetComponent<PetCardSwitcher>();

        m_uiRoom = CustomRoom.CreateRoom<GuiSceneRoom>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(424196));
        m_uiRoom.SetImage(gameObject.GetComponent<RawImage>());
        // The same resource name is added in OnCollectDepends, so the scene loaded here is part of
        // the panel's dependency pack.
        string sceneName = resource.PrefabBundle.GetResName(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(409850));
        m_uiRoom.LoadScene(sceneName);
    }

    protected override void OnShow()
    {
        // Clearing m_cur_pet and the index makes every show start again from the first pet in
        // petlist.
        m_cur_petindex = 0;
        m_cur_pet = null;
        updateUI();
    }

    public override void OnCollectDepends(ResPack pack)
    {
        string sceneName = resource.PrefabBundle.GetResName(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(409850));
        pack.AddItems(new string[] { sceneName });
    }

    protected override void OnHide()
    {
        // Both rooms are destroyed and set to null here and created only in OnInit.
        if (m_uiRoom)
        {
            m_uiRoom.Destroy();
        }
        m_uiRoom = null;

        if (!m_petcardRoom)
        {
            return;
        }
        m_petcardRoom.Destroy();
        m_petcardRoom = null;
    }

    /// <summary>
    /// Clears the card texture and points the card room at petBase.res_id with the rotation reset
    /// to 0. updateUI assigns m_cur_pet before calling this, so from there the null branch is not
    /// taken.
    /// </summary>
    public void updatePetModel(PetBase petBase)
    {
        PetCardSwitcher switcher = m_cardGo.GetComponent<PetCardSwitcher>();
        if (m_cur_pet == null)
        {
            switcher.SetDynTexture((IDynTexture)null);
            m_modelGO.SetActive(false);
        }
        m_cardGo.GetComponent<PetCardSwitcher>().SetDynTexture((IDynTexture)null);
        m_petcardRoom.SetAppearData(petBase.res_id);
        m_petcardRoom.RotateY = 0f;
    }

    private void updateUI()
    {
        GameObject petInfoGo = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488716), false, true);
        // Throws if petlist is empty or the index is past its end; OnShow and OnClick keep the
        // index within range.
        m_cur_pet = petlist[m_cur_petindex];
        PetBase petBase = DB.PetBaseMap[m_cur_pet.id];

        mygui_ext.SetSprite(mygui_ext.FindChild(petInfoGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488742), false, true), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(487808) + m_cur_pet.quality);
        mygui_ext.SetText(mygui_ext.FindChild(petInfoGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488768), false, true), m_cur_pet.aptitude.ToString());
        mygui_ext.SetText(mygui_ext.FindChild(petInfoGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488796), false, true), PetUtils.GetPetSortName(m_cur_pet.sort_id));
        mygui_ext.SetText(mygui_ext.FindChild(petInfoGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488828), false, true), petBase.nick);

        // Stops the previous pet's effect before this pet's effect is started. A pet with quality
        // 0 or less gets no new effect, and the field keeps the stopped one.
        if (!ReferenceEquals(m_lefteffect, null))
        {
            m_lefteffect.StopNow();
        }
        if (m_cur_pet.quality > 0)
        {
            // The int sum is computed first and then joined to the string suffix, so quality 2
            // gives 3407315 + 2 - 1 = 3407316 followed by the suffix.
            m_lefteffect = PlayEffect((3407315 + m_cur_pet.quality - 1) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250946), petInfoGo, Vector2.zero, -1f, -5);
        }

        // This element, shown only for more than one pet, leads straight to the ten-pet view
        // through OnClick.
        FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(234542), false, true).SetActive(petlist.Count > 1);
        updatePetModel(petBase);

        // With several pets, the touch area is turned off and the element whose id OnClick treats
        // as next is shown. The tip text depends on whether this is the last pet: with 3 pets,
        // indices 0 and 1 get one string and index 2 gets the other.
        if (petlist.Count != 1)
        {
            FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488860), false, true).SetActive(false);
            FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488910), false, true).SetActive(true);
            m_touchGo.SetActive(false);
            GameObject nextTipGo = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488886), false, true);
            nextTipGo.SetActive(true);
            if (m_cur_petindex + 1 != petlist.Count)
            {
                mygui_ext.SetText(nextTipGo, Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488990)));
            }
            else
            {
                mygui_ext.SetText(nextTipGo, Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488942)));
            }
        }
        else
        {
            if (Egg_type == 3 || Egg_type == 4)
            {
                // For example, GetCount 4 gives 5, which is passed as a format argument. GetCount
                // 9 or more gives 0 or less and selects the string with no count.
                int leftCount = 9 - GetCount;
                if (Egg_type == 3)
                {
                    if (leftCount <= 0)
                    {
                        mygui_ext.SetText(FindChild<Text>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(487890), false, true), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488054)));
                    }
                    else
                    {
                        mygui_ext.SetText(FindChild<Text>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(487890), false, true), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(486560), new object[] { 9 - GetCount }));
                    }
                }
                else
                {
                    if (leftCount <= 0)
                    {
                        mygui_ext.SetText(FindChild<Text>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(487890), false, true), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(487992)));
                    }
                    else
                    {
                        mygui_ext.SetText(FindChild<Text>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(487890), false, true), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(487940), new object[] { 9 - GetCount }));
                    }
                }
            }

            FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488860), false, true).SetActive(false);
            // The id from GetChuiziId decides which owned count and price showUIByEggType reads.
            int hammerId = PluginMM.getPet.GetChuiziId(Egg_type);
            showUIByEggType(hammerId, Egg_type);
            // The single-pet layout has no next step, so the tip text is emptied.
            mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488886), false, true), "");
            m_touchGo.SetActive(true);
        }

        // updateUI runs on every pet change, so the reveal coroutine starts again for each pet.
        StartTask(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(489036), playstartEffect());
    }

    private IEnumerator playstartEffect()
    {
        // The leave handler sets the same end state that the timed steps below reach: model shown
        // and, for a single pet, the cost panel and the egg-type 3 or 4 element.
        Task.SetLeave(() =>
        {
            m_modelGO.SetActive(true);
            if (petlist.Count != 1)
            {
                return;
            }
            FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(308396), false, true).SetActive(true);
            if (Egg_type == 3 || Egg_type == 4)
            {
                FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488546), false, true).SetActive(true);
            }
        });

        // The elements the sequence reveals are hidden first, so each reveal starts from a blank
        // state.
        FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488546), false, true).SetActive(false);
        FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(308396), false, true).SetActive(false);
        m_modelGO.SetActive(false);
        PlayAnim(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488716), null);
        Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488716), new object[0]);
        // Each yielded number separates one reveal step from the next in the task that runs this
        // coroutine.
        yield return 600;

        m_modelGO.SetActive(true);
        PlayAnim(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(409752), null);
        yield return 500;

        Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(409752), new object[0]);
        if (petlist.Count == 1)
        {
            FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(308396), false, true).SetActive(true);
            PlayAnim(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(308396), null);
            Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(308396), new object[0]);
            yield return 300;

            if (Egg_type == 3 || Egg_type == 4)
            {
                FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488546), false, true).SetActive(true);
                PlayAnim(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488546), null);
                Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488546), new object[0]);
                yield return 300;
            }

            // For this pet, the model is faded to alpha 0 and hidden. The element with the 488860
            // id is then shown from alpha 0 and faded in, and a tip formatted with shouhun_num
            // follows.
            if (m_cur_pet.is_xianji == true)
            {
                FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488860), false, true).SetActive(false);
                GameObject xianjiGo = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488860), false, true);
                CanvasGroup xianjiGroup = GameObjectUtils.GetOrCreateComponent<CanvasGroup>(xianjiGo);
                CanvasGroup modelGroup = GameObjectUtils.GetOrCreateComponent<CanvasGroup>(m_modelGO);
                yield return Task.Call(UTween.ChangeAlpha(modelGroup, 0f, 1f, true));

                m_modelGO.SetActive(false);
                xianjiGo.SetActive(true);
                xianjiGroup.alpha = 0f;
                yield return Task.Call(UTween.ChangeAlpha(xianjiGroup, 1f, 1f, true));

                string tip = string.Format(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488594)), m_cur_pet.shouhun_num);
                BaseMM.notice.ShowTip(tip, false, false);
            }
        }

        // Never ends on its own. It sends the skill-start notice to the card room, waits 5000, and
        // repeats until the task is left.
        while (true)
        {
            m_petcardRoom.SendNotice(ObjNotice.OnPlaySkillStart, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(42458));
            yield return 5000;
        }
    }

    private void showUIByEggType(int equip_id, int eggtype)
    {
        int ownedCount = PluginMM.packageControl.model.GetEquipNumberByID(equip_id, false);
        int price = PluginMM.equipControl.model.GetEquipPrice(equip_id);
        GameObject costGo = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(308396), false, true);

        // Gold is shown only when none of the item is owned, the egg type is 3 or 4, the shop
        // check returns false and is_shenhe is not 1. Otherwise the egg-type sprite is shown with
        // the owned count.
        bool useGold = ownedCount <= 0
            && (eggtype == 3 || eggtype == 4)
            && !PluginMM.shop.model.is_active_shopOpen()
            && BuilderConfig.is_shenhe != 1;

        if (useGold)
        {
            mygui_ext.SetSprite(mygui_ext.FindChild(costGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488152), false, true), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(391922));
            // In the gold case the first label shows the role's gold and the second shows the item
            // price.
            mygui_ext.SetText(mygui_ext.FindChild(costGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488204), false, true), PluginMM.role.model.role.gold.ToString());
            mygui_ext.SetSprite(mygui_ext.FindChild(costGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(489062), false, true), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(391922));
            mygui_ext.SetText(mygui_ext.FindChild(costGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(489116), false, true), price.ToString());
        }
        else
        {
            mygui_ext.SetSprite(mygui_ext.FindChild(costGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488152), false, true), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(487104) + eggtype);
            mygui_ext.SetText(mygui_ext.FindChild(costGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488204), false, true), ownedCount.ToString());
            mygui_ext.SetSprite(mygui_ext.FindChild(costGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(489062), false, true), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(487104) + eggtype);
            mygui_ext.SetText(mygui_ext.FindChild(costGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(489116), false, true), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230366));
        }
    }

    protected override void OnClick(string id)
    {
        Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(489164), new object[] { id });
        // A null id is logged above and then ignored.
        if (id == null)
        {
            return;
        }

        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488910))
        {
            Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(489224), new object[0]);
            // Next does nothing with one pet or fewer. On the last pet it opens the ten-pet view
            // with the same list and count and hides this panel; otherwise it advances the index
            // and redraws.
            if (petlist.Count <= 1)
            {
                return;
            }
            if (m_cur_petindex + 1 >= petlist.Count)
            {
                PluginMM.getPet.ShowGetTenPetView(Egg_type, petlist, GetCount);
                Hide();
                return;
            }
            m_cur_petindex++;
            updateUI();
        }
        else if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(489196))
        {
            // Requests one more draw of the same egg type and sets ZadanNum to onetype before
            // hiding.
            PluginMM.getPet.SendZadan(Egg_type, 1);
            PluginMM.getPet.model.ZadanNum = GetPetModel.zadanNumType.onetype;
            Hide();
        }
        else if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(263432))
        {
            Hide();
            // The panel is hidden first. The rating event fires only when the pet's aptitude is 9
            // or more.
            if (m_cur_pet.aptitude < 9)
            {
                return;
            }
            Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(488570), new object[0]);
            PluginMM.rating.FireRateEvent(6);
        }
        else if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(234542))
        {
            PluginMM.getPet.ShowGetTenPetView(Egg_type, petlist, GetCount);
            Hide();
        }
    }
}
