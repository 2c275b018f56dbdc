/*
 * Sets up a reward panel with three tabs. When the panel initializes, opetype decides which plugin
 * model is asked for reward info and which header sprites are shown. The three reward logic fields
 * are given that opetype and a tab kind. The title label text comes from a language key built from
 * opetype and a tab number. It is set to tab 1 when the panel is shown and changed when the toggle
 * selection changes.
 */
using System.Runtime.CompilerServices;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class ChrismasSnowRewardPanel : MyPanel2
{
	ChrismasSnowRewardLogic m_onereward ;
	ChrismasSnowRewardLogic m_sessionReward ;
	ChrismasSnowRewardLogic m_rankReward ;
	/// <summary>
	/// The values 1, 3, 4 and 5 each pick a branch in OnInit. The default 0 matches none of them,
	/// so no request is sent and no sprites change.
	/// </summary>
	public int opetype = 0;
	GameObject m_titleGo;
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit ()
	{
		m_titleGo = FindChild("titleLabel");

		if (opetype ==1) 
		{
			PluginMM.christmas.model.SendGetRwardInfo();
			mygui_ext.SetSprite(FindChild("norank"),"Texts/BigTitle_single_mailbox");
			mygui_ext.SetSprite(FindChild("rankreward"),"Texts/BigTitle_single_maximumnumberofsticks");
			mygui_ext.SetSprite(FindChild("multiplayer"),"Texts/BigTitle_single_firstprize");
			mygui_ext.SetSprite(FindChild("one_titleImage"),"tujian_glod");
		}
		else if (opetype ==3) 
		{
			PluginMM.opewine.model.SendGetRwardInfo();
			mygui_ext.SetSprite(FindChild("norank"),"Texts/BigTitle_2_snowanswerbox");
			mygui_ext.SetSprite(FindChild("rankreward"),"Texts/BigTitle_2_minimumNumberofsnows");
			mygui_ext.SetSprite(FindChild("multiplayer"),"Texts/BigTitle_2_maximumnumberofsnows");
			mygui_ext.SetSprite(FindChild("one_titleImage"),"tujian_snow");
		}
		else if (opetype ==4) 
		{
			PluginMM.opewine.model.SendGetRwardInfo();
			mygui_ext.SetSprite(FindChild("norank"),"Texts/BigTitle_2_Charge_redpacket");
			mygui_ext.SetSprite(FindChild("rankreward"),"Texts/BigTitle_2_Charge_redpacket_incharge");
			mygui_ext.SetSprite(FindChild("multiplayer"),"Texts/BigTitle_2_maximumnumberofsnows");
			mygui_ext.SetSprite(FindChild("one_titleImage"),"jf_icon");
		}
		else if (opetype ==5) 
		{
			PluginMM.opewine.model.SendGetRwardInfo();
			mygui_ext.SetSprite(FindChild("norank"),"Texts/Winter_lianxichonggong_title");
			mygui_ext.SetSprite(FindChild("rankreward"),"Texts/Winter_lianxichonggong_title");
			mygui_ext.SetSprite(FindChild("multiplayer"),"");
			mygui_ext.SetSprite(FindChild("one_titleImage"),"yuanbao");
		}

		// This runs whichever branch matched: all three logic fields share the same opetype and
		// differ only in their tab kind.
		m_onereward.opetype = opetype;
		m_sessionReward.opetype = opetype;
		m_rankReward.opetype = opetype;
		m_onereward.type = ChrismasSnowRewardLogic.onetype;
		m_sessionReward.type = ChrismasSnowRewardLogic.sessiontype;
		m_rankReward.type = ChrismasSnowRewardLogic.ranktype;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInitComp (string id)
	{
		// Selecting "one" at start keeps the highlighted tab in line with the title, which
		// updateview sets from tab 1.
		if (id == "ToggleGroup") 
		{
			(_cur_sender as ToggleGroup).SelectItemById ("one");
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow ()
	{
		updateview ();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void updateview()
	{
		mygui_ext.SetText (m_titleGo, gettitle (1));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick (string id)
	{
		
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	string gettitle(int num)
	{
		// For example, opetype 3 and num 2 build the key "Winter_lianxichonggong_title_3_2".
		string text_g = Lang.GetString ("Winter_lianxichonggong_title_" + opetype + "_" + num);
		return text_g;
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnChange (string id)
	{
		if (id == "ToggleGroup") 
		{
			// The tab is identified by the selected Toggle's GameObject name. "one", "session" and
			// "rank" map to 1, 2 and 3. Any other name leaves the title as it was.
			string toggleName =(((Component)_cur_sender).GetComponent<ToggleGroup> ().GetSelectedItem () as Toggle).gameObject.name;

			if (toggleName == "one") {
				mygui_ext.SetText (m_titleGo, gettitle (1));
			} else if (toggleName == "session") {
				mygui_ext.SetText (m_titleGo, gettitle (2));
			} else if (toggleName == "rank") {
				mygui_ext.SetText (m_titleGo, gettitle (3));
			}
		}
	}
}
