/*
 * On show, looks up the combined added-attribute table for the id in gcid from the shared model
 * and writes it as colored text into the "属性" child.
 */
using System.Collections;
using UnityEngine;
using mygui2;

public class BianshenAddPanel : MyPanel2
{
    public ulong gcid;
    protected override void OnInit()
    {
    }
    protected override void OnShow()
    {
	updateview ();
    }

    void updateview(){
	BianshenModel model=PluginMM.bianshen.model;
	Hashtable AddHash=model.GetAllAddHash (gcid);
	string Efstr=EquipUtils.FormatEffectStr_Color (AddHash,null,"文本_装备属性加成","",true,false);
	FindChild ("属性").SetText (Efstr);
    }
    protected override void OnClick(string id)
    {
    }
}
