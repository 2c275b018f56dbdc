/*
 * Shows a sorted list of genes to choose from for a position, and sends the chosen one to the
 * model. OnInit hooks UpdateUI to the model's gene-info event so the list is rebuilt when new data
 * arrives, and OnHide removes that hook. UpdateUI flags each gene as carried, reorders the model's
 * own gene list in place, and binds it to the GeneList widget with UpdateGeneList as the per-item
 * renderer. ShowPanel sets pos and id before calling Show, so both are ready when OnShow runs
 * UpdateUI.
 */
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;


public class GeneCarryListPanel : mygui2.MyPanel2
{
    private GeneModel _model;
    /// <summary>
    /// Position sent with the chosen gene's id when a gene is assembled.
    /// </summary>
    private int pos ;
    /// <summary>
    /// Gene id that UpdateUI puts first in the list and uses to find the reference gene.
    /// </summary>
    private int id;
    /// <summary>
    /// Entry whose id matches the id field. It is not cleared on each update, so it keeps its
    /// earlier value when no entry matches.
    /// </summary>
    private PackGene.Gene gene;
    
    protected override void OnInit()
    {
        _model = PluginMM.gene.model;
        _model.OnReceiveGeneInfo += UpdateUI;
    }

    protected override void OnShow()
    {
        UpdateUI();
    }

