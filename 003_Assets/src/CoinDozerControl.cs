/*
 * Opens the coin dozer main and card panels through the inherited ShowPanel, setting each panel's
 * input first.
 */
using UnityEngine;
using entity;


public class CoinDozerControl : Control
{	
	// 界面相关
	private CoindozerPanel m_mainpanel;
	private CoindozerCardPanel m_opecardpanel;

	public CoinDozerModel model; // 模型对象
	
	public override void OnAppInit()
	{
	}

    public  void ShowDozerPanel(int showtype = 1)
    {
        // Static field, so the mode is set before opening.
        CoindozerPanel.showtype = showtype;
		ShowPanel<CoindozerPanel>(ref m_mainpanel, true);
    }

	public void showCardpanel(PackCoinDozer.ope_coni_dozer_level monsterinfo)
	{
        // Created early so monsterinfo can be assigned before ShowPanel runs.
        if (m_opecardpanel == null)
            m_opecardpanel = new CoindozerCardPanel();

		m_opecardpanel.monsterinfo = monsterinfo;

		ShowPanel<CoindozerCardPanel> (ref m_opecardpanel, true);
	}
}
