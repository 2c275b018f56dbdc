/*
 * Shows the selected gene's current effects. When a pending cz_effect set exists, the player can
 * keep it ("ok") or discard it ("cancel"); otherwise the panel offers the remodeling action. Each
 * refresh finds the gene by PluginMM.gene._sel_gene_id in the model's gene list and stores it in
 * the gene field, which the click handlers then use. UpdateUI reruns on every OnReceiveGeneInfo
 * while shown. When cz_times is used up, remodeling first shows a gold cost dialog, whose Yes
 * callback sends the same request.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using PackGene;

public class GeneCrossPanel : mygui2.MyPanel2
{
	private GeneModel _model;
	
	private PackGene.Gene gene;
	
	protected override void OnShow ()
	{
		// The model is fetched here rather than in OnInit, so OnHide depends on OnShow having run
		// first.
		_model = PluginMM.gene.model;
		
		_model.OnReceiveGeneInfo += UpdateUI;
		
		UpdateUI();
	}
	
	protected override void OnHide ()
	{
		_model.OnReceiveGeneInfo -= UpdateUI;
	}
	
	protected override void OnClick (string id)
	{
		switch (id)
		{
			case "remodeling":
				// A null or non-positive cz_times means no remaining count, so the player must
				// confirm the gold price. With cz_times 2, for example, the request is sent
				// directly.
				if (!gene.cz_times.HasValue || gene.cz_times.Value <= 0)
				{
					int gold = PluginMM.equipControl.model.GetEquipPrice("4", 99999);
					string content = Lang.GetString("Gene_remodeling_cost", gold);
					CommonMessagePanel.ShowYesNo("", content, cve, null, "gene_remodeling", 0);
				}
				else
				{
					_model.SendC2M_GENE_CHONGZU(gene.id);
				}
				break;
			
			case "cancel":
				_model.SendC2M_GENE_CHONGZU_CONFIRM(gene.id, false);
				break;
			
			case "ok":
				_model.SendC2M_GENE_CHONGZU_CONFIRM(gene.id, true);
				break;
		}
	}
	
	protected override void OnChange (string id)
	{
		
	}
	
	private void UpdateUI()
	{
		bool active = false;
		
		// The loop does not break, so if ids repeat, the last match is stored. If nothing matches,
		// gene keeps whatever it held before.
		for (int i = 0; i < _model._Genes_Info.ch_gene.genes.Count; i++)
		{
			if (_model._Genes_Info.ch_gene.genes[i].id == PluginMM.gene._sel_gene_id)
			{
				active = true;
				gene = _model._Genes_Info.ch_gene.genes[i];
			}
		}
		
		if (!active)
		{
			return;
		}
		
		GameObject sp_cross = FindChild ("bag/img_left/tab", false, true);
		
		string hText = "";
		float val = 0;
		List<xilian_effects> tb_effect = gene.tb_effect;
		
		// Each effect becomes one coloured line. TrimEnd removes the final newline so no empty
		// line is shown at the end.
		for (int i = 0; i < tb_effect.Count; i++)
		{
			string effect_type = tb_effect[i].effect_type;
			val = tb_effect[i].effect_value;
			string str = EquipUtils.FormatEffectStr_Line(effect_type, val.ToString(), null, "      ", false, true, false, true);
			hText = hText + HtmlUtils.SetColor(str, UnityEngine.UI.TextStyleId.Effect) + "\n";
		}
		hText = hText.TrimEnd('\n');
		
		sp_cross.FindChild ("cont", false, true).SetText (hText);
		
		// No cz_effect entries means nothing is pending, so the confirm buttons and the pending
		// text are hidden.
		if (gene.cz_effect == null || gene.cz_effect.Count <= 0)
		{
			sp_cross.FindChild ("txt1/txt2", false, true).SetActive(false);
			sp_cross.FindChild ("mi", false, true).SetActive(false);
			
			FindChild ("cancel", false, true).SetActive (false);
			FindChild ("ok", false, true).SetActive (false);
			FindChild ("remodeling", false, true).SetActive (true);
			
			if (!gene.cz_times.HasValue || gene.cz_times.Value <= 0)
			{
				FindChild ("bag/img_left/tab/cost", false, true).SetActive (true);
				
				int gold = PluginMM.equipControl.model.GetEquipPrice("4", 99999);
				
				FindChild ("tishi/shuliang", false, true).SetText (gold.ToString());
			}
			else
			{
				FindChild ("bag/img_left/tab/cost", false, true).SetActive (false);
				
				GameObject p_times = FindChild("bag/img_left/tab/lab_cross_num",false,true);
				
				p_times.SetText (Lang.GetString ("Gene_IHave", gene.cz_times.HasValue ? gene.cz_times.Value : 0));
			}
		}
		else
		{
			sp_cross.FindChild ("txt1/txt2", false, true).SetActive(true);
			sp_cross.FindChild ("mi", false, true).SetActive(true);
			
			FindChild ("cancel", false, true).SetActive (true);
			FindChild ("ok", false, true).SetActive (true);
			FindChild ("remodeling", false, true).SetActive (false);
			FindChild ("bag/img_left/tab/cost", false, true).SetActive (false);
			
			string czText = "";
			float value = 0;
			
			for (int i = 0; i < gene.cz_effect.Count; i++)
			{
				string effect_type = gene.cz_effect[i].effect_type;
				value = gene.cz_effect[i].effect_value;
				string str = EquipUtils.FormatEffectStr_Line(effect_type, value.ToString(), null, "      ", false, true, false, true);
				czText = czText + HtmlUtils.SetColor(str, UnityEngine.UI.TextStyleId.Effect) + "\n";
			}
			czText = czText.TrimEnd('\n');
			
			sp_cross.FindChild ("txt1/txt2", false, true).SetText (czText);
		}
	}
	
	private void UpdateCrossInfo()
	{
		GameObject sp_cross = FindChild ("bag/img_left/tab", false, true);
		
		sp_cross.FindChild ("txt1/txt2", false, true).SetActive(false);
		
		sp_cross.FindChild ("mi", false, true).SetActive(false);
	}
	
	/// <summary>
	/// Yes callback of the cost dialog; it sends the request for the gene held in the field when
	/// the player answers.
	/// </summary>
	private void cve()
	{
		_model.SendC2M_GENE_CHONGZU(gene.id);
	}
}