    protected override void OnHide()
    {
        _model.OnReceiveGeneInfo -= UpdateUI;
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "assembleButton":
                // Reads the gene that UpdateGeneList attached to the clicked row through SetData.
                var xie_dai_gene = mygui_ext.FindData<PackGene.Gene>(_cur_sender);
                _model.SendC2M_GENE_XIEDAI(pos, xie_dai_gene.id);
                Hide();
                break;
        }
    }

    private void UpdateUI()
    {
        var list = _model._Genes_Info.ch_gene.genes;
        for (int i = 0; i < list.Count; i++)
        {
            bool is_xiedai = false;
            // A gene counts as carried when its id equals the id of any dna entry that has a
            // value. Entries with a null id are skipped.
            var attribute_gene = _model._Genes_Info.ch_gene.dna;
            for(int n = 0; n < attribute_gene.Count; n++)
            {
                var dna_id = attribute_gene[n].id;
                if (dna_id.HasValue && dna_id.Value == list[i].id)
                {
                    is_xiedai = true;
                    break;
                }
            }
            list[i].is_xiedai = is_xiedai;
        }
        // The output order is the entry matching id, then uncarried genes, then carried genes
        // other than that entry.
        var new_group0 = new List<PackGene.Gene>();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == id)
            {
                gene = list[i];
                new_group0.Add(list[i]);
                break;
            }
        }
        var new_group1 = new List<PackGene.Gene>();
        for (int i = 0; i < list.Count; i++)
        {
            var is_xiedai_value = list[i].is_xiedai;
            if (is_xiedai_value.HasValue && is_xiedai_value.Value)
            {
                continue;
            }
            new_group1.Add(list[i]);
        }
        // The negated CompareTo sorts by fc from highest to lowest. For example, genes with fc 300
        // and 500 end up as 500, then 300.
        new_group1.Sort((_a, _b) => - _a.fc.CompareTo(_b.fc));
        var new_group2 = new List<PackGene.Gene>();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == id)
            {
                continue;
            }
            var is_xiedai_value = list[i].is_xiedai;
            if (is_xiedai_value.HasValue && is_xiedai_value.Value)
            {
                new_group2.Add(list[i]);
            }
        }
        new_group2.Sort((_a, _b) => -_a.fc.CompareTo(_b.fc));
        // The model's own list is cleared and refilled, so anything else that reads it sees this
        // new order.
        list.Clear();
        list.AddRange(new_group0);
        list.AddRange(new_group1);
        list.AddRange(new_group2);
        UnityEngine.UI.List genelist = FindChild<UnityEngine.UI.List>("GeneList");
        genelist.UpdateItems(list, UpdateGeneList);
    }

    public static GeneCarryListPanel ShowPanel(int pos,int id)
    {
        var panel = new GeneCarryListPanel();
        panel.pos = pos;
        panel.id = id;
        panel.Show();
        return panel;
    }

    private void UpdateGeneList(GameObject obj, PackGene.Gene data)
    {
        mygui_ext.SetData(obj, data);
        var Equip = mygui_ext.FindChild(obj, "bg");
        // A star or level of zero or below hides that badge.
        if (data.star <= 0)
        {
            mygui_ext.FindChild(Equip, "star").SetActive(false);
        }
        else
        {
            mygui_ext.FindChild(Equip, "star").SetActive(true);
            var star = mygui_ext.FindChild(Equip, "star_txt");
            mygui_ext.SetText(star, data.star.ToString());
        }
        if (data.level <= 0)
        {
            mygui_ext.FindChild(Equip, "level").SetActive(false);
        }
        else
        {
            mygui_ext.FindChild(Equip, "level").SetActive(true);
            var level = mygui_ext.FindChild(Equip, "level");
            mygui_ext.SetText(level, "level" + data.level);
        }
        mygui_ext.SetSprite(Equip, PluginMM.gene.GetBorder(data.quality));
        var equipicon_object = mygui_ext.FindChild(Equip, "icon");
        mygui_ext.SetSprite(equipicon_object, PluginMM.gene.GetIcon(data.gene_id));
        string title = string.Empty;
        // Linear search through the gene table. The last match wins, and the title stays empty
        // when none is found.
        for (int counts = 0; counts < DB.GeneBaseList.Count; counts++)
        {
            if (DB.GeneBaseList[counts].id == data.gene_id)
            {
                title = DB.GeneBaseList[counts].title;
            }
        }
        var equipname = mygui_ext.FindChild(obj, "name");
        mygui_ext.SetText(equipname, PluginMM.gene.GetGeneColor(data.quality, title));
        var fc = mygui_ext.FindChild(obj, "fc_txt");
        mygui_ext.SetText(fc, data.fc.ToString());
        var gd_equip_object = mygui_ext.FindChild(obj, "XieDaiDiscribe");
        var xiedai = data.is_xiedai;
        if (!xiedai.HasValue || !xiedai.Value)
        {
            mygui_ext.FindChild(gd_equip_object, "xie_dai").SetActive(false);
            mygui_ext.FindChild(gd_equip_object, "assembleButton").SetActive(true);
            // For uncarried genes, the icon appears only when this gene's fc is greater than the
            // reference gene's. For example, with a reference fc of 400, a gene with fc 500 shows
            // the icon and one with fc 400 does not.
            if (gene == null)
            {
                mygui_ext.FindChild(gd_equip_object, "icon").SetActive(false);
            }
            else if (data.fc <= gene.fc)
            {
                mygui_ext.FindChild(gd_equip_object, "icon").SetActive(false);
            }
            else
            {
                mygui_ext.FindChild(gd_equip_object, "icon").SetActive(true);
            }
        }
        else
        {
            mygui_ext.FindChild(gd_equip_object, "xie_dai").SetActive(true);
            mygui_ext.FindChild(gd_equip_object, "icon").SetActive(false);
            mygui_ext.FindChild(gd_equip_object, "assembleButton").SetActive(false);
        }
        string str = "";
        // Maps each effect type to its value so the formatter can look at the other effects. Its
        // flag argument is true when no "hp" key is present.
        var equip_att_dic = new Hashtable();
        for (int c = 0; c < data.tb_effect.Count; c++)
        {
            equip_att_dic[data.tb_effect[c].effect_type] = data.tb_effect[c].effect_value;
        }
        for (int c = 0; c < data.tb_effect.Count; c++)
        {
            string new_str = EquipUtils.FormatEffectStr_Line(data.tb_effect[c].effect_type, data.tb_effect[c].effect_value.ToString(), equip_att_dic, "", !equip_att_dic.Contains("hp"), true, true, true);
            string effect_own = Lang.GetString("effect_own" + data.tb_effect[c].own);
            new_str = effect_own + "" + new_str;
            str = str + HtmlUtils.SetColor(new_str, TextStyleId.Effect) + "\n";
        }
        // Removes the newline added after the last effect line.
        str = str.TrimEnd('\n');
        var attribs_text = mygui_ext.FindChild(obj, "EffectParent");
        mygui_ext.SetText(attribs_text, str);
    }
}
