/*
 * Lets the player place one pet (set with SetCurrentPet) as the fight pet or into one of two heti
 * slots; a second, small panel only forwards show and restart to a logic object. OnShow fills the
 * fight card and both heti cards from the pet model and sets each button's text and visibility. It
 * also tags each slot's "cur" object with 2 or 3. OnClick reads that tag back to know which slot
 * was pressed, checks the function gate and troop membership, and then calls DoSetFight or
 * DoSetHeti. Both of those send a request only when the chosen pet differs from the one already
 * placed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using T = Lang;
using UnityEngine.UI;
using entity;
using mygui2;

public class PetChchengPanel:MyPanel2 {

    /// <summary>
    /// Both OnShow and OnRestart call into this object, so it is assigned before the panel is shown
    /// or restarted.
    /// </summary>
    public PetChchengLogic _pet_chcheng_logic;

    public string sel_cpids;

    protected override void OnShow ()
    {
        this._pet_chcheng_logic.OnRestart();
    }

    protected override void OnHide ()
    {
    }

    public void OnRestart ()
    {
        this._pet_chcheng_logic.OnRestart();
        return;
    }
}

public class PetFightHetiPanel:MyPanel2 {

    /// <summary>
    /// The pet being offered for placement. OnShow compares it by id, but DoSetFight and DoSetHeti
    /// compare it by reference. OnClick reads its id, so SetCurrentPet runs before any button
    /// click.
    /// </summary>
    private entity.ChPet _current_show_pet;

    public void SetCurrentPet(entity.ChPet cpet)
    {
        this._current_show_pet = cpet;
        return;
    }

    protected override void OnShow()
    {
        entity.ChPet fightPet = PluginMM.pet.model.GetFightPet(true);
        // True only when a fight pet exists, a pet is set, and their ids match. In that case the
        // fight button is hidden and a tip is shown instead.
        bool flag = fightPet != null && this._current_show_pet != null && fightPet.id == this._current_show_pet.id;
        GameObject gameObject = base.FindChild("FightBg", false, true);
        GameObject gameObject2 = mygui_ext.FindChild(gameObject, "fightbtn", false, true);
        GameObject gameObject3 = mygui_ext.FindChild(gameObject, "TipCant", false, true);
        GameObject gameObject4 = base.FindChild("FightCur", false, true);
        // Marker, toggle and tip are reset on every show before the branches below turn on what
        // applies, since the same child objects are reused.
        mygui_ext.FindChild(gameObject, "IsInFight", false, true).SetActive(false);
        gameObject4.GetComponent<Toggle>().enabled = false;
        gameObject3.SetActive(false);
        this.SetPetDataToUI(gameObject4, fightPet);
        if (fightPet != null)
        {
            if (flag)
            {
                gameObject2.SetActive(false);
                mygui_ext.SetTextAndActive(gameObject3, Lang.GetString("ID_PET_TIP_FIGHTING_CANT_HETI"));
            }
            else
            {
                gameObject2.SetActive(true);
                mygui_ext.SetText(gameObject2, Lang.GetString("ID_TIP_LEVEL_OPEN_DETAIL"));
            }
        }
        else
        {
            gameObject2.SetActive(true);
            mygui_ext.SetText(gameObject2, Lang.GetString("ID_TIP_FIGHT"));
        }
        List<int> hetiCPids = PluginMM.pet.model.HeTiCPids;
        int level = PluginMM.role.model.role.level;
        // i runs over 1 and 2 to pick HetiBg1 and HetiBg2, and num is the matching index into
        // HeTiCPids. For example, with a one-entry list, i = 2 reads no pet and slot 2 is drawn
        // empty.
        for (int i = 1; i <= 2; i++)
        {
            int num = i - 1;
            entity.ChPet chPet = null;
            if (hetiCPids != null && hetiCPids.Count > num)
            {
                chPet = PluginMM.pet.model.GetPet(hetiCPids[num], 0UL, true, false);
            }
            bool flag2 = chPet != null && this._current_show_pet != null && chPet.id == this._current_show_pet.id;
            GameObject childObj = base.FindChild("HetiBg" + i.ToString(), false, true);
            GameObject gameObject5 = mygui_ext.FindChild(childObj, "cur", false, true);
            GameObject gameObject6 = mygui_ext.FindChild(gameObject5, "BtnFight", false, true);
            GameObject gameObject7 = mygui_ext.FindChild(gameObject5, "TipCant", false, true);
            GameObject gameObject8 = mygui_ext.FindChild(childObj, "PCard", false, true);
            mygui_ext.FindChild(gameObject5, "ining", false, true).SetActive(false);
            gameObject8.GetComponent<Toggle>().enabled = false;
            gameObject7.SetActive(false);
            this.SetPetDataToUI(gameObject8, chPet);
            if (chPet != null)
            {
                if (flag2)
                {
                    gameObject6.SetActive(false);
                    mygui_ext.SetTextAndActive(gameObject7, Lang.GetString("ID_TIP_FIGHTING_CANT_HETI"));
                }
                else
                {
                    gameObject6.SetActive(true);
                    mygui_ext.SetText(gameObject6, Lang.GetString("ID_TIP_LEVEL_OPEN_DETAIL"));
                }
            }
            else
            {
                // For an empty slot, the open level for slot i is compared with the role level.
                // With an open level of 40 and a role level of 35, the button is hidden and the
                // tip shows 40.
                int num2 = PetUtils.GetHetiOpenLev(i);
                if (num2 <= level)
                {
                    gameObject6.SetActive(true);
                    mygui_ext.SetText(gameObject6, Lang.GetString("ID_TIP_HETI"));
                }
                else
                {
                    gameObject6.SetActive(false);
                    mygui_ext.SetTextAndActive(gameObject7, Lang.GetString("ID_TIP_LEVEL_OPEN", new object[]
                    {
                        num2
                    }));
                }
            }
            // Stores 2 for slot 1 and 3 for slot 2. OnClick reads this from the pressed BtnFight's
            // parent, which is this "cur" object.
            mygui_ext.SetData(gameObject5, num + 2);
        }
    }

    protected override void OnHide()
    {
    }

    /// <summary>
    /// A null pet falls through to the overload with zero ids and -1, drawing an empty card.
    /// </summary>
    private void SetPetDataToUI(GameObject petUI, entity.ChPet cpet)
    {
        if (cpet != null)
        {
            PetUIExt.SetPetBoxUI(petUI, cpet, false, false, 0UL);
        }
        else
        {
            PetUIExt.SetPetBoxUI(petUI, 0, 0, -1, 0, true);
        }
    }

    protected override void OnClick(string id)
    {
        // troopIdx and flag are filled only for the two placement buttons. When flag is true,
        // troopIdx selects the troop whose title appears in the confirmation.
        int troopIdx = 0;
        bool flag = false;
        if (id == "fightbtn" || id == "BtnFight")
        {
            flag = PluginMM.qishi.model.isPetInTroop(this._current_show_pet.id, ref troopIdx);
        }
        PetTroopBase petTroopBase = null;
        string title = "";
        if (id == "fightbtn")
        {
            // Function 66 gates the fight button; if it is closed, a tip is shown and nothing is
            // sent.
            if (!base.IsFuncOpen(66))
            {
                PluginMM.func_open.ShowFuncNotOpenTip(66);
                return;
            }
            // A pet outside any troop is set at once and the panel hides. Otherwise the same two
            // steps run only after the player answers yes.
            if (!flag)
            {
                this.DoSetFight();
                base.PlayHide();
                return;
            }
            petTroopBase = PluginMM.qishi.model.GetTroopInfo(troopIdx);
            title = Lang.GetString("ID_PET_TIP_TITLE_TROOP_OTHER_FIGHTING", new object[]
            {
                petTroopBase.title
            });
            CommonMessagePanel.ShowYesNo("", title, delegate ()
            {
                this.DoSetFight();
                this.PlayHide();
            }, null, "", 0);
            return;
        }
        if (id == "BtnFight")
        {
            int idx = Convert.ToInt32(mygui_ext.GetData(this._cur_sender.transform.parent.gameObject));
            // Tag 2 (slot 1) is gated by function 62; any other tag, in practice 3, by function
            // 63.
            int func_id = (idx == 2) ? 62 : 63;
            if (!base.IsFuncOpen(func_id))
            {
                PluginMM.func_open.ShowFuncNotOpenTip(func_id);
                return;
            }
            if (!flag)
            {
                this.DoSetHeti(idx);
                base.PlayHide();
                return;
            }
            petTroopBase = PluginMM.qishi.model.GetTroopInfo(troopIdx);
            title = Lang.GetString("ID_PET_TIP_TITLE_TROOP_OTHER_HETI_HL", new object[]
            {
                petTroopBase.title
            });
            CommonMessagePanel.ShowYesNo("", title, delegate ()
            {
                this.DoSetHeti(idx);
                this.PlayHide();
            }, null, "", 0);
        }
    }

    private void DoSetFight()
    {
        entity.ChPet fightPet = PluginMM.pet.model.GetFightPet(true);
        // Reference comparison; SendSetFight is called only when the model returns a different
        // object than the shown pet.
        bool flag = fightPet == this._current_show_pet;
        if (!flag)
        {
            PluginMM.pet.model.SendSetFight(this._current_show_pet.id);
            return;
        }

        return;
    }

    /// <summary>
    /// Maps the slot tag to the model's heti index: 2 goes to 1 and 3 goes to 2. Any other value
    /// sends nothing.
    /// </summary>
    private void DoSetHeti(int idx)
    {
        entity.ChPet htPet;
        if (idx == 2)
        {
            htPet = PluginMM.pet.model.GetHtPet(1, true);
            if (htPet != this._current_show_pet)
            {
                PluginMM.pet.model.SendSetHeti(1, this._current_show_pet.id);
            }
        }
        else if (idx == 3)
        {
            htPet = PluginMM.pet.model.GetHtPet(2, true);
            if (htPet != this._current_show_pet)
            {
                PluginMM.pet.model.SendSetHeti(2, this._current_show_pet.id);
            }
        }
    }
}
