/// <summary>
/// Lists other players' match pets for the room in selectRoominfo and marks which ones the player's
/// side can match with. OnShow asks the model for the list, creates a fresh m_mypet_sortids and
/// calls updateview. updateview fills those sort ids, sorts the model's other_matchlist so matching
/// entries come first, and binds each entry through updateitem. isMatch decides both the ordering
/// and whether each row's button is enabled. OnHide nulls the model list and the sort ids, so
/// updateview relies on OnShow having recreated them.
/// </summary>
public class MatchPetListPanel : mygui2.MyPanel2
{
      private UnityEngine.UI.List m_petlist;
      public entity.MatchRoom selectRoominfo;
      /// <summary>
      /// Sort ids on the player's side. updateview appends to it, isMatch reads it, and it is null
      /// between OnHide and the next OnShow.
      /// </summary>
      private System.Collections.Generic.List<int> m_mypet_sortids;
      protected override void OnInit ()
      {
        m_petlist = base.FindChild (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (232626), false, true).GetComponent<UnityEngine.UI.List> ();
      }

      protected override void OnShow ()
      {
        // updateview runs straight after this request and reads whatever other_matchlist holds at
        // that moment.
        PluginMM.matchegg.model.SendGetList ();
        m_mypet_sortids = new System.Collections.Generic.List<int> ();
        updateview ();
      }

      private void updateitem (UnityEngine.GameObject item, PackMatchEgg.OtherMatchPet info)
      {
        mygui_ext.SetData (item, info);
        bool ismatch = isMatch (info);

        PetUIExt.SetPetBoxUI (mygui_ext.FindChild (item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (203444), false, true), info.match_pet.pet_id, 0, -1, 0, true);

        entity.PetBase baseinfo = DB.PetBaseMap[info.match_pet.pet_id];

        mygui_ext.SetText (mygui_ext.FindChild (item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (68206), false, true), info.other_nick);
        UnityEngine.GameObject namelabel = mygui_ext.FindChild (item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (408530), false, true) as UnityEngine.GameObject;
        mygui_ext.SetText (namelabel,  PetUtils.GetPetNick (baseinfo.nick, null));
        PetUIExt.SetPetNickByQuality (namelabel, baseinfo.quality);
        mygui_ext.SetText (mygui_ext.FindChild (item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (408548), false, true), Lang.GetString (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (408566), PetUtils.GetPetSortName (baseinfo.sort_id)));

        string sortpoint = "";

        // Sort ids 3 through 6 are tested in order and their localized names are joined with a
        // separator. For example, sort_ids {4, 6} gives name4, then the separator, then name6. Ids
        // outside 3..6 never appear in this text.
        int cur_sort_id = 3;
        while (cur_sort_id <= 6)
        {
          if (info.match_pet.sort_ids.Contains (cur_sort_id))
          {
            if (sortpoint.Length > 0)
            {
              sortpoint += JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (4876) + Lang.GetString (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (408566) + cur_sort_id);
            }
            else
            {
              sortpoint += Lang.GetString (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (408566) + cur_sort_id);
            }
          }
          ++cur_sort_id;
        }

        UnityEngine.GameObject sortpointlabel = mygui_ext.FindChild (item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (141984), false, true);
        // The joined names are shown only when at least one id falls in 3..6 and fewer than four
        // ids are listed. An empty list, four or more ids, or only out-of-range ids all fall back
        // to one fixed localized text.
        if (sortpoint.Length > 0 && info.match_pet.sort_ids.Count < 4)
        {
          mygui_ext.SetText (sortpointlabel, Lang.GetString (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (408596), sortpoint));
        }
        else
        {
          mygui_ext.SetText (sortpointlabel, Lang.GetString (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (408596), Lang.GetString (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (408628))));
        }

        UnityEngine.GameObject del_btn = mygui_ext.FindChild (item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (407416), false, true) as UnityEngine.GameObject;
        // The button is enabled only for matching rows. The row's entry is attached to the button
        // so that OnClick can read it back from the sender.
        del_btn.GetComponent<UnityEngine.UI.Button> ().interactable = ismatch;
        mygui_ext.SetData (del_btn, info);

      }
      /// <summary>
      /// An empty sort_ids list on the other pet matches anything. Otherwise the result is true
      /// when any of the player's sort ids appears in that list. An empty m_mypet_sortids against a
      /// non-empty list gives false.
      /// </summary>
      private bool isMatch (PackMatchEgg.OtherMatchPet matchinfo)
      {
        bool flag = false;
        if (matchinfo.match_pet.sort_ids.Count != 0)
        {
          if (m_mypet_sortids.Count != 0)
          {
            int j = 0;
            while (j < m_mypet_sortids.Count)
            {
              if (matchinfo.match_pet.sort_ids.Contains (m_mypet_sortids[j]))
              {
                flag = true;
                break;
              }
              j++;
            }
          }
        }
        else
        {
          flag = true;
        }
        return flag;
      }
      /// <summary>
      /// Comparison for List.Sort that puts matching entries before non-matching ones. Ties are
      /// ordered by role_petid ascending through subtraction, e.g. 5 against 9 gives -4, so 5 comes
      /// first.
      /// </summary>
      private int sortitem (PackMatchEgg.OtherMatchPet itema, PackMatchEgg.OtherMatchPet itemb)
      {
        int sortindex = 0;
        bool match_a = isMatch (itema);
        bool match_b = isMatch (itemb);
        if (match_a && !match_b)
        {
          sortindex = -1;
        }
        else if (!match_a && match_b)
        {
          sortindex = 1;
        }
        else
        {
          sortindex = itema.match_pet.role_petid - itemb.match_pet.role_petid;
        }
        return sortindex;
      }

