/*
 * Fills a card panel from a coin-dozer level record each time it is shown. The record's monster_id
 * picks a MonsterBase from DB.MonsterBaseMap for the nickname and card image, while the record's
 * own level and rewards fill the tip text and reward list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using entity;

public class CoindozerCardPanel :mygui2.MyPanel2
{
    public PackCoinDozer.ope_coni_dozer_level monsterinfo;

    protected override void OnInit()
    {

    }

    protected override void OnShow()
    {
        updateview();
    }

    void updateview()
    {
        if(!Visible)
        {
            return ;
        }

        // The local shadows the field, so this.monsterinfo still means the level record.
        MonsterBase monsterinfo = DB.MonsterBaseMap[this.monsterinfo.monster_id];


        mygui_ext.SetText(FindChild("Root/au/label8", false, true), monsterinfo.nick);
        mygui_ext.SetText(FindChild("Root/dw换", false, true),Lang.GetString("#SY_COINDOZER_TIP2",this.monsterinfo.level));
        mygui_ext.SetText(FindChild("Root/lablewyw", false, true),Lang.GetString("#DZQD_TYPE30"));

        List list = FindChild("Root/dwe/List", false, true).GetComponent<List>();

        mygui_ext.SetRawImage(FindChild("Root/Kp/mxbg/Rkp", false, true), monsterinfo.card_id.ToString());

        // Cleared first so that showing the panel again does not stack old rewards.
        list.RemoveAllItems(false);


        GameObject q;
        int pos;
        int num;


        foreach(DictionaryEntry reward in this.monsterinfo.rewards)
        {
            q = list.AddItem();

            // Keys and values are unboxed, so each must hold a boxed int.
            pos = (int)reward.Key;
            num = (int)reward.Value;

            equip_ext.SetEquipItemUI(q,pos,num,true);
        }

        
    }

    protected override void OnClick(string id)
    {
    }
}
