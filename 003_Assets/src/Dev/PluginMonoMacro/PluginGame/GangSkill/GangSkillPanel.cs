/*
 * Panel subclass whose init and click hooks are empty; OnShow only calls the empty updateview.
 */
using entity;
using mygui2;
using UnityEngine;



public class GangSkillPanel : MyPanel2
{
    //UI
    GangSkillLogic m_skill;


    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        updateview();
    }

    private void updateview()
    {
    }



    protected override void OnClick(string id)
    {
    }

}
