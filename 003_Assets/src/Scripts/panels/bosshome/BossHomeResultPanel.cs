/*
 * Shows the end-of-fight result for the boss home mode: a victory or defeat layout, a ranked
 * damage list and the player's own rank. Each show reads the shared boss home model and picks the
 * layout, then fills the list and the own-rank text. Closing by button or back key leaves the
 * current scene behaviour, and hiding triggers a rating check.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using ProtoBuf;
using PackTianmo;

using mygui2;

public class BossHomeResultPanel : MyPanel2 {

    /// <summary>
    /// One row of the damage list; rank is the 1-based position assigned while walking the model's
    /// harm collection.
    /// </summary>
    private class RankInfo
    {
        public int rank;
        public long harm;
        public string nick;
    }

    private BossHomeModel _model;

    private List _item_list;

    // ==========================================

#region BEHAVIOUR

    protected override void OnInit() {
        base.OnInit();
        _model = PluginMM.bosshome.model;
        _item_list = this.FindChild<List>("/Container/Rank_List", false, true);
    }

    protected override void OnShow(){
        UpdateUI();
    }

    protected override void OnHide()
    {
        // The id array is passed to the rating plugin as given each time the panel hides.
        PluginMM.rating.CheckRateEvent(new int[] { 4, 9, 13 });
    }

#endregion

    // ==========================================

    private void UpdateUI() {

        // A positive killer boss id selects the defeat layout and writes that boss's nick into
        // Fail_Tips; zero or below shows the victory layout with every killer widget hidden.
        if( _model.Info.killer_boss_cid > 0 ){

            SetActive("/Container/Killer_Boss", true);
            SetActive("/Container/Victory", false);
            SetActive("/Container/Fail", true);
            SetActive("/Container/Fail_Tips", true);
            SetActive("/Container/Killer_Info", true);
            SetText("/Container/Fail_Tips", _model.Info.killer_boss_nick);

        }else{

            SetActive("/Container/Killer_Boss", false);
            SetActive("/Container/Victory", true);
            SetActive("/Container/Fail", false);
            SetActive("/Container/Fail_Tips", false);
            SetActive("/Container/Killer_Info", false);

        }

        UpdateList();

        UpdateSelfInfo();

    }

    // ==========================================

    private void UpdateList(){

        // Returns at once while the panel is hidden, so nothing is rebuilt off screen.
        bool v = this.Visible;
        if( !v ){
            return;
        }

        List<RankInfo> rank_list = new List<RankInfo>();

        int rank = 1;
        string str = "";
        RankInfo rank_info;
        // Rank comes purely from enumeration order (first entry 1, second 2, and so on); harm
        // values are not sorted here.
        foreach( TeamTianmoInfo tti in _model.HarmDict ){
            // A team missing from the simple-info dictionary gets an empty nick rather than an
            // exception.
            if( _model.TeamSimpleInfoDict.ContainsKey(tti.team_id) ){
                str = _model.TeamSimpleInfoDict[tti.team_id].caption_nick;
            }else{
                str = "";
            }
            rank_info = new RankInfo();
            rank_info.rank = rank;
            rank_info.harm = tti.harm;
            rank_info.nick = str;
            rank_list.Add(rank_info);
            rank++;
        }

        _item_list.UpdateItems<RankInfo>(rank_list, OnInitItem);

    }

    private void OnInitItem(GameObject item, RankInfo info){

        mygui_ext.SetText(item,"Nick/Nick",info.nick);
        mygui_ext.SetText(item,"Harm/Value",info.harm.ToString());
        mygui_ext.SetActive(item,"Rank_Icon",false,true);
        mygui_ext.SetActive(item,"Rank/Value",true,true);
        mygui_ext.SetText(item,"Rank/Value",info.rank.ToString());

        // The row whose rank equals the player's room rank is coloured green and every other row
        // white; with boss_room_rank 3 the third entry is highlighted.
        bool me = (info.rank == _model.Info.boss_room_rank);
        if( me ){
            item.SetChildsTextColor(TextStyleUtils.GetColor(TextStyleId.Green));
        }else{
            item.SetChildsTextColor(TextStyleUtils.GetColor(TextStyleId.White));
        }

    }

    private void UpdateSelfInfo(){

        if( this.Visible ){
            SetText("Rank/My_Rank/Value",_model.Info.boss_room_rank.ToString());
        }

    }
    
    // ==========================================
    
#region EVENTS

    protected override void OnClick(string id) {

        switch (id){
        case "Close_Button":
            PluginMM.scene.LeaveCurrentBehaviour();
            break;
        default:
            break;
        }

    }

    /// <summary>
    /// Acts like the close button and reports the back press as handled.
    /// </summary>
    public override bool OnPressBack(){

        PluginMM.scene.LeaveCurrentBehaviour();
        return true;

    }

#endregion

}
