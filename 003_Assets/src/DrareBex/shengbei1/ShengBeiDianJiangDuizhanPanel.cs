/*
 * Draws a three-player match result panel from the shengbei model's player list and redraws
 * whenever the model raises EventDianJiangUpdate. OnShow subscribes and draws once, and OnHide
 * unsubscribes. UpdateUI sorts the players by rank and treats the first three as the headline
 * players. It splits the rest into two lists by zhenying, and UpdateJiang fills each list row
 * using GetNickColor. OnClick closes the panel and notifies the model, or opens a help text.
 */
using PackDianjiang;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class ShengBeiDianJiangDuizhanPanel : mygui2.MyPanel2
{
    private ShengBeiModel _model;

    public int usertype;
    public string unique_key;
    public bool bHasBg;

    protected override void OnInit()
    {
        // _model is taken from the model once here, so UpdateUI reads the player list through it.
        _model = PluginMM.shengbei.model;
        // The local role's key, compared against player entries to set usertype and to pick name
        // colors.
        unique_key = PluginMM.role.model.role.unique_key;
    }

    protected override void OnShow()
    {
        // Subscribing before the first draw means later model updates redraw the panel until
        // OnHide removes the handler.
        PluginMM.shengbei.model.EventDianJiangUpdate += UpdateUI;
        UpdateUI();
    }

    protected override void OnHide()
    {
        // The dynamic_pk connection is dropped only when the current scene is not the shengbei
        // scene.
        if (PluginMM.shengbei.IsCurrentShengBeiScene() != true)
        {
            PluginMM.dynamic_pk.Disconnect();
        }
        PluginMM.shengbei.model.EventDianJiangUpdate -= UpdateUI;
        base.Hide();
    }

    private void UpdateUI()
    {
        jiang info_self = null;
        jiang info_enemy = null;
        jiang info_enemy2 = null;
        // Fewer than three players leaves nothing drawn, because indexes 0 to 2 are read below.
        if (_model._playerlist == null || _model._playerlist.all_players.Count < 3)
        {
            return;
        }

        // Status 1 returns before any widget changes, so the panel keeps whatever it last showed.
        if (_model._playerlist.status == 1)
        {
            return;
        }

        // Status 2 hides both victory markers and the close button and shows enemy_bg with the
        // skill-choice text.
        if (_model._playerlist.status == 2)
        {//副本界面
            FindChild("victory1", false, true).SetActive(false);
            FindChild("victory2", false, true).SetActive(false);
            FindChild("close_btn", false, true).SetActive(false);
            FindChild("enemy_bg", false, true).SetActive(true);
            mygui_ext.SetText(FindChild("enemy_bg", false, true), Lang.GetString("M_DIANJIANG_CHOOSE_SKILLS"));
        }

        // Status 3 shows the close button, and win == 1 selects victory1, while any other value
        // selects victory2.
        if (_model._playerlist.status == 3)
        {
            FindChild("close_btn", false, true).SetActive(true);
            FindChild("enemy_bg", false, true).SetActive(false);
            //胜利条件
            if (_model._playerlist.win == 1)
            {
                FindChild("victory1", false, true).SetActive(true);
                FindChild("victory2", false, true).SetActive(false);
            }
            else
            {
                FindChild("victory2", false, true).SetActive(true);
                FindChild("victory1", false, true).SetActive(false);
            }
        }

        //先排序
        _model._playerlist.all_players.Sort((a, b) => a.rank.CompareTo(b.rank));

        // The rank sort above reorders the model's own list in place. With ranks 3,1,2,5 the rank
        // 1 entry becomes self and ranks 2 and 3 become the two enemies.
        info_self = _model._playerlist.all_players[0];
        info_enemy = _model._playerlist.all_players[1];
        info_enemy2 = _model._playerlist.all_players[2];

        if (unique_key == info_self.unique_key || unique_key == info_enemy.unique_key || unique_key == info_enemy2.unique_key)
        {
            // usertype becomes 2 only when the local key matches one of the three headline
            // players, and is otherwise left unchanged.
            this.usertype = 2;
        }

        //1我方手下列表
        List<jiang> our_list = new List<jiang>();
        //2对方手下列表
        List<jiang> enemy_list = new List<jiang>();

        // Entries from index 3 onward go to our_list when zhenying is 1, and to enemy_list for any
        // other value.
        for (int i = 3; i < _model._playerlist.all_players.Count ; i ++)
        {
            //转换信息为可用集合
            if (_model._playerlist.all_players[i].zhenying == 1)
            {
                our_list.Add(_model._playerlist.all_players[i]);
            }
            else
            {
                enemy_list.Add(_model._playerlist.all_players[i]);
            }
        }

        //排序
        our_list.Sort((a, b) => -a.fight_capacity.CompareTo(b.fight_capacity));
        // Negating the comparison sorts by descending fight_capacity, so 1200 comes before 900.
        enemy_list.Sort((a, b) => -a.fight_capacity.CompareTo(b.fight_capacity));

        GameObject jueying_txts = FindChild("jueying_txt", false, true);
        mygui_ext.SetText(jueying_txts, info_self.nick);

        GameObject txts5 = FindChild("txt_monster", false, true);
        mygui_ext.SetText(txts5, info_enemy.nick + "\n" + info_enemy2.nick);

        //更新ourlist
        List list = FindChild<List>("oura_list", false, true);
        // bHasBg starts true before the first list and flips once per row in UpdateJiang. It is
        // not reset before enemy_list, so the flipping carries over into the second list.
        bHasBg = true;
        list.UpdateItems<jiang>(our_list, UpdateJiang);

        list = FindChild<List>("enenmy_list", false, true);
        list.UpdateItems<jiang>(enemy_list, UpdateJiang);
    }

    private void UpdateJiang(GameObject obj, jiang jiang)
    {
        bHasBg = !bHasBg;

        //==设置将的主元名字==       
        mygui_ext.SetTextAndColor(mygui_ext.FindChild(obj, "name_txt", false, true), jiang.nick, GetNickColor(jiang));

        //==主将头像==     
        mygui_ext.SetSprite(mygui_ext.FindChild(obj, "head_icon", false, true), EntityUtils.GetProfIconName(jiang.appear.prof));

        // The battle-force text uses the "FC" format with fight_capacity and the same color as the
        // name.
        mygui_ext.SetTextAndColor(mygui_ext.FindChild(obj, "battleforce_txt", false, true), Lang.GetString("FC", jiang.fight_capacity), GetNickColor(jiang));
    }

    /// <summary>
    /// Players with zhenying 1 get a fixed RGB color when they are the local player and white
    /// otherwise. Players with zhenying 2 get white when they are the local player and another
    /// fixed color otherwise. Any other zhenying gets white.
    /// </summary>
    private Color GetNickColor(jiang info)
    {
        if (info.zhenying == 1)
        {
            if (info.unique_key == unique_key)
            {
                return new Color(0.99609375f, 0.796875f, 0);
            }
            else
            {
                return Color.white;
            }
        }
        else if (info.zhenying == 2)
        {
            if (info.unique_key == unique_key)
            {
                return Color.white;
            }
            else
            {
                return new Color(0.2578125f, 0.76171875f, 0.99609375f);
            }
        }

        return Color.white;
    }
    protected override void OnClick(string id)
    {
        Debug.Log("ShengBeiModel: click openbox " + id);
        string obj = id;
        if (obj == "close_btn")
        {
            // Closing hides the panel first, then sends the pre-end rank request and shows the
            // war-end event.
            OnHide();
            PluginMM.shengbei.model.SendC2B_SHENBEIWAR_PRE_END_RANK();
            PluginMM.shengbei.ShowEventWarEnd();
            return;
        }

        if (obj == "help_btn")
        {
            CommonHelpPanel.ShowHelp(Lang.GetString("SHENGBEI_DUIZHAN_EXPLAIN"));
            return;
        }
    }
}
