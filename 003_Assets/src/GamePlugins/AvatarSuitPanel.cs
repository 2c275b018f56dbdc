/*
 * Shows one avatar suit's four parts (horse, head, body, wing), how many of them the player owns,
 * and the suit's two bonus tiers. ShowPanel stores the suit id before Show, because OnShow
 * rebuilds the view at once from that id. While shown, the panel redraws on every
 * EventShizhuangUpdate and unsubscribes on hide. The two buttons send the same fetch request with
 * tier 2 or 4, matching the tier values UpdateUI looks for in the suit's fetcheds list.
 */
using entity;
using mygui2;
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;


    public class AvatarSuitPanel : MyPanel2
    {
        /// <summary>
        /// Set only by ShowPanel; UpdateUI looks up the suit definition and the server-side suit
        /// state by this id.
        /// </summary>
        int suit_id;
        protected override void OnInit()
        {
        }

        protected override void OnClick(string id)
        {
            switch (id)
            {
                case "btn_unlock":
                    // The second argument selects the tier: 2 here for the two-piece tier, 4 below
                    // for the full set.
                    PluginMM.role_appear.model.SendC2M_APPERA_SUIT_FETCH(suit_id, 2);
                    break;
                case "btn_unwear":
                    PluginMM.role_appear.model.SendC2M_APPERA_SUIT_FETCH(suit_id, 4);
                    break;
            }
        }

        protected override void OnShow()
        {
            // Subscribe before the first draw so an update arriving later still refreshes the
            // panel; OnHide removes the same handler.
            PluginMM.role_appear.model.EventShizhuangUpdate += UpdateUI;
            UpdateUI();
        }
        protected override void OnHide()
        {
            PluginMM.role_appear.model.EventShizhuangUpdate -= UpdateUI;
        }
        void UpdateUI()
        {
            // If the id has no definition, the panel is left exactly as it was.
            AvatarSuitBase suit_base = DB.AvatarSuitBaseList.Find(x => x.id == suit_id);
            if (suit_base == null)
            {
                return;
            }

            int owner_count = 0;
            int this_horse_count = 0;
            int this_head_count = 0;
            int this_body_count = 0;
            int this_wing_count = 0;

            PluginMM.role_appear.GetAvatarSuitCount(suit_id, out this_horse_count, out this_head_count, out this_body_count, out this_wing_count);
            // The head part depends on profession: huanwu is indexed by prof - 1 and its entry is
            // parsed to an equipment id, so prof 1 reads index 0.
            int head_id = int.Parse(suit_base.huanwu[PluginMM.role.model.role.prof - 1].ToString());
            owner_count = this_horse_count + this_wing_count + this_body_count + this_head_count;
            // Shows the title with owned/total, such as "title(3/4)" when three parts are owned.
            FindChild("name_1").SetText(string.Format("{0}({1}/{2})", suit_base.title, owner_count, 4));

            GameObject obj = FindChild("parts");
            // Each part name is highlighted only when its count is exactly 1.
            obj.FindChild("horse").SetText(HtmlUtils.SetColor(Lang.GetString("avatar_suit_horse_name", DB.EquipBaseMap[suit_base.horse].title), this_horse_count == 1 ? TextStyleId.TEXT_HIGHLIGHT : TextStyleId.WHITENORMAL));
            obj.FindChild("part_head").SetText(HtmlUtils.SetColor(Lang.GetString("avatar_suit_head_name", DB.EquipBaseMap[head_id].title), this_head_count == 1 ? TextStyleId.TEXT_HIGHLIGHT : TextStyleId.WHITENORMAL));
            obj.FindChild("part_body").SetText(HtmlUtils.SetColor(Lang.GetString("avatar_suit_body_name", DB.EquipBaseMap[suit_base.avatar].title), this_body_count == 1 ? TextStyleId.TEXT_HIGHLIGHT : TextStyleId.WHITENORMAL));
            obj.FindChild("wing").SetText(HtmlUtils.SetColor(Lang.GetString("avatar_suit_wing_name", DB.WingFigureMap[suit_base.wing].name), this_wing_count == 1 ? TextStyleId.TEXT_HIGHLIGHT : TextStyleId.WHITENORMAL));

            GameObject active_obj = FindChild("active");
            // The sprite name is "201" joined with title_id as text, so title_id 5 gives "2015".
            active_obj.FindChild("icon").SetSprite("201" + suit_base.title_id);
            // Tier one needs at least two owned parts; below that, or with no suit list yet, the
            // mask and its state labels stay hidden.
            if (owner_count < 2 || PluginMM.role_appear.model.avata_suit_list == null)
            {
                active_obj.FindChild("mask").SetActive(false);
            }
            else
            {
                PackAppear.AvataSuit suit = PluginMM.role_appear.model.avata_suit_list.Find(x => x.id == suit_id);
                active_obj.FindChild("mask").SetActive(true);
                // A 2 in fetcheds switches the display from mask_label to isactive.
                if (!suit.fetcheds.Contains(2))
                {
                    active_obj.FindChild("isactive").SetActive(false);
                    active_obj.FindChild("mask_label").SetActive(true);
                }
                else
                {
                    active_obj.FindChild("mask_label").SetActive(false);
                    active_obj.FindChild("isactive").SetActive(true);
                }
            }

            GameObject active_obj2 = FindChild("active2");
            {
                string list_zhuangshi = "";
                // Builds one colored line per effect entry, each ending in CRLF.
                foreach (System.Collections.DictionaryEntry de in suit_base.effects)
                {
                    // The fifth argument is true only when the effects contain no "j_skill_wing"
                    // key.
                    string tmp = EquipUtils.FormatEffectStr_Line(de.Key.ToString(), de.Value.ToString(), suit_base.effects
                        , "avatasuit_effect_desc{0}",
                        !suit_base.effects.Contains("j_skill_wing"),
                        true,
                        false,
                        true);
                        
                    // A null result adds no line for that effect.
                    if (tmp != null)
                    {
                        list_zhuangshi += (HtmlUtils.SetColor(tmp, TextStyleId.WHITESMALL) + "\r\n");
                    }
                }
                active_obj2.FindChild("desc").SetText(list_zhuangshi);
            }
            // Tier two needs all four parts, and a 4 in fetcheds chooses isactive over lock.
            if (owner_count != 4 || PluginMM.role_appear.model.avata_suit_list == null)
            {
                active_obj2.FindChild("mask").SetActive(false);
            }
            else
            {
                PackAppear.AvataSuit suit = PluginMM.role_appear.model.avata_suit_list.Find(x => x.id == suit_id);
                active_obj2.FindChild("mask").SetActive(true);
                if (!suit.fetcheds.Contains(4))
                {
                    active_obj2.FindChild("isactive").SetActive(false);
                    active_obj2.FindChild("lock").SetActive(true);
                }
                else
                {
                    active_obj2.FindChild("lock").SetActive(false);
                    active_obj2.FindChild("isactive").SetActive(true);
                }
            }
        }
        public static AvatarSuitPanel ShowPanel(int suit_id)
        {
            // suit_id must be assigned before Show, since showing triggers UpdateUI.
            AvatarSuitPanel panel = new AvatarSuitPanel();
            panel.suit_id = suit_id;
            panel.Show();
            return panel;
        }
    }
