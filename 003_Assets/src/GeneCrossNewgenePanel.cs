/*
 * Displays the bianyi reward from the model's latest gene cross result and lets the player claim
 * it. Showing subscribes to the model's reward event and fills the UI. The claim button sends the
 * request, and the resulting event hides the panel, which also unsubscribes.
 */
using UnityEngine;
using PackGene;

public class GeneCrossNewgenePanel : mygui2.MyPanel2
{
	private GeneModel _model;
	
	protected override void OnInit ()
	{
		_model = PluginMM.gene.model;
	}
	
	protected override void OnShow ()
	{
		// Paired with the removal in OnHide, so repeated shows never stack duplicate handlers.
		_model.OnReceiveBianyiReward += ReceiveBianyiReward;

		UpdateUI();
	}
	
	protected override void OnHide ()
	{
		_model.OnReceiveBianyiReward -= ReceiveBianyiReward;
	}
	
	public void ReceiveBianyiReward()
	{
		Hide();
	}
	
	protected override void OnClick (string id)
	{
		switch (id)
		{
			case "close":
				Hide();
				break;
			
			case "receive_reward":
				// No Hide here; the panel closes only when OnReceiveBianyiReward fires.
				_model.SendC2M_GENE_CROSS_BIANYI_REWARD(_model._Gene_Cross_Result.reward.bianyi.gene_id);
				break;
		}
	}
	
	private void UpdateUI()
	{
		GameObject r = FindChild("Bianyi_Reward", false, true);
		PackGene.GeneReward reward = _model._Gene_Cross_Result.reward;
		
		FindChild("tishi/shuliang",false,true).SetText(reward.bianyi.gold.ToString());
		
		r.FindChild ("icon_kk", false, true).SetSprite (
			PluginMM.gene.GetIcon (reward.bianyi.gene_id));
		
		// A star of 0 or less hides star1 and leaves star2's old text; star 3 shows "3".
		bool starZero = reward.bianyi.star <= 0;
		r.FindChild ("icon_kk/star1", false, true).SetActive (!starZero);
		if (!starZero)
		{
			r.FindChild ("icon_kk/star2", false, true).SetText(reward.bianyi.star.ToString());
		}
		
		r.FindChild ("icon_kk/bg_pz", false, true).SetSprite (
			PluginMM.gene.GetBorder (reward.bianyi.quality));
    }
}
