/*
 * Draws a panel of gene slots from the gene model and handles clicks on them. OnShow subscribes to
 * two model events, resets to the carried tab and redraws, while OnHide unsubscribes. UpdateUI
 * binds each visible slot child to a dna entry, so OnClick can read that entry back from the
 * clicked object. A click opens the list panel for a slot that is filled or opened, shows a level
 * tip, or asks to confirm an open request. The tab buttons switch show_type and redraw.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public partial class GeneCarryPanel : mygui2.MyPanel2
{
    GeneModel _model;
    /// <summary>
    /// 0 shows dna entries 0–9 and 1 shows entries 10–19, and both views reuse the same ten slot
    /// children.
    /// </summary>
    int show_type;
    protected override void OnInit()
    {
        _model = PluginMM.gene.model;
    }   
    protected override void OnShow()
    {
        // These handlers are removed in OnHide, so a hidden panel gets no redraws and repeated
        // shows don't stack handlers.
        _model.OnReceiveGeneInfo += UpdateUI;
        _model.OnReceiveXiedai += UpdateXiedaiWord;
        show_type = 0;
        UpdateUI();
        // Turns on the first toggle so the tab strip matches show_type 0 set above.
        FindChild("GeneCarryPanel/Gene/Right/Tabs", false, true).GetComponent<UnityEngine.UI.ToggleGroup>().GetAllToggles()[0].isOn = true;
    }
    protected override void OnHide()
    {
        _model.OnReceiveGeneInfo -= UpdateUI;
        _model.OnReceiveXiedai -= UpdateXiedaiWord;
    }
    protected override void OnClick(string id)
    {
        // Tab ids start with "Tabs", so they never enter this branch and only reach the checks
        // below.
        if (id.StartsWith("Gene"))
        {
            int player_lv = PluginMM.role.model.role.level;
            var data = mygui_ext.FindData<PackGene.GeneUnit>(_cur_sender);
            int? id1 = data.id;
            // A filled or already opened slot goes to the list panel first, so the level and cost
            // checks apply only to closed, empty slots.
            if ((id1.HasValue && id1 > 0) || data.opened == 1)
            {
                GeneCarryListPanel.ShowPanel(data.pos, data.id.HasValue ? data.id.Value : 0);
            }
            else if (player_lv < data.open_lv)
            {
                BaseMM.notice.ShowTip(Lang.GetString(L.GENE_ITEM_UNLOCK, data.open_lv));
            }
            else if (data.gold > 0)
            {
                string title = "";
                string msg = Lang.GetString(L.GENE_DIAMONE_CURE, data.gold, data.silver);
                // The request is sent only if the player confirms, and it carries the position
                // captured from this click.
                Action action = () =>
                {
                    _model.SendC2M_GENE_XIEDAI_OPEN(data.pos);
                };
                CommonMessagePanel.ShowYesNo(title, msg, action, null);
            }
            else
            {
                string title = "";
                string msg = Lang.GetString(L.GENE_SLIVER_CURE, data.silver);
                Action action = () =>
                {
                    _model.SendC2M_GENE_XIEDAI_OPEN(data.pos);
                };
                CommonMessagePanel.ShowYesNo(title,msg , action, null);
            }
        }
        if (id == "Tabs_CarryingGene")
        {
            show_type = 0;
            UpdateUI();
        }
        else if (id == "Tabs_GeneLibrary")
        {
            show_type = 1;
            UpdateUI();
        }
    }
    void UpdateXiedaiWord()
    {
        BaseMM.notice.ShowTip(Lang.GetString(L.GENE_XIEAI));
    }
    void UpdateUI()
    {
        // Nothing is drawn until the model has received gene info.
        if (_model._Genes_Info == null)
            return;
        if (show_type != 0)
        {
            FindChild("Gene/Right/Title_Library", false, true).SetActive(true);
            mygui_ext.SetRawImage(FindChild("Gene/Right/RawImage_Bg", false, true), "gene_library_bg");
        }
        else
        {
            FindChild("Gene/Right/Title_Library", false, true).SetActive(false);
            mygui_ext.SetRawImage(FindChild("Gene/Right/RawImage_Bg", false, true), "gene_carry_bg");
        }
        // If the function is closed, the tab strip and its background are hidden and the player
        // can't switch views.
        bool is_open = PluginMM.func_open.IsFuncOpen(328);
        FindChild("Gene/Right/TabsBg", false, true).SetActive(is_open);
        FindChild("GeneCarryPanel/Gene/Right/Tabs", false, true).SetActive(is_open);

        var data = _model._Genes_Info.ch_gene.dna;
        // Sorts the model's own list in place by pos, so index i lines up with slot order.
        data.Sort((a,b) => a.pos.CompareTo(b.pos));
        var pos_all = FindChild("Gene/Right/List", false, true);
        var gem_list = _model._Genes_Info.ch_gene.genes;

        // Stays true only if every owned gene's id appears in some dna entry, and it is also true
        // when no genes are owned. When true, no empty slot shows a red point.
        bool all_carried = true;
        for (int g = 0; g < gem_list.Count; g++)
        {
            bool carried = false;
            for (int j = 0; j < _model._Genes_Info.ch_gene.dna.Count; j++)
            {
                if (gem_list[g].id == _model._Genes_Info.ch_gene.dna[j].id)
                {
                    carried = true;
                    break;
                }
            }
            if (!carried)
                all_carried = false;
        }

        int player_lv = PluginMM.role.model.role.level;
        for (int i = 0; i < 20; i++)
        {
            if (show_type == 0 && i >= 10)
                continue;
            if (show_type == 1 && i < 10)
                continue;
            // For example, in the library view i = 12 gives slot 2 and child "Gene3", bound to
            // data[12].
            int slot = show_type == 1 ? i - 10 : i;
            var t = mygui_ext.FindChild(pos_all, "Gene" + (slot + 1), false, true);
            // Only the library view checks the count. With 15 entries, i = 15–19 hides Gene6 to
            // Gene10.
            if (show_type == 1 && i >= data.Count)
            {
                t.SetActive(false);
                continue;
            }
            t.SetActive(true);
            mygui_ext.SetData(t, data[i]);
            int? have_id = data[i].id;
            bool is_empty = !have_id.HasValue || have_id <= 0;
            if (is_empty)
            {
                mygui_ext.FindChild(t, "Star", false, true).SetActive(false);
                mygui_ext.FindChild(t, "Text_Level", false, true).SetActive(false);
                mygui_ext.FindChild(t, "IconImages", false, true).SetActive(false);
                // The red point shows only when some gene is uncarried, the id is null rather than
                // zero or negative, and the player meets open_lv.
                bool locked = all_carried || have_id.HasValue || data[i].open_lv > player_lv;
                mygui_ext.FindChild(t, "RedPoint", false, true).SetActive(!locked);
                bool open = data[i].opened == 1;
                mygui_ext.FindChild(t, "UnknownImage", false, true).SetActive(open);
                mygui_ext.FindChild(t, "lockedImage", false, true).SetActive(!open);
                continue;
            }

            PackGene.Gene item = null;
            for (int j = 0; j < gem_list.Count; j++)
            {
                if (gem_list[j].id == have_id)
                {
                    item = gem_list[j];
                    break;
                }
            }
            if(item == null)
            {
                Debug.LogError("null gene:"+data[i].id+"\n位置");
                // Returning here leaves every later slot as it was last drawn.
                return;
            }
            if (item.star > 0)
            {
                mygui_ext.FindChild(t, "Star", false, true).SetActive(true);
                mygui_ext.SetText(mygui_ext.FindChild(t, "Text_Star", false, true), item.star.ToString());
            }
            else
            {
                mygui_ext.FindChild(t, "Star", false, true).SetActive(false);
            }
            if (item.level > 0)
            {
                mygui_ext.FindChild(t, "Text_Level", false, true).SetActive(true);
                mygui_ext.SetText(mygui_ext.FindChild(t, "Text_Level", false, true), "Lv." + item.level);
            }
            else
            {
                mygui_ext.FindChild(t, "Text_Level", false, true).SetActive(false);
            }

            // The slot's border sprite comes from the gene's quality and its icon from gene_id.
            // The red point, unknown image and lock image are all hidden.
            mygui_ext.SetSprite(t, PluginMM.gene.GetBorder(item.quality));
            mygui_ext.FindChild(t, "RedPoint", false, true).SetActive(false);
            mygui_ext.FindChild(t, "IconImages", false, true).SetActive(true);
            mygui_ext.SetSprite(mygui_ext.FindChild(t, "IconImages", false, true),PluginMM.gene.GetIcon(item.gene_id));
            mygui_ext.FindChild(t, "UnknownImage", false, true).SetActive(false);
            mygui_ext.FindChild(t, "lockedImage", false, true).SetActive(false);
        }
    }
}
