/*
 * Lets the player choose a pet for a troop. showSelectpanel filters the owned pets through
 * getPetList against the troop's base entry and orders them with sortSelctItem. It then hands the
 * list, the troop id and the base entry to SelectqishiPanel before showing it. selctpetid is
 * shared state written by showSelectpanel and read by the comparer, so it is set before the Sort
 * call. qishiInfo is a plain field holder.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class qishiInfo
{
    public int qishiid;
    public int ch_petid;
    public int petid;
    public int star;
    public int jieshu;
    public int shenge_id_hm;
    public int fightfoce;



}

public class qishiControl : Control {

    public qishiModel model;
    public SelectqishiPanel m_selectpanel;
    public qishiassistListPanel m_assistpanel;
    int selctpetid;
	public override void OnAppInit () {

    }

    
    public void showAssistopenPanel()
    {
        ShowPanel<qishiassistListPanel>(ref m_assistpanel, true);
    }


    /// <summary>
    /// Returns true when the pet's base id is neither fighting nor heti, no troop holds that base
    /// id, and isMatchFateForQishi accepts it.
    /// </summary>
    public bool isYuanfen(entity.ChPet petinfo)
    {
        return (!PluginMM.pet.model.IsFightOrHetiByPetId(petinfo.pet_id, 0ul) && !PluginMM.qishi.model.isPetbaseInTroop(petinfo.pet_id) && PluginMM.pet.isMatchFateForQishi(petinfo.pet_id));
    }

    /// <summary>
    /// Comparer for List.Sort that puts first the pet whose id equals selctpetid. It then prefers
    /// pets not fighting or heti, pets in no troop, pets passing isYuanfen, higher star, higher
    /// aptitude and higher pet_id, and each key decides only when all earlier keys tie.
    /// </summary>
    int sortSelctItem(entity.ChPet peta, entity.ChPet petb)
    {
        entity.PetBase base_petinfo1,base_petinfo2;
        bool isfight1, isfight2, isjiyu1,isjiyu2,flag_qishi1,flag_qishi2;
        int out_troop_id = 0;

        isjiyu1 = isYuanfen(peta);
        isjiyu2 = isYuanfen(petb);

        // Only the returned flags matter here; the troop id written into out_troop_id by these
        // calls is not read.
        flag_qishi1 = model.isPetInTroop(peta.id, ref out_troop_id);
        flag_qishi2 = model.isPetInTroop(petb.id, ref out_troop_id);

        isfight1 = PluginMM.pet.model.IsFightOrHeti(peta.id, 0ul);
        isfight2 = PluginMM.pet.model.IsFightOrHeti(petb.id, 0ul);

        if (peta.id == selctpetid && petb.id != selctpetid)
        {
            return -1;
        }
        if (petb.id == selctpetid && peta.id != selctpetid)
        {
            return 1;
        }

        if (isfight1 != isfight2)
        {
            if (isfight1)
            {
                return 1;
            }
            return -1;

        }

        if (flag_qishi1 != flag_qishi2)
        {
            if (flag_qishi1)
            {
                return 1;
            }
            return -1;

        }

        if (isjiyu1 != isjiyu2)
        {
            if (isjiyu1)
            {
                return -1;
            }
            return 1;

        }

        // Stars are compared in descending order: with peta at 5 and petb at 3, the result is 3 -
        // 5 = -2, so peta sorts first.
        if (peta.star != petb.star)
        {
            return petb.star - peta.star;
        }

        base_petinfo1 = DB.PetBaseMap[peta.pet_id];
        base_petinfo2 = DB.PetBaseMap[petb.pet_id];

        if (base_petinfo1.aptitude != base_petinfo2.aptitude)
        {
            return base_petinfo2.aptitude - base_petinfo1.aptitude;
        }

       
        // The final tie-breaker is base pet_id, descending. Two instances of the same base return
        // 0, and List.Sort gives no fixed order between them.
        return petb.pet_id - peta.pet_id;
    }

    public void showSelectpanel(int qishiid,int petid)
    {
        entity.PetTroopBase qishibase;
        List<entity.ChPet> petlist;
        // The panel object is created once and reused, and ShowPanel receives it by ref.
        if (m_selectpanel == null)
        {
            m_selectpanel = new SelectqishiPanel();
        }
        qishibase = DB.PetTroopBaseList[qishiid - 1];
        petlist = getPetList(qishibase);
        selctpetid = petid;
        // With no eligible pet, a tip is shown and the panel is not opened.
        if (petlist.Count == 0)
        {
            BaseMM.notice.ShowTip(Lang.GetString("troop_huodong"), false, false);
            return;
        }
        petlist.Sort(sortSelctItem);
        // These fields are set before ShowPanel because the panel's OnShow builds its rows from
        // PetList.
        m_selectpanel.qishibase = qishibase;
        m_selectpanel.PetList = petlist;
        m_selectpanel.qishiID = qishiid;
        ShowPanel<SelectqishiPanel>(ref m_selectpanel, true);

    }


    /// <summary>
    /// Keeps the owned pets that pass every restriction of the troop base. An empty pet_ids or
    /// pet_sort_ids array, or a pet_quality of 0, means no restriction on that key. pet_quality is
    /// a minimum: with pet_quality 3, a quality-2 pet is skipped and a pet of quality 3 or higher
    /// is kept.
    /// </summary>
    public List<entity.ChPet> getPetList(entity.PetTroopBase qishibase)
    {
        List<entity.ChPet> ret = new List<entity.ChPet>();
        for (int i = 0; i < PluginMM.pet.model.PetsList.Count;i++)
        {
            entity.ChPet petinfo = PluginMM.pet.model.PetsList[i];
            entity.PetBase tempbase = DB.PetBaseMap[petinfo.pet_id];

            if (qishibase.pet_ids.Length != 0)
            {
                if (!ArrayUtils.Contains(qishibase.pet_ids,petinfo.pet_id))
                    continue;
            }


            if (qishibase.pet_sort_ids.Length != 0)
            {
                if (!ArrayUtils.Contains(qishibase.pet_sort_ids, tempbase.sort_id))
                    continue;
            }
            if (qishibase.pet_quality != 0)
            {
                if (tempbase.quality < qishibase.pet_quality)
                {
                    continue;
                }
            }
            ret.Add(petinfo);
        }

        return ret;
    }

   
}