      private void updateview ()
      {
        if (Visible)
        {
          MatchEggModel model = PluginMM.matchegg.model;

          // When room_status is not 1, only the room's own pet supplies a sort id. When it is 1,
          // every pet in model.ok_petlist contributes its base sort id. The ids are appended
          // without clearing first.
          if (selectRoominfo.room_status != 1)
          {
            m_mypet_sortids.Add (DB.PetBaseMap[selectRoominfo.pet_id].sort_id);
          }
          else
          {
            int i = 0;
            while (i < model.ok_petlist.Count)
            {
              m_mypet_sortids.Add (model.ok_petlist[i].petbaseinfo.sort_id);
              i++;
            }
          }

          // Old rows are removed first. A null or empty list shows the error label with a
          // localized message instead of rows.
          m_petlist.RemoveAllItems (false);
          UnityEngine.GameObject err_label = base.FindChild (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (232940), false, true) as UnityEngine.GameObject;
          if (model.other_matchlist != null && model.other_matchlist.Count != 0)
          {
            err_label.SetActive (false);
            // The sort reorders the model's own list in place, not a copy.
            model.other_matchlist.Sort (sortitem);
            m_petlist.UpdateItems<PackMatchEgg.OtherMatchPet> (model.other_matchlist, updateitem, 0);
          }
          else
          {
            err_label.SetActive (true);
            mygui_ext.SetText (err_label, Lang.GetString (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (408662)));
          }
        }
      }

      protected override void OnHide ()
      {
        // OnShow recreates m_mypet_sortids. Until the model sets other_matchlist again, updateview
        // shows the empty message.
        PluginMM.matchegg.model.other_matchlist = null;
        m_mypet_sortids = null;
      }
      protected override void OnClick (string id)
      {
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (407416))
        {
          PackMatchEgg.OtherMatchPet pick_info = mygui_ext.GetData (_cur_sender) as PackMatchEgg.OtherMatchPet;
          // This uses the same room_status split as updateview. When it is not 1, a match is sent
          // using the picked pet and the room's pet, room and equipment ids. When it is 1, a
          // selection panel opens for the picked entry.
          if (selectRoominfo.room_status != 1)
          {
            PluginMM.matchegg.model.SendMatch (pick_info.other_cid, pick_info.match_pet.role_petid, selectRoominfo.role_petid, selectRoominfo.room_id, selectRoominfo.chosed_equipid);
          }
          else
          {
            PluginMM.matchegg.showSelectpanel (selectRoominfo, pick_info);
          }
        }

      }
}
/// <summary>
/// Pairs a pet record with its base data. updateview reads petbaseinfo.sort_id from the entries of
/// model.ok_petlist.
/// </summary>
public class MatchSelectPetInfo
{
      public entity.ChPet  chpetinfo ;

        public entity.PetBase  petbaseinfo ;
};
public class MatchRewardInfo
{

        public int  equip_id;

        public int  num ;

        public float  probility ;

};
