/*
 * Fills a family-tree intro panel from the current family's type and tree level. One scan of
 * DB.FamilyTreeList finds the row for the current level and the experience needed for the next
 * level. That result picks an icon and drives an experience bar. The panel then lists the current
 * row's semicolon-separated attributes and the upgrade description of every level for this family
 * type, graying levels not yet reached. All of this happens in OnShow, and the other hooks are
 * empty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using entity;
using UnityEngine.UI;

public class JiaZuAddIntroPanel : mygui2.MyPanel2
{
    protected override void OnInit()
	{

	}

    protected override void OnShow()
    {
        GameObject go = FindChild("Window/bg");
        mygui_ext.SetText(mygui_ext.FindChild(go, "live/jiazu/name"), PluginMM.jiazu.GetJiaZuPlantName(PluginMM.jiazu.model._family.type) + "(家族等级" + PluginMM.jiazu.model._family.tree_level);
        // add_exp stays 0 when no row exists for tree_level + 1, and that case selects icon0
        // below.
        float add_exp = 0;
        FamilyTree tree = null;
        // One pass fills both add_exp and tree; if several rows match, the last match wins for
        // each.
        for (int i = 0; i < DB.FamilyTreeList.Count; i++)
        {
            if (DB.FamilyTreeList[i].type == PluginMM.jiazu.model._family.type && DB.FamilyTreeList[i].level == PluginMM.jiazu.model._family.tree_level + 1)
            {
                add_exp = DB.FamilyTreeList[i].add_exp;
            }
            if (DB.FamilyTreeList[i].type == PluginMM.jiazu.model._family.type && DB.FamilyTreeList[i].level == PluginMM.jiazu.model._family.tree_level)
            {
                tree = DB.FamilyTreeList[i];
            }
        }
        // icon1 means a next-level row with a non-zero add_exp was found; icon0 covers every other
        // case.
        if (add_exp != 0)
        {
            mygui_ext.FindChild(go, "live/jiazu/icon1").SetActive(true);
            mygui_ext.FindChild(go, "live/jiazu/icon0").SetActive(false);
        }
        else
        {
            mygui_ext.FindChild(go, "live/jiazu/icon1").SetActive(false);
            mygui_ext.FindChild(go, "live/jiazu/icon0").SetActive(true);
        }

        GameObject exp = FindChild("Window/bg/live/exp");
        // The bar fill is current tree exp divided by the next level's add_exp, so 300 out of 1200
        // sets 0.25.
        exp.GetComponent<UnityEngine.UI.ClipSlider>().SetValues(0, PluginMM.jiazu.model._family.trees.exp / add_exp);
        mygui_ext.SetText(mygui_ext.FindChild(go, "live/jiazu/num"), Lang.GetString("#{0}/{1}", PluginMM.jiazu.model._family.trees.exp,add_exp));

        // Without a row for the current level, the attribute and upgrade lists are not updated at
        // all.
        if (tree == null)
            return;

        List<string> keys = new List<string>();
        UnityEngine.UI.List attrList = FindChild<UnityEngine.UI.List>("Window/shuxing/list");
        // A desc of "A;B;C" gives three attribute rows, and an empty desc still gives one empty
        // row, because Split returns one element.
        string[] attrNames = tree.desc.Split(';');
        for (int i = 0; i < attrNames.Length; i++)
        {
            keys.Add(attrNames[i]);
        }
        attrList.UpdateItems(keys, UpdateAttr);


        UnityEngine.UI.List list = FindChild<UnityEngine.UI.List>("Window/wanfa/list");
        bool flag=false;
        string desStr = "";
        List<AddEffectWithLevel> effectWithLevels = new List<AddEffectWithLevel>();
        AddEffectWithLevel effectWithLevel;
        for(int i = 0; i < DB.FamilyTreeList.Count; i++)
        {
            if (DB.FamilyTreeList[i].type != PluginMM.jiazu.model._family.type)
                continue;
            // Rows with an empty upgrade_desc are skipped, so only levels that carry a description
            // appear, in DB order.
            if (DB.FamilyTreeList[i].upgrade_desc.Length <= 0)
                continue;
            effectWithLevel = new AddEffectWithLevel();
            desStr = "";
            flag = false;
            // With tree_level 3, a level-5 row shows its description plus the level-5 unlock text
            // and is marked gray, while a level-2 row shows plain text.
            if (DB.FamilyTreeList[i].level > PluginMM.jiazu.model._family.tree_level)
            {
                flag = true;
                desStr = DB.FamilyTreeList[i].upgrade_desc + Lang.GetString("#{0}级开启:", DB.FamilyTreeList[i].level);
            }
            else
            {
                desStr = DB.FamilyTreeList[i].upgrade_desc;
            }
            effectWithLevel.str = desStr;
            effectWithLevel.isgray = flag;
            effectWithLevels.Add(effectWithLevel);
        }

        list.UpdateItems(effectWithLevels, UpdateWanfa);
    }
    private void UpdateAttr(GameObject obj, string item)
    {
        mygui_ext.SetText(obj, item);
    }

    private void UpdateWanfa(GameObject obj, AddEffectWithLevel item)
    {
        mygui_ext.SetText(obj, item.str);
        // Text color is only changed for locked entries; other entries keep whatever color the
        // object already has.
        if (!item.isgray)
        {
            return;
        }
        obj.GetComponent<UnityEngine.UI.Text>().color = Color.gray;
    }

    protected override void OnHide()
    {

    }

    protected override void OnClick(string id)
    {
    }
}
/// <summary>
/// Row model for the upgrade list: str is the shown text and isgray marks a level above the current
/// one; orderid is not set here.
/// </summary>
public class AddEffectWithLevel
{
    public int orderid;
    public string str;
    public bool isgray;
}
