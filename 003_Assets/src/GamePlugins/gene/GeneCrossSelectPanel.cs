/*
 * Lists the player's own genes that can cross with one given cross entry, and sends the chosen
 * gene's id with that entry's id and a code. ShowPanel sets the entry and code before calling
 * Show, so OnShow can build the list in UpdateUI from them. UpdateUI stores each listed gene on
 * its item, and the share button reads it back from the selected toggle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class GeneCrossSelectPanel : mygui2.MyPanel2
{
    /// <summary>
    /// Cached in OnInit; both UpdateUI and OnClick read through it.
    /// </summary>
    private GeneModel _model;

    /// <summary>
    /// Set together with code by ShowPanel before Show; UpdateUI dereferences it without a null
    /// check.
    /// </summary>
    private PackGene.cross cross;

    private string code;
    protected override void OnInit()
    {
        _model = PluginMM.gene.model;
    }
    protected override void OnShow()
    {
        UpdateUI();
    }

    protected override void OnHide()
    {

    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "btn_share":
                UnityEngine.UI.ToggleGroup toggle = FindChild<UnityEngine.UI.ToggleGroup>("ToggleGroup");
                if (toggle == null)
                    break;
                bool isNull = toggle.GetFirstSelected() == null;
                if (!isNull)
                {
                    // The cast holds because UpdateUI attaches a PackGene.Gene to every item it
                    // adds.
                    var selectDNA = (PackGene.Gene)toggle.GetFirstSelected().GetData();
                    _model.SendC2M_GENE_CROSS(selectDNA.id,cross.id,code);
                    Hide();
                }
                else {
                    BaseMM.notice.ShowTip(Lang.GetString("zhao_hui_qing_xuan_ze____zhi_xu_gene__"));
                }
                break;
        }
    }

    void UpdateUI()
    {
        var crossView = FindChild("cross_view", false, true);
        var border = crossView.FindChild("Border");
        // A star count of zero or less hides the star badge, and txt_star keeps whatever text it
        // had.
        if (cross.gene_info.star <= 0)
        {
            border.FindChild("sel_icon").SetActive(false);
        }
        else
        {
            border.FindChild("sel_icon").SetActive(true);
            border.FindChild("txt_star").SetText(cross.gene_info.star.ToString());
        }
        crossView.FindChild("txt_nick").SetText(cross.nick);
        border.SetSprite(PluginMM.gene.GetBorder(cross.gene_info.quality));
        border.FindChild("icon").SetSprite(PluginMM.gene.GetIcon(cross.gene_id));

        // Names are joined with no separator; an empty jjs list leaves the label empty.
        var string_buff = string.Empty;
        for  (int i = 0; i < cross.gene_info.jjs.Count; i++)
        {

            string_buff += PluginMM.gene.GetJianjiName(cross.gene_info.jjs[i]);
        }
        crossView.FindChild("txt_jichen").SetText(string_buff);

        List<PackGene.Gene> genes = _model._Genes_Info.ch_gene.genes;

        UnityEngine.UI.List list = FindChild<UnityEngine.UI.List>("ToggleGroup");
        // Clearing first keeps a repeated show from duplicating items.
        list.RemoveAllItems(false);

        for (int i = 0; i < genes.Count; i++)
        {
            PackGene.Gene gene = genes[i];

            // For values 1 to 4 only, geneCoversCross means the gene's jjs holds every value the
            // cross holds, and crossCoversGene means the reverse; other values are ignored.
            bool geneCoversCross = (!cross.gene_info.jjs.Contains(1) || gene.jjs.Contains(1))
                && (!cross.gene_info.jjs.Contains(2) || gene.jjs.Contains(2))
                && (!cross.gene_info.jjs.Contains(3) || gene.jjs.Contains(3))
                && (!cross.gene_info.jjs.Contains(4) || gene.jjs.Contains(4));
            bool crossCoversGene = (!gene.jjs.Contains(1) || cross.gene_info.jjs.Contains(1))
                && (!gene.jjs.Contains(2) || cross.gene_info.jjs.Contains(2))
                && (!gene.jjs.Contains(3) || cross.gene_info.jjs.Contains(3))
                && (!gene.jjs.Contains(4) || cross.gene_info.jjs.Contains(4));
            // A gene is skipped when either set contains the other: cross {1,2} with gene {1} is
            // skipped, gene {3} is kept. If neither side holds any of 1 to 4, both flags are true
            // and the gene is skipped.
            if (geneCoversCross || crossCoversGene)
                continue;

            // Genes found in the develop info's peiyangs list are left out, when that info exists.
            if (_model._Gene_Develop_Info != null
                && _model._Gene_Develop_Info.peiyangs.Find(x => x.id == gene.id) != null)
                continue;

            // Genes already tied to one of the player's own cross entries are left out.
            if (_model.cross_list.Find(x => x.is_self == true && x.ch_gene_id == gene.id) != null)
                continue;

            GameObject go = list.AddItem().gameObject;
            go.SetData(gene);
            var geneBase = DB.GeneBaseList.Find(x => x.id == gene.gene_id);
            var itemBorder = go.FindChild("Border");
            go.FindChild("txt_gene_level").SetText("Lv." + gene.level);
            go.FindChild("txt_gene_name").SetText(PluginMM.gene.GetGeneColor(gene.quality, geneBase.title));
            itemBorder.SetSprite(PluginMM.gene.GetBorder(gene.quality));
            itemBorder.FindChild("icon").SetSprite(PluginMM.gene.GetIcon(gene.gene_id));
            if (gene.star <= 0)
            {
                itemBorder.FindChild("sel_icon").SetActive(false);
            }
            else
            {
                itemBorder.FindChild("sel_icon").SetActive(true);
                itemBorder.FindChild("txt_star").SetText(gene.star.ToString());
            }

            var nick = string.Empty;
            for (int j = 0; j < gene.jjs.Count; j++)
            {
                nick += PluginMM.gene.GetJianjiName(gene.jjs[j]);
            }
            go.FindChild("txt_jichen").SetText(Lang.GetString("zhao_hui_ji_cheng__0_", nick));

            // isP is true when the gene's id also appears in ch_gene.dna, which shows parent_icon.
            bool isP = false;
            for (int j = 0; j < _model._Genes_Info.ch_gene.dna.Count; j++)
            {
                if (_model._Genes_Info.ch_gene.dna[j].id == gene.id)
                {
                    isP = true;
                    break;
                }
            }
            go.FindChild("parent_icon").SetActive(isP);
        }

        // The empty view appears only when every gene was filtered out or none existed.
        FindChild("empty_view", false, true).SetActive(list.ItemCount <= 0);
    }

    

    /// <summary>
    /// Fields are assigned before Show so that OnShow and UpdateUI see them.
    /// </summary>
    public static GeneCrossSelectPanel ShowPanel(PackGene.cross cross,string code)
    {
        GeneCrossSelectPanel pnl = new GeneCrossSelectPanel();
        pnl.cross = cross;
        pnl.code = code;
        pnl.Show();
        return pnl;
    }
   
}
