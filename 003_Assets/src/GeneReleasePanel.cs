/*
 * Shows the genes in _model._Genes_Info.ch_gene.genes as selectable list items and, on "cross",
 * sends a cross request for the selected gene. OnInit caches the model and controller that
 * UpdateUI and OnClick use. OnShow rebuilds the list each time the panel opens. A successful
 * request hides the panel.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using entity;
using PackGene;
using mygui2;
using System.Collections.Generic;

public class GeneReleasePanel : MyPanel2
{
    GeneModel _model;
    GeneControl _ctrl;
    /// <summary>
    /// _model and _ctrl stay null until this runs, and both UpdateUI and OnClick dereference them.
    /// </summary>
    protected override void OnInit()
    {
        _model = PluginMM.gene.model;
        _ctrl = PluginMM.gene;
    }
    //界面显示
    protected override void OnShow()
    {
        UpdateUI();
    }
    //界面隐藏
    protected override void OnHide()
    {
    }
    //界面点击事件
    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "cross":
                // The text is forwarded unparsed as the request's third argument.
                string s = FindChild("matter_count").GetText();
                ToggleGroup group = FindChild<ToggleGroup>("list");
                if (group == null) return;
                // With nothing selected, a tip is shown and the panel stays open.
                if (group.GetFirstSelected() == null)
                {
                    BaseMM.notice.ShowTip(Lang.GetString("普通181"), false, false);
                    return;
                }
                Gene gene = (Gene)group.GetFirstSelected().GetData();
                // Sends the gene instance's id, not its gene_id.
                _model.SendC2M_GENE_CROSS(gene.id, 0, s);
                Hide();
                break;
        }
    }

    //刷新主界面
    void UpdateUI()
    {
        //基因列表
        List<Gene> genelist = _model._Genes_Info.ch_gene.genes;
        bool show = false;
        List gos = FindChild<List>("list");
        // Clearing first keeps repeated shows from duplicating items.
        gos.RemoveAllItems(false);
        for (int i = 0; i < genelist.Count; i++)
        {
            List<Peiyang> pys = _model._Gene_Develop_Info.peiyangs;
            Peiyang py = pys.Find(x => x.id == genelist[i].id);
            // Genes with a Peiyang entry of the same id are left out of the list.
            if (py != null) continue;
            cross can = _model.cross_list.Find(x => x.is_self == true && x.ch_gene_id == genelist[i].id);
            // Genes already in one of the player's own cross entries (is_self) are also left out.
            if (can != null) continue;
            GameObject go = gos.AddItem();
            go.SetData(genelist[i]);
            GeneBase genebase = null;
            // Linear search that keeps the first GeneBase whose id equals this gene's gene_id.
            for (int j = 0; j < DB.GeneBaseList.Count; j++)
            {
                if (DB.GeneBaseList[j].id != genelist[i].gene_id) continue;
                genebase = DB.GeneBaseList[j];
                break;
            }
            GameObject icon = go.FindChild("icon");
            icon.SetSprite(_ctrl.GetBorder(genelist[i].quality));
            icon.FindChild("icon").SetSprite(_ctrl.GetIcon(genelist[i].gene_id));
            go.FindChild("name").SetText("普通1239" + genelist[i].level);
            go.FindChild("name_icon").SetText(genebase.title);
            if (genelist[i].star <= 0) icon.FindChild("up").SetActive(false);
            else
            {
                icon.FindChild("up").SetActive(true);
                icon.FindChild("star").SetText(genelist[i].star.ToString());
            }
            string names = string.Empty;
            // Names are joined with no separator, so names "A" and "B" give "AB".
            for (int j = 0; j < genelist[i].jjs.Count; j++)
            {
                names += _ctrl.GetJianjiName(genelist[i].jjs[j]);
            }
            go.FindChild("num").SetText(Lang.GetString("普通201", names));
            // Reset per gene; the marker shows only if a dna entry's id equals this gene's id, and
            // a null id never matches.
            show = false;
            for (int j = 0; j < _model._Genes_Info.ch_gene.dna.Count; j++)
            {
                int? gene_id = _model._Genes_Info.ch_gene.dna[j].id;
                if (gene_id == genelist[i].id)
                {
                    show = true;
                    break;
                }
            }
            go.FindChild("selected").SetActive(show);
        }
    }
}
