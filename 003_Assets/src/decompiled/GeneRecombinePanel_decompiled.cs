/*
 * Shows the selected gene's current effects and, when a recombination result is pending, its
 * rolled effects, and drives the recombine flow through the gene model. OnShow hooks UpdateUI to
 * the model's gene-info event so each update redraws the panel, and OnHide removes that handler,
 * so the two must stay paired. UpdateUI finds the selected gene by id and stores it in the gene
 * field, which OnClick then reads to send recombine or confirm requests. When no free recombine
 * count remains, the request goes through a yes/no dialog whose yes action is SendRecombine.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;


public class GeneRecombinePanel : mygui2.MyPanel2
{
	/// <summary>
	/// Gene model fetched in OnShow; it is null until the panel is first shown, and OnHide
	/// unsubscribes from this same instance.
	/// </summary>
	private GeneModel _model;

	/// <summary>
	/// Gene last matched by UpdateUI; it keeps its earlier value when no gene matches the selected
	/// id.
	/// </summary>
	private PackGene.Gene gene;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		_model = PluginMM.gene.model;
		// Subscribing before the first draw means a reply that arrives later still refreshes the
		// panel.
		_model.OnReceiveGeneInfo += UpdateUI;
		UpdateUI();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnHide()
	{
		_model.OnReceiveGeneInfo -= UpdateUI;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		string text = id;
		if (text == null)
		{
			return;
		}
		// A null, zero or negative cz_times counts as no free count left, so the price is shown in
		// a prompt first; otherwise the request goes out at once.
		if (text == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(343960))
		{
			int? num = gene.cz_times;
			bool needPay = !num.HasValue || num.Value <= 0;
			if (needPay)
			{
				int requireCost = PluginMM.equipControl.model.GetEquipPrice(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(344010), 99999);
				string text2 = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(344028), new object[] { requireCost });
				Action action = SendRecombine;
				// SendRecombine runs only if the player accepts the prompt.
				CommonMessagePanel.ShowYesNo("", text2, action, null, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(344062), 0);
			}
			else
			{
				_model.SendC2M_GENE_CHONGZU(gene.id);
			}
		}
		else if (text == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(343986))
		{
			// These two buttons send the confirm request for the same gene, one with false and one
			// with true.
			_model.SendC2M_GENE_CHONGZU_CONFIRM(gene.id, false);
		}
		else if (text == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293010))
		{
			_model.SendC2M_GENE_CHONGZU_CONFIRM(gene.id, true);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnChange(string id)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateUI()
	{
		bool flag = false;
		// The loop never breaks, so if several genes share the selected id the last one wins; with
		// no match the display is left untouched.
		for (int num = 0; num < _model._Genes_Info.ch_gene.genes.Count; num++)
		{
			if (_model._Genes_Info.ch_gene.genes[num].id == PluginMM.gene._sel_gene_id)
			{
				flag = true;
				gene = _model._Genes_Info.ch_gene.genes[num];
			}
		}
		if (!flag)
		{
			return;
		}

		GameObject rootGo = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(344086), false, true);
		string text2 = "";
		// Maps each effect type to its value so the formatter sees the whole effect set while
		// formatting one line; a repeated type keeps the later value.
		Hashtable hashtable = new Hashtable();
		for (int num = 0; num < gene.tb_effect.Count; num++)
		{
			hashtable[gene.tb_effect[num].effect_type] = gene.tb_effect[num].effect_value;
		}
		for (int num = 0; num < gene.tb_effect.Count; num++)
		{
			string text6 = gene.tb_effect[num].effect_type;
			float num6 = gene.tb_effect[num].effect_value;
			// The fifth argument is true only when the map lacks one specific effect key.
			string text4 = EquipUtils.FormatEffectStr_Line(text6, num6.ToString(), hashtable, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13304), !hashtable.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22496)), true, true, true);
			string text3 = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(343296) + gene.tb_effect[num].own;
			text3 = Lang.GetString(text3);
			text4 = text3 + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(346916) + text4;
			text2 = text2 + HtmlUtils.SetColor(text4, TextStyleId.Highlight) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(204864);
		}
		// Removes the newline left after the last line; with no effects the text stays empty.
		text2 = text2.TrimEnd('\n');
		mygui_ext.SetText(mygui_ext.FindChild(rootGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(344132), false, true), text2);

		// No pending result: hide the result widgets and confirm buttons, show the recombine
		// button, and show either the price or the free count.
		if (gene.cz_effect == null || gene.cz_effect.Count <= 0)
		{
			mygui_ext.FindChild(rootGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(344162), false, true).SetActive(value: false);
			mygui_ext.FindChild(rootGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(330800), false, true).SetActive(value: false);
			base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(343986), false, true).SetActive(value: false);
			base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293010), false, true).SetActive(value: false);
			base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(343960), false, true).SetActive(value: true);
			int? num8 = gene.cz_times;
			// Same test as in OnClick; the two must agree or the panel would show a price while
			// the click sends for free, or the reverse.
			bool needPay = !num8.HasValue || num8.Value <= 0;
			if (needPay)
			{
				base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(344194), false, true).SetActive(value: true);
				mygui_ext.SetText(base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(344218), false, true), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(347326)));
				int requireCost = PluginMM.equipControl.model.GetEquipPrice(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(344010), 99999);
				mygui_ext.SetText(base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(343876), false, true), requireCost.ToString());
			}
			else
			{
				base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(344194), false, true).SetActive(value: false);
				GameObject gameObject = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(344218), false, true);
				// cz_times is positive in this branch, so the 0 fallback is not reached here.
				int times = gene.cz_times.HasValue ? gene.cz_times.Value : 0;
				mygui_ext.SetText(gameObject, Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(344254), new object[] { times }));
			}
			return;
		}

		// Pending result: the visibility of every widget set above is reversed, so only the
		// confirm buttons remain usable.
		mygui_ext.FindChild(rootGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(344162), false, true).SetActive(value: true);
		mygui_ext.FindChild(rootGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(330800), false, true).SetActive(value: true);
		base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(343986), false, true).SetActive(value: true);
		base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293010), false, true).SetActive(value: true);
		base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(343960), false, true).SetActive(value: false);
		base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(344194), false, true).SetActive(value: false);

		string text5 = "";
		// A fresh map keeps current effects out of the formatting of the rolled effects.
		hashtable = new Hashtable();
		for (int num = 0; num < gene.cz_effect.Count; num++)
		{
			hashtable[gene.cz_effect[num].effect_type] = gene.cz_effect[num].effect_value;
		}
		for (int num = 0; num < gene.cz_effect.Count; num++)
		{
			string text7 = gene.cz_effect[num].effect_type;
			float num7 = gene.cz_effect[num].effect_value;
			string text4 = EquipUtils.FormatEffectStr_Line(text7, num7.ToString(), hashtable, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13304), !hashtable.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22496)), true, true, true);
			string text3 = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(343296) + gene.cz_effect[num].own;
			text3 = Lang.GetString(text3);
			text4 = text3 + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(346916) + text4;
			text5 = text5 + HtmlUtils.SetColor(text4, TextStyleId.Highlight) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(204864);
		}
		text5 = text5.TrimEnd('\n');
		mygui_ext.SetText(mygui_ext.FindChild(rootGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(344162), false, true), text5);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateCrossInfo()
	{
		// Hides the same two result widgets that UpdateUI hides when nothing is pending, leaving
		// the buttons as they are.
		GameObject gameObject = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(344086), false, true);
		mygui_ext.FindChild(gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(344162), false, true).SetActive(value: false);
		mygui_ext.FindChild(gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(330800), false, true).SetActive(value: false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SendRecombine()
	{
		// Yes-callback of the paid prompt; it sends for whatever gene the field holds when the
		// player answers.
		_model.SendC2M_GENE_CHONGZU(gene.id);
	}
}
