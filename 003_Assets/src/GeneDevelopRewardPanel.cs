using System;
using UnityEngine;

public class GeneDevelopRewardPanel : mygui2.MyPanel2
{
    /// <summary>
    /// Shared gene model, cached in OnInit; UpdateUI reads both the owned gene list and the latest
    /// develop reward from it.
    /// </summary>
    GeneModel _model;

    protected override void OnInit()
    {
        this._model = PluginMM.gene.model;
    }

    /// <summary>
    /// Rebuilds the display on every show, so the model's reward must already hold the result to
    /// present before the panel is shown.
    /// </summary>
    protected override void OnShow()
    {
        this.UpdateUI();
    }

    protected override void OnHide()
    {
    }

    /// <summary>
    /// Only the "ok" button is handled; any other id is ignored.
    /// </summary>
    protected override void OnClick(string id)
    {
        if (id == "ok")
        {
            this.Hide();
        }
    }

    private void UpdateUI()
    {
        // 获取基因信息
        PackGene.Gene gene = null;
        // Linear search for the owned gene whose id equals the reward's ch_gene_id; the first
        // match wins.
        for (int index = 0; index < this._model._Genes_Info.ch_gene.genes.Count; index++)
        {
            if (this._model._Genes_Info.ch_gene.genes[index].id == this._model._Gene_Develop_Reward.reward.ch_gene_id)
            {
                gene = this._model._Genes_Info.ch_gene.genes[index];
                break;
            }
        }
        // If no owned gene matches, the panel returns early and its widgets keep whatever they
        // showed before.
        if (gene == null)
            return;

        GameObject obj2 = this.FindChild("gene/cell", false, true);
        mygui_ext.SetSprite(mygui_ext.FindChild(obj2, "frame", false, true), PluginMM.gene.GetBorder(gene.quality));
        mygui_ext.SetSprite(mygui_ext.FindChild(obj2, "config/back", false, true), PluginMM.gene.GetIcon(gene.gene_id));

        GameObject go = this.FindChild("info/box/content", false, true);

        // 获取基因基础信息
        entity.GeneBase gbase = null;
        // This loop has no break, so if several entries share the id the last one is kept.
        for (int i = 0; i < DB.GeneBaseList.Count; i++)
        {
            if (DB.GeneBaseList[i].id == gene.gene_id)
            {
                gbase = DB.GeneBaseList[i];
            }
        }
        if (gbase == null)
            return;

        mygui_ext.SetText(mygui_ext.FindChild(go, "name", false, true), PluginMM.gene.GetGeneColor(gene.quality, gbase.title));

        string text = string.Empty;
        // Each reward part that is present adds one line to the description, in this order:
        // cz_times, jjs, exp, then stars.
        if (this._model._Gene_Develop_Reward.reward.cz_times != 0)
        {
            text = text + Lang.GetString("###L1244350", new object[]
            {
                this._model._Gene_Develop_Reward.reward.cz_times
            }) + "\n";
        }

        if (this._model._Gene_Develop_Reward.reward.jjs.Count > 0)
        {
            // 添加技能
            string arg = string.Empty;
            for (int i = 0; i < this._model._Gene_Develop_Reward.reward.jjs.Count; i++)
            {
                // Names are joined with no separator before being formatted into a single line.
                arg += PluginMM.gene.GetJianjiName(this._model._Gene_Develop_Reward.reward.jjs[i]);
            }
            text = text + Lang.GetString("###L1244382", new object[]
            {
                arg
            }) + "\n";
        }

        if (this._model._Gene_Develop_Reward.reward.exp != 0)
        {
            // When the experience changed the level, the old and new levels are shown instead of
            // the experience amount; for example, old 3 and new 4 gives the level line, while old
            // 3 and new 3 gives the exp line.
            if (this._model._Gene_Develop_Reward.reward.new_level != this._model._Gene_Develop_Reward.reward.old_level)
            {
                text = text + Lang.GetString("###L1244330", new object[]
                {
                    this._model._Gene_Develop_Reward.reward.old_level,
                    this._model._Gene_Develop_Reward.reward.new_level
                }) + "\n";
            }
            else
            {
                text = text + Lang.GetString("###L1244335", new object[]
                {
                    this._model._Gene_Develop_Reward.reward.exp
                }) + "\n";
            }
        }

        if (this._model._Gene_Develop_Reward.reward.add_star > 0)
        {
            if (this._model._Gene_Develop_Reward.reward.old_quality != this._model._Gene_Develop_Reward.reward.new_quality)
            {
                // The key is built by appending new_quality to the prefix, so each quality value
                // selects its own string; no newline is added after it.
                text += Lang.GetString("###L55015" + this._model._Gene_Develop_Reward.reward.new_quality);
            }
            else
            {
                text = text + Lang.GetString("###L1244340", new object[]
                {
                    this._model._Gene_Develop_Reward.reward.old_star,
                    this._model._Gene_Develop_Reward.reward.new_star
                }) + "\n";
            }
        }

        // Strips leading and trailing newlines, which removes the one left after the last appended
        // line.
        text = text.Trim(new char[]
        {
            '\n'
        });
        mygui_ext.SetText(mygui_ext.FindChild(go, "desc", false, true), text);

        // A nonzero power gain shows "name/xing" and writes the gain; otherwise "name/xing" is
        // hidden and "fight/fc" keeps its earlier text.
        if (this._model._Gene_Develop_Reward.reward.add_fc != 0)
        {
            mygui_ext.FindChild(go, "name/xing", false, true).SetActive(true);
            mygui_ext.SetText(mygui_ext.FindChild(go, "fight/fc", false, true), this._model._Gene_Develop_Reward.reward.add_fc.ToString());
        }
        else
        {
            mygui_ext.FindChild(go, "name/xing", false, true).SetActive(false);
        }
    }
}
