/*
 * Shows the result of a gene cross: each time the panel opens, it reads the cross result from the
 * gene model cached in OnInit and fills three areas. The left area shows the other side's gene
 * from reward.other, the middle lists what the reward added, and the right shows the player's own
 * gene, found by id in the model's gene list. OnInit has to run before OnShow, because UpdateUI
 * reads _model. The only button handled is btn_close, which hides the panel.
 */
using System;
using entity;

public class GeneCrossResultPanel : mygui2.MyPanel2
{

    /// <summary>
    /// Set once in OnInit. UpdateUI reads both the cross result and the gene list from it.
    /// </summary>
    private GeneModel _model;

    protected override void OnInit()
    {
        this._model = PluginMM.gene.model;
    }

    protected override void OnShow()
    {
        // Rebuilds the panel on every show, so a new cross result replaces what was shown before.
        this.UpdateUI();
    }

    protected override void OnHide()
    {
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "btn_close":
                this.Hide();
                break;

        }
    }

    private void UpdateUI()
    {
        var reward = this._model._Gene_Cross_Result.reward;
        // Looks for the first gene whose id equals reward.ch_gene_id.
        var mygene = this._model._Genes_Info.ch_gene.genes.Find(x => x.id == reward.ch_gene_id);
        if (mygene == null)
        {
            // Returns before any widget is touched, so all three areas keep what they showed last
            // time, including the left side.
            return;
        }
        var txt = string.Empty;
        {
            var left = this.FindChild("img_gene_bg", false, true);
            var icon = left.FindChild("img_boder");
            mygui_ext.SetSprite(icon.FindChild("img_uinuse"), PluginMM.gene.GetIcon(reward.other.gene_id));
            mygui_ext.SetSprite(icon, PluginMM.gene.GetBorder(reward.other.gene_info.quality));
            // A star count of zero or less hides the star badge instead of showing a number.
            if (reward.other.gene_info.star <= 0)
            {
                icon.FindChild("img_star_bg").SetActive(false);
            }
            else
            {
                icon.FindChild("img_star_bg").SetActive(true);
                mygui_ext.SetText(icon.FindChild("txt_num"), reward.other.gene_info.star.ToString());
            }
            txt = string.Empty;
            // Joins the names of all jjs entries with no separator, so two entries named "A" and
            // "B" give "AB".
            for (int i = 0; i < reward.other.gene_info.jjs.Count; i++)
            {
                txt += PluginMM.gene.GetJianjiName(reward.other.gene_info.jjs[i]);
            }
            mygui_ext.SetText(left.FindChild("panel_role_info/txt_name"), reward.other.nick);
            mygui_ext.SetText(left.FindChild("txt_name"), Lang.GetString("{0}", txt));
        }
        {
            var left = this.FindChild("panel_reward_info", false, true);
            txt = string.Empty;
            // Each nonzero reward part adds one line ending in a newline. Parts that are zero add
            // nothing, so only what changed is listed.
            if (reward.cz_times != 0)
            {
                txt += Lang.GetString("[A4E88F]+{0}[-]", reward.cz_times) + "\n";
            }

            if (reward.jjs.Count != 0)
            {
                var jjTxt = string.Empty;
                for (int i = 0; i < reward.jjs.Count; i++)
                {
                    jjTxt += PluginMM.gene.GetJianjiName(reward.jjs[i]);
                }
                txt += Lang.GetString("{0}", jjTxt) + "\n";
            }

            if (reward.exp != 0)
            {
                // If the level changed, shows the old and new levels. Otherwise it shows only the
                // exp amount.
                if (reward.new_level != reward.old_level)
                {
                    txt += Lang.GetString("[7ECCF2]+{0}→{1}级[-]", reward.old_level, reward.new_level) + "\n";
                }
                else
                {
                    txt += Lang.GetString("[9EAAD9]+{0}", reward.exp) + "\n";
                }
            }

            if (reward.add_star > 0)
            {
                // If the quality changed, shows the new quality instead of the old and new stars.
                if (reward.old_quality != reward.new_quality)
                {
                    txt += Lang.GetString("[A4E88F]+" + reward.new_quality);
                }
                else
                {
                    txt += Lang.GetString("[A4E88F]+{0}→{1}级[-]", reward.old_star, reward.new_star) + "\n";
                }
            }

            // Removes the trailing newline left by the last part. If no part applied, the text
            // stays empty.
            txt = txt.Trim('\n');
            mygui_ext.SetText(left.FindChild("panel_jj_bg/txt_jj"), txt);

            // When add_fc is zero, sp_buff_jl is hidden and txt_reward_jl is left unchanged.
            if (reward.add_fc != 0)
            {
                left.FindChild("txt_reward_jl").SetText(reward.add_fc.ToString());
                left.FindChild("sp_buff_jl").SetActive(true);
            }
            else
            {
                left.FindChild("sp_buff_jl").SetActive(false);
            }
        }
        {
            var right = this.FindChild("img_gene_bg2", false, true);
            var icon = right.FindChild("img_boder");
            // Matches the left side, but uses the player's own gene entry and the role's nick.
            if (mygene.star <= 0)
            {
                icon.FindChild("img_star_bg").SetActive(false);
            }
            else
            {
                icon.FindChild("img_star_bg").SetActive(true);
                mygui_ext.SetText(icon.FindChild("txt_num"), mygene.star.ToString());
            }
            mygui_ext.SetText(right.FindChild("panel_role_info/txt_name"), PluginMM.role.model.role.nick);
            mygui_ext.SetSprite(icon, PluginMM.gene.GetBorder(mygene.quality));
            mygui_ext.SetSprite(icon.FindChild("img_uinuse"), PluginMM.gene.GetIcon(mygene.gene_id));
            txt = string.Empty;
            for (int i = 0; i < mygene.jjs.Count; i++)
            {
                txt += PluginMM.gene.GetJianjiName(mygene.jjs[i]);
            }
            mygui_ext.SetText(right.FindChild("txt_name"), Lang.GetString("{0}", txt));
        }
    }
}
