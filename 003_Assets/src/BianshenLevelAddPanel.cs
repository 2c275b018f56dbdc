/*
 * Shows one suit's post-transformation bonus tiers, the one already reached and the next one,
 * based on the suit's total skill level from the model. The "变身属性" box is hidden when the suit
 * defines no tiers. Each tier is an ArrayList holding a level and then an effect table.
 */
using System.Collections;
using UnityEngine;
using mygui2;

public class BianshenLevelAddPanel : MyPanel2
{
    public Bianshen_suitinfo suitinfo;
    protected override void OnInit()
    {
    }
    protected override void OnShow()
    {
	updateview ();
    }

    void updateview(){
	BianshenModel model=PluginMM.bianshen.model;
	GameObject obj = FindChild ("变身属性");
	int skillTotalLevel=model.GetSkillTotalLevel(suitinfo);

	if (suitinfo.base_info.addi_effects_after_bianshen.Count == 0) {
	    obj.SetActive(false);
	}
	else {
	    obj.SetActive(true);
		// Current is filled before next because, once every tier is reached, both calls toggle
		// "下级加成标题" and the later call decides its final state.
		updateAddInfo(obj.FindChild("现在加成信息"),skillTotalLevel,false);
		updateAddInfo(obj.FindChild("下级加成信息"),skillTotalLevel,true);
	}
    }
    /// <summary>
    /// Stops at the first tier above level, relying on list order. With next it shows that tier.
    /// Otherwise it shows the tier before it, or "暂无加成" when the first tier is not yet reached.
    /// Example: tiers 5 and 10 at level 7 give current 5 and next 10.
    /// </summary>
    void updateAddInfo(GameObject boxgo,int level,bool next){
	ArrayList addlist=suitinfo.base_info.addi_effects_after_bianshen;
	for (int i = 0; i < addlist.Count; i++) {
	    ArrayList thisarray=(ArrayList)addlist[i];
	    int thislevel=(int)thisarray[0];
	    Hashtable thisHash=(Hashtable)thisarray[1];
	    if(thislevel<=level){
		continue;
	    }
	    if(next){
		boxgo.FindChild ("加成等级提示").SetText (Lang.GetString ("达到x级", thislevel));
		boxgo.FindChild ("属性效果").SetText (qishiUtils.GetEffectString (thisHash));
		return;
	    }
	    if(i<=0){
		boxgo.FindChild ("加成等级提示").SetText (Lang.GetString ("暂无加成"));
		boxgo.FindChild ("属性效果").SetText ("");
		return;
	    }
	    ArrayList prearray=(ArrayList)addlist[i-1];
	    int pre=(int)prearray[0];
	    Hashtable preHash=(Hashtable)prearray[1];
	    boxgo.FindChild ("加成等级提示").SetText (Lang.GetString ("达到x级", pre));
	    boxgo.FindChild ("属性效果").SetText (qishiUtils.GetEffectString (preHash));
	    return;
	}
	// Reached only when no tier is above level: the current box shows the last tier, and the next
	// box is cleared.
	if (!next) {
	    FindChild ("下级加成标题").SetActive(true);
	    ArrayList lastarray=(ArrayList)addlist[addlist.Count-1];
	    int last=(int)lastarray[0];
	    Hashtable lastHash=(Hashtable)lastarray[1];
	    boxgo.FindChild ("加成等级提示").SetText (Lang.GetString ("达到x级", last));
	    boxgo.FindChild ("属性效果").SetText (qishiUtils.GetEffectString (lastHash));
	} else {
	    FindChild ("下级加成标题").SetActive(false);
	    boxgo.FindChild ("加成等级提示").SetText ("");
	    boxgo.FindChild ("属性效果").SetText ("");
	}
    }
    protected override void OnClick(string id)
    {
    }
}
