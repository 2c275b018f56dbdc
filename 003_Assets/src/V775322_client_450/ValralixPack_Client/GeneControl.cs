/*
 * Runs the client side of the gene feature. It opens the gene panels, turns gene data into display
 * keys and styled names, and keeps two left-side hint flags up to date. OnAppInit subscribes
 * handlers to gene-model and role events: new gene info or a level-up re-runs CheckXieDai, new
 * develop or cross info re-runs CheckPeiyang, and a develop confirmation or a cross result opens
 * the matching panel. The checks read the model field and PluginMM services, and most of them
 * guard against info that has not arrived yet. Buying more gene storage goes through a
 * number-input panel whose callback sends the extend request.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using entity;
using System;
using System.Linq;
using PackGene;
using System.Text;
using PackCounters;

/// <summary>
/// 控制基因功能
/// </summary>
public class GeneControl : Control
{
    /// <summary>
    /// Gene data read by the checks and by ExtendGeneSpace. It is not assigned in this class, so it
    /// must be set before any of those run.
    /// </summary>
    public GeneModel model = null;
    public int _sel_gene_id = -1;

    /// <summary>
    /// Cached panel instances, one per panel type. Each is passed by reference to ShowPanel so it
    /// can reuse or replace the stored panel.
    /// </summary>
    private GeneCarryListPanel _carrylist = null;
    private GeneDevelopRewardPanel _reward = null;
    private GeneReleasePanel _release = null;
    private GeneUpgradePanel _upgrade = null;
    private GeneRecombinePanel _recombine = null;
    private GeneDevelopPanel _develop = null;
    private GeneCarryPanel _carry = null;

    /// <summary>
    /// The cross result has two panels: this one is used when the reward has no bianyi entry, the
    /// next one when it does.
    /// </summary>
    private GeneCrossResultPanel _cross_result = null;
    private GeneCrossNewgenePanel _cross_newgene = null;

    public override void OnAppInit()
    {
        // Two events share updateRedflag and two share updatePeiyangRedflag, so either event alone
        // refreshes the hint.
        PluginMM.gene.model.OnReceiveGeneInfo += updateRedflag;
        PluginMM.role.model.RoleLevelUpEvent += updateRedflag;
        PluginMM.gene.model.OnReceiveDevelopConfirm += ShowRewardPanel;
        PluginMM.gene.model.OnReceiveDevelopInfo += updatePeiyangRedflag;
        PluginMM.gene.model.OnReceiveCrossInfo += updatePeiyangRedflag;
        PluginMM.gene.model.OnReceiveCrossResult += ShowCrossResult;
    } 

    public void ShowCarryListPanel()
    {
        base.ShowPanel<GeneCarryListPanel>(ref _carrylist, true);
    }

    public void ShowRewardPanel()
    {
        base.ShowPanel<GeneDevelopRewardPanel>(ref _reward, true);
    }

    public void ShowReleasePanel()
    {
        base.ShowPanel<GeneReleasePanel>(ref _release, true);
    }

    public void ShowUpgradePanel()
    {
        base.ShowPanel<GeneUpgradePanel>(ref _upgrade, true);
    }

    public void ShowDevelopPanel()
    {
        base.ShowPanel<GeneDevelopPanel>(ref _develop, true);
    }

    public void ShowCarryPanel()
    {
        base.ShowPanel<GeneCarryPanel>(ref _carry, true);
    }

    public void ShowRecombinePanel()
    {
        base.ShowPanel<GeneRecombinePanel>(ref _recombine, true);
    }

    public void ShowCrossResult()
    {
        // Reads the latest cross result stored on the gene model. If no result is stored, nothing
        // is shown.
        M2C_GENE_CROSS_REWARD reward = PluginMM.gene.model._Gene_Cross_Result;
        if (reward == null)
            return;
        if (reward.reward.bianyi == null)
        {
            base.ShowPanel<GeneCrossResultPanel>(ref _cross_result, true);
        }
        else
        {
            int id = reward.reward.bianyi.gene_id;
            base.ShowPanel<GeneCrossNewgenePanel>(ref _cross_newgene, true);
        }
    }

    // 扩展封装基因库存 需要的物品id
    public void ExtendGeneSpace()
    {
        // 格子价格；加封装基因数量上限
        entity.EquipBase item = DB.EquipBaseMap[21010601];
        int ownAmount = PluginMM.packageControl.model.GetEquipNumberByID(21010601, false);
        int id = 21010601;

        CommonBuyInfo info;
        int storeSpareAmount;
        string extransStr = Lang.GetString("gene_extend_space");
        string limitdesc = Lang.GetString("gene_extend_limit_1");
        string titleStr = Lang.GetString("gene_extend_title_1", ownAmount, item.title);
        string unit = Lang.GetString("star");
        string limit_str = Lang.GetString("gene_extend_limit_2");

        // Counts how many extension steps still fit, each step adding function_value1 slots. For
        // example, max 100, current 80 and step 10 give 2; integer division drops any partial
        // step.
        storeSpareAmount = (model._Genes_Info.max_capacity - model._Genes_Info.ch_gene.capacity) / item.function_value1;
        bool isCanBuyStore = storeSpareAmount != 0;

        // Zero steps, including a remaining gap smaller than one step, shows the limit tip and
        // opens no panel.
        if (!isCanBuyStore)
        {
            BaseMM.notice.ShowTip(Lang.GetString("gene_extend_limit_2"), false, false);
            return;
        }

        info = new CommonBuyInfo();
        info.itemid = id;
        info.GetItemDesc = limit_str;
        info.MoneyDesc = unit;
        // The buyer picks a count from 1 to storeSpareAmount, and onExtendGeneSpace receives the
        // chosen count.
        CommonNumberInputPanel.ShowBuy(titleStr, info, 1, storeSpareAmount, extransStr, limitdesc, null, onExtendGeneSpace);
    }

    public string GetGeneColor(int quality, string gene_name)
    {
        string gene_name_color;

        TextStyleId id;

        // Even qualities and any out-of-range value fall back to c301. Only the odd qualities 1,
        // 3, 5, 7 and 9 get their own style.
        switch(quality)
        {
            case 0:
                id = TextStyleId.c301;
                break;
            case 1:
                id = TextStyleId.c501;
                break;
            case 2:
                id = TextStyleId.c301;
                break;
            case 3:
                id = TextStyleId.c401;
                break;
            case 4:
                id = TextStyleId.c301;
                break;
            case 5:
                id = TextStyleId.c101;
                break;
            case 6:
                id = TextStyleId.c301;
                break;
            case 7:
                id = TextStyleId.c701;
                break;
            case 8:
                id = TextStyleId.c301;
                break;
            case 9:
                id = TextStyleId.c201;
                break;
            default:
                id = TextStyleId.c301;
                break;
        }

        gene_name_color = HtmlUtils.SetColor(gene_name, id);

        return gene_name_color;
    }

    public string GetGeneBaseEffectId(int type, int quality)
    {
        // Only types 1 and 2 with a quality in {0,1,3,5,7,9,10} yield a key, built by appending
        // the quality, e.g. type 2 with quality 5 gives "gene_base_gongji_5". Every other pair
        // returns an empty string.
        switch (type)
        {
            case 1:
                switch (quality)
                {
                    case 0:
                    case 1:
                    case 3:
                    case 5:
                    case 7:
                    case 9:
                    case 10:
                        return "gene_base_naili_" + quality;
                    default:
                        return "";
                }
            case 2:
                switch (quality)
                {
                    case 0:
                    case 1:
                    case 3:
                    case 5:
                    case 7:
                    case 9:
                    case 10:
                        return "gene_base_gongji_" + quality;
                    default:
                        return "";
                }
            default:
                return "";
        }
    }

    /// <summary>
    /// Always returns two keys. The first depends on whether values 1 and 4 are present, the second
    /// on values 3 and 2. For example, [1,2] gives "gene_jj_xiaojing" and "gene_jj_suyao", and an
    /// empty list gives "gene_jj_nosetting" twice.
    /// </summary>
    public List<string> GetGeneJianjiEffectId(List<int> jjs)
    {
        string attr1 = string.Empty;
        string attr2 = string.Empty;

        if (jjs.Contains(1) && jjs.Contains(4))
            attr1 = "gene_jj_miaozhun";
        else
            if (jjs.Contains(1) && !jjs.Contains(4))
                attr1 = "gene_jj_xiaojing";
            else
                if (!jjs.Contains(1) && jjs.Contains(4))
                    attr1 = "gene_jj_xiangjin";
                else
                    if (!jjs.Contains(1) && !jjs.Contains(4))
                        attr1 = "gene_jj_nosetting";

        if (jjs.Contains(3) && jjs.Contains(2))
            attr2 = "gene_jj_hualing";
        else
            if (jjs.Contains(3) && !jjs.Contains(2))
                attr2 = "gene_jj_anmie";
            else
                if (!jjs.Contains(3) && jjs.Contains(2))
                    attr2 = "gene_jj_suyao";
                else
                    if (!jjs.Contains(3) && !jjs.Contains(2))
                        attr2 = "gene_jj_nosetting";

        List<string> desc_list = new List<string> { attr1, attr2 };

        return desc_list;
    }

    /// <summary>
    /// Values 1 to 4 map to keys, and anything else returns an empty string.
    /// </summary>
    public string GetJianjiName(int jianji)
    {
        string name = "";

        switch (jianji)
        {
            case 1:
                name = "gene_jj_body1";
                break;
            case 2:
                name = "gene_jj_body2";
                break;
            case 3:
                name = "gene_jj_spirit1";
                break;
            case 4:
                name = "gene_jj_spirit2";
                break;
            default:
                break;
        }

        return name;
    }

    public string GetBorder(int quality)
    {
        int iconborder;
        string icon_frame = "";

        // Quality 0 gets frame 1, and other qualities share frames in pairs through integer
        // division. Quality 1 gives 2, qualities 2 and 3 give 3, and 9 gives 6.
        if (quality == 0) iconborder = 1;
        else iconborder = quality / 2 + 2;
        icon_frame = "gene_icon_frame_" + iconborder;

        return icon_frame;
    }

    public string GetIcon(int gene_id)
    {
        // Uses the type of the first GeneBaseList entry with this id, e.g. type 3 gives
        // "gene_icon_3".
        int icon_type = DB.GeneBaseList.Find(x => x.id == gene_id).type;
        string icon_name = "gene_icon_" + icon_type;
        return icon_name;
    }

    /// <summary>
    /// Returns true only when a gene exists whose id matches no dna slot id, and an empty slot is
    /// already unlocked at the role's level.
    /// </summary>
    public bool CheckXieDai() //true/false 有/没有
    {
        if(model._Genes_Info == null)
            return false;
        bool all_carried = true;
        List<PackGene.Gene> g = model._Genes_Info.ch_gene.genes;

        // A gene counts as carried if any dna slot holds its id. An empty gene list leaves
        // all_carried true, so the method returns false.
        for(int i = 0; i < g.Count; ++i)
        {
            bool had_gene = false;
            int id = g[i].id;
            for(int j = 0; j < model._Genes_Info.ch_gene.dna.Count; ++j)
            {
                if(id == model._Genes_Info.ch_gene.dna[j].id)
                {
                    had_gene = true;
                    break;
                }
            }
            if (!had_gene)
            {
                all_carried = false;
            }
        }

        if (all_carried)
            return false;

        List<PackGene.GeneUnit> dna = model._Genes_Info.ch_gene.dna;
        int level = PluginMM.role.model.role.level;

        for(int i = 0; i < dna.Count; ++i)
        {
            // A slot qualifies when it holds no id and its open_lv does not exceed the current
            // role level.
            if (dna[i].id == null && dna[i].open_lv <= level)
                return true;
        }
        return false;
    }

    public void updateRedflag()
    {
        bool show;
        // Until function 263 is open, this returns without touching the flag, so an earlier flag
        // value stays as it was.
        if (!PluginMM.func_open.IsFuncOpen(263))
        {
            return;
        }
        show = CheckXieDai();
        if (show)
        {
            FriendPanel.AddLeftFlags("hint_gene", true);
        }
        else
        {
            FriendPanel.AddLeftFlags("hint_gene", false);
        }
    }

    public void updatePeiyangRedflag()
    {
        bool show;
        if (!PluginMM.func_open.IsFuncOpen(263))
        {
            return;
        }
        show = CheckPeiyang();
        if (show)
        {
            FriendPanel.AddLeftFlags("hint_gene_peiyang", true);
        }
        else
        {
            FriendPanel.AddLeftFlags("hint_gene_peiyang", false);
        }
    }

    public bool CheckPeiyang() //true/false 有/没有
    {
        bool show = false;
        // The culture check runs first. The cross check runs only if the culture check finds
        // nothing.
        if (CheckCultureFlag())
        {
            show = true;
        }
        else
        {
            if (CheckCrossFlag())
            {
                show = true;
            }
            else
            {
                show = false;
            }
        }
        return show;
    }

    public bool CheckCultureFlag()
    {
        if (model._Gene_Develop_Info == null)
        {
            return false;
        }

        // The highest pos in config_price sets how many develop positions are scanned.
        int max_pos = 0;
        for (int i = 0; i < model._Gene_Develop_Info.config_price.Count; ++i)
        {
            if (model._Gene_Develop_Info.config_price[i].pos > max_pos)
                max_pos = model._Gene_Develop_Info.config_price[i].pos;
        }

        for (int pos = 1; pos <= max_pos; ++pos)
        {
            PackGene.Peiyang temp = new PackGene.Peiyang();
            temp.id = 0;
            temp.pos = pos;
            temp.end_time = 0;
            temp.is_open = false;
            // Positions up to opened_num count as open. For each position, a matching entry from
            // config_price and peiyangs fills the temp record, and a later match overwrites an
            // earlier one.
            if (pos <= model._Gene_Develop_Info.opened_num)
                temp.is_open = true;

            for (int i = 0; i < model._Gene_Develop_Info.config_price.Count; ++i)
            {
                if (model._Gene_Develop_Info.config_price[i].pos == pos)
                    temp.price = model._Gene_Develop_Info.config_price[i].price;
            }

            for (int i = 0; i < model._Gene_Develop_Info.peiyangs.Count; ++i)
            {
                if (model._Gene_Develop_Info.peiyangs[i].pos == pos)
                {
                    temp.end_time = model._Gene_Develop_Info.peiyangs[i].end_time;
                    temp.id = model._Gene_Develop_Info.peiyangs[i].id;
                }
            }

            // Only open positions and the one just past them are checked. With opened_num 2 and
            // max_pos 4, positions 1 to 3 are checked and 4 is skipped.
            if (pos > model._Gene_Develop_Info.opened_num + 1)
                continue;

            // An occupied position flags once its end_time has passed on the server clock. An
            // empty position flags only if it is open, so an empty next-to-open position never
            // flags.
            if (temp.id != 0)
            {
                if (temp.end_time <= TimeUtils.GetServerTimeSec())
                    return true;
            }
            else if (temp.is_open == true)
            {
                return true;
            }
        }

        return false;
    }

    public bool CheckCrossFlag()
    {
        int time_of_week;
        uint left_times;
        if (model._Gene_Develop_Info != null)
        {
            // Uses the local clock, and maps DayOfWeek so that Sunday (0) becomes 7 to match
            // cross_days. When develop info is missing, this day check is skipped.
            System.DateTime dt = System.DateTime.Now;
            time_of_week = (int)dt.DayOfWeek;
            if (!model.cross_days.Contains(time_of_week == 0 ? 7 : time_of_week))
            {
                return false;
            }
        }
        PackCounters.counter c = PluginMM.counter.GetCounter(92);
        // Remaining uses are now_storeup_count minus count, as an unsigned value.
        left_times = c.now_storeup_count - c.count;
        if (left_times != 0 && model._Gene_Develop_Info != null && model._Genes_Info != null)
        {
            List<PackGene.Gene> genelist = model._Genes_Info.ch_gene.genes;
            int count_gene = 0;

            // A gene counts as available when it is not in any peiyang entry and has no own cross
            // entry, that is, one with is_self set for this ch_gene_id.
            for (int i = 0; i < genelist.Count; ++i)
            {
                int gene_id = genelist[i].id;
                PackGene.Peiyang peiyang = model._Gene_Develop_Info.peiyangs.Find(x => x.id == gene_id);
                if (peiyang != null)
                    continue;

                PackGene.cross self_cross = model.cross_list.Find(x => x.is_self == true && x.ch_gene_id == gene_id);
                if (self_cross == null)
                    count_gene++;
            }

            if (count_gene > 0)
                return true;
        }

        // Even without remaining uses, any own cross entry with a non-zero status raises the flag.
        for (int i = 0; i < model.cross_list.Count; ++i)
        {
            PackGene.cross c_temp = model.cross_list[i];
            if (c_temp.is_self == true && c_temp.status != 0)
                return true;
        }

        return false;
    }

    private void onExtendGeneSpace(int value)
    {
        // Sends the count chosen in the number-input panel opened by ExtendGeneSpace.
        model.SendC2M_GENE_PACKAGE_EXTEND(value);
    }
}
