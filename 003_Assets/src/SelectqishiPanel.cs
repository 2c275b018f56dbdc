/*
 * Shows a list of pets for one troop slot, one row per entry of PetList, and lets the player put a
 * pet into the troop identified by qishiID or clear that troop's slot. PetList, qishiID and
 * qishibase are assigned from outside before the panel is shown. OnShow then hands PetList to the
 * list component, which calls updateItem for each row. updateItem decides which of two buttons
 * each row shows and attaches the pet to both, so OnClick can read the pet back, send
 * PetTroopSetReq and hide the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using mygui2;


public class SelectqishiPanel : MyPanel2
{
    /// <summary>
    /// This is the 1-based troop id sent with each PetTroopSetReq from this panel and compared in
    /// updateItem against the troop each pet already belongs to.
    /// </summary>
    public int qishiID;
    public entity.PetTroopBase qishibase;
    public List<entity.ChPet> PetList;
    private UnityEngine.UI.List m_list;
    protected override void OnInit()
    {
        m_list = FindChild("petlist", false, true).GetComponent<UnityEngine.UI.List>();
        m_list.isDynamic = true;

    }

    protected override void OnShow()
    {
        updateview();
    }
    /// <summary>
    /// Fills one row with the pet's box, its nick coloured by quality, its sort name and its
    /// aptitude, then chooses between text_check2, which places the pet, and btn_level, which
    /// clears the slot.
    /// </summary>
    void updateItem(GameObject item, entity.ChPet petinfo)
    {
        bool flag_qishi;
        int troop_id;
        GameObject object_qishi_txt,tupo_obj;
        entity.PetTroopBase base_qishi;
        entity.PetBase base_petinfo;
        base_petinfo = DB.PetBaseMap[petinfo.pet_id];

        PetUIExt.SetPetBoxUI(mygui_ext.FindChild(item, "petiamge", false, true), petinfo, false, false, 0ul);

        mygui_ext.SetText(mygui_ext.FindChild(item, "pet_nick", false, true), PetUtils.GetPetNick(base_petinfo.nick, petinfo));

        PetUIExt.SetPetNickByQuality(mygui_ext.FindChild(item, "pet_nick", false, true), base_petinfo.quality);

        mygui_ext.SetText(mygui_ext.FindChild(item, "pet_type", false, true), PetUtils.GetPetSortName(base_petinfo.sort_id));

        mygui_ext.SetTextByArgs(mygui_ext.FindChild(item, "asnum", false, true), new object[] { base_petinfo.aptitude });

        // The select_isover marker is active only when the pet's base id is neither fighting nor
        // heti, no troop already holds that base id, and isMatchFateForQishi accepts it;
        // qishiControl.isYuanfen tests the same three conditions.
        mygui_ext.FindChild(item, "select_isover", false, true).SetActive(!PluginMM.pet.model.IsFightOrHetiByPetId(petinfo.pet_id, 0ul) && !PluginMM.qishi.model.isPetbaseInTroop(petinfo.pet_id) && PluginMM.pet.isMatchFateForQishi(petinfo.pet_id));

        troop_id = 0;

        object_qishi_txt = mygui_ext.FindChild(item, "text_check2", false, true);

        tupo_obj = mygui_ext.FindChild(item, "btn_level", false, true);

        // Both buttons are made interactable again because the heti and fight branches below
        // disable text_check2. Without this reset, a row object filled again for another pet would
        // keep that disabled state.
        object_qishi_txt.GetComponent<UnityEngine.UI.Button>().interactable = true;

        tupo_obj.GetComponent<UnityEngine.UI.Button>().interactable = true;

        // isPetInTroop fills troop_id by ref. flag_qishi is true when this pet instance is in no
        // troop, and troop_id is then not used.
        flag_qishi = !PluginMM.qishi.model.isPetInTroop(petinfo.id, ref troop_id);


        if (flag_qishi)
        {
            // A free pet that is heti or fighting gets a disabled text_check2, so it cannot be
            // placed. The heti test comes first, so a pet that is both shows the QISHI_1010 label.
            if (PluginMM.pet.model.IsHetiPet(petinfo.id, 0ul))
            {
                mygui_ext.SetText(object_qishi_txt, Lang.GetString("QISHI_1005"));
                object_qishi_txt.GetComponent<UnityEngine.UI.Button>().interactable = false;
                object_qishi_txt.SetActive(true);
                tupo_obj.SetActive(false);
                mygui_ext.SetText(mygui_ext.FindChild(item, "shenginame", false, true), Lang.GetString("QISHI_1010"));
            }
            else if (PluginMM.pet.model.IsFightPet(petinfo.id, 0ul))
            {
                mygui_ext.SetText(object_qishi_txt, Lang.GetString("QISHI_1005"));
                object_qishi_txt.GetComponent<UnityEngine.UI.Button>().interactable = false;
                object_qishi_txt.SetActive(true);
                tupo_obj.SetActive(false);
                mygui_ext.SetText(mygui_ext.FindChild(item, "shenginame", false, true), Lang.GetString("QISHI_1015"));
            }
            else
            {
                mygui_ext.SetText(object_qishi_txt, Lang.GetString("QISHI_1004"));
                object_qishi_txt.SetActive(true);
                tupo_obj.SetActive(false);
                mygui_ext.SetText(mygui_ext.FindChild(item, "shenginame", false, true), "");
            }
        }
        else
        {
            // Troop ids are 1-based, so a pet in troop 3 reads the entry at index 2.
            base_qishi = DB.PetTroopBaseList[troop_id - 1];

            // When the pet sits in a different troop, text_check2 stays clickable and the row
            // shows that troop's title. Clicking it sends this panel's troop id for a pet held
            // elsewhere.
            if (qishiID != troop_id)
            {
                mygui_ext.SetText(object_qishi_txt, Lang.GetString("QISHI_1004"));

                object_qishi_txt.SetActive(true);

                tupo_obj.SetActive(false);

                mygui_ext.SetText(mygui_ext.FindChild(item, "shenginame", false, true), base_qishi.title);
            }
            else 
            {
                // When the pet is already in this troop, only btn_level is offered.
                object_qishi_txt.SetActive(false);

                tupo_obj.SetActive(true);

                mygui_ext.SetText(mygui_ext.FindChild(item, "shenginame", false, true), Lang.GetString("QISHI_1006"));
            }
        }


        // The pet is stored on both buttons so OnClick can recover it from _cur_sender.
        mygui_ext.SetData(object_qishi_txt, petinfo);

        mygui_ext.SetData(tupo_obj, petinfo);


    }
    void updateview()
    {
        m_list.UpdateItems<entity.ChPet>(PetList, updateItem, 0);
    }
  
    protected override void OnClick(string id)
    {
        entity.ChPet pet;
        if (id == "text_check2")
        {
            pet = mygui_ext.GetData(_cur_sender) as entity.ChPet;
            // Assigns the row's pet instance id to troop qishiID and closes the panel without
            // waiting for a reply.
            PluginMM.qishi.model.PetTroopSetReq(qishiID, pet.id);
            Hide();
        }
        else if (id == "btn_level")
        {
            pet = mygui_ext.GetData(_cur_sender) as entity.ChPet;
            // Sends 0 in place of a pet id for this troop, then closes the panel.
            PluginMM.qishi.model.PetTroopSetReq(qishiID, 0);
            Hide();
        }

    }
}
