/*
 * Drives a star enhancement panel: the left box marks each position of the browsed star system
 * with a status flag, and the right box shows current and next-level bonus text, success rate,
 * silver cost and the enhance buttons. OnInit subscribes to the model's update event, which
 * redraws the panel while it is visible, and to its strong-up response, which sends another
 * request while auto mode is on. So auto enhancement repeats response then send until the redraw,
 * the cancel button or hiding clears the flag. OnTerm removes both handlers.
 */
using System.Text;
using UnityEngine;
using entity;

public class StarStrongLogic : mygui2.UILogic {
	/// <summary>
	/// These values go to setFlag. For ACTIVE and STRONG the number is appended to the sprite name,
	/// so 3 gives "11_xing_2_icon3", while HIDE uses the bare name.
	/// </summary>
	public const int STAUTS_HIDE = 1;  ///显示 灰色状态
	public const int STAUTS_ACTIVE = 2;  ///显示，激活，非最高级
	public const int STAUTS_STRONG = 3;  ///显示，激活，最高级
	
	GameObject m_leftboxGo;
	GameObject m_rightboxGo;
	StarModel m_starmodel;

	StarBase m_curstarbase;//当前显示的星系
	GameObject m_starboxGo;

	StarDetail m_curStarDetail;//当前选择的星体详情

	GameObject m_btnboxGo;
	
	/// <summary>
	/// Auto-enhance flag. While it is true, each strong-up response triggers the next request.
	/// </summary>
	bool m_atuoflag = false ;

	SimpleEffect m_selectEffect;

	private void onResp()
	{
		// Once the flag is cleared, the pending response ends the auto chain here.
		if (!m_atuoflag)
			return;

		m_starmodel.SendStrong();
	}

	protected override void OnInit()
	{
		m_leftboxGo 		= FindChild("LeftBox", false, true);
		m_rightboxGo		= FindChild("RightBox", false, true);
		m_starmodel = PluginMM.star.model;
		m_starmodel.OnStarStrongUpResp += onResp;
		m_starmodel.OnStarUpdate += updateview;

		m_starboxGo 		= m_leftboxGo.FindChild("StarBox", false, true);
		
		//底部按钮
		m_btnboxGo = m_rightboxGo.FindChild("BtnBox", false, true);
	}
	
	protected override void OnShow(){
		updateview();
	}
	protected override void OnHide(){
		// Hiding the panel stops the auto chain.
		m_atuoflag = false;
	}
	protected override void OnTerm(){
		m_starmodel.OnStarStrongUpResp -= onResp;
		m_starmodel.OnStarUpdate -= updateview;
	}
	void updateview()
	{
		// Model updates can arrive while the panel is hidden. The redraw is skipped then, and
		// OnShow redraws instead.
		if (Visible)
		{
			updateStar();

			updateRight();
		}
	}
	void setFlag(GameObject go, int status)
	{
		GameObject flaggo = go.FindChild("TopFlag", false, true);
		flaggo.SetActive(true);
		if (status != STAUTS_HIDE)
			flaggo.SetSprite("11_xing_2_icon" + status);
		else
			flaggo.SetSprite("11_xing_2_icon");

		// Every position that gets a flag also has its Mask hidden.
		go.FindChild("Mask", false, true).SetActive(false);
	}
	void updateStar()
	{
		m_curStarDetail = m_starmodel.cur_stargxDetail;
		m_curstarbase = m_starmodel.cur_stargxbase;

		mygui_ext.SetText(m_leftboxGo.FindChild("StarName", false, true), m_curstarbase.title);
		// Hides all system boxes, then shows only the child named after the browsed system id.
		m_starboxGo.SetChildsActive(false);

		GameObject boxgo = m_starboxGo.FindChild("Star" + m_curstarbase.id, false, true);
		boxgo.SetActive(true);

		GameObject selgo = boxgo.FindChild("state" + m_curStarDetail.order_by, false, true);
		// Stops the previous selection effect so only one plays at a time.
		if (m_selectEffect != null) m_selectEffect.StopNow();
		m_selectEffect = PlayEffect("11_fzxz_xi", selgo, Vector2.zero, 0f, -5);

		// Example: with selected order 3, the model's current order 5 and the same system,
		// positions 1 and 2 are strong. Position 3 depends on level versus max, 4 and 5 are
		// active, and 6 and up are hidden. If cur_starDetail is null, num stays 0, so all later
		// positions in the current system are hidden.
		for (int i = 1; i <= m_curstarbase.num; i++)
		{
			GameObject go = boxgo.FindChild("state" + i, false, true);

			int num = 0;
			if (m_starmodel.cur_starDetail != null) num = m_starmodel.cur_starDetail.order_by;

			if (i < m_curStarDetail.order_by)
				setFlag(go, STAUTS_STRONG);
			else if (i == m_curStarDetail.order_by)
			{
				setFlag(go, m_starmodel.cur_gx_level >= m_curStarDetail.gx_max_level ? STAUTS_STRONG : STAUTS_ACTIVE);
			}
			else if (m_curstarbase.id < m_starmodel.cur_starbase.id)
			{
				//之前的星系
				setFlag(go, STAUTS_ACTIVE);
			}
			else if (m_curstarbase.id != m_starmodel.cur_starbase.id || i > num)
			{
				//后面的星系，默认全灰
				setFlag(go, STAUTS_HIDE);
			}
			else
			{
				//本星系,需要激活部分
				setFlag(go, STAUTS_ACTIVE);
			}
		}
	}

	/// <summary>
	/// 更新右侧，增强等级属性等
	/// </summary>
	void updateRight()
	{
		StarDetail info = m_starmodel.cur_stargxDetail;

		mygui_ext.SetText(m_rightboxGo.FindChild("PosText", false, true), Lang.GetString("L_STAR_POS", new object[] { m_curStarDetail.order_by }));

		// This is false only when cur_gx_id has reached the detail count and the level is at max.
		// Then NoStar is shown instead of the info box.
		bool canSt = m_starmodel.cur_gx_id < DB.StarDetailList.Count || m_starmodel.cur_gx_level < m_curStarDetail.gx_max_level;
		if (canSt)
		{
			m_rightboxGo.FindChild("InfoBox", false, true).SetActive(true);
			m_rightboxGo.FindChild("NoStar", false, true).SetActive(false);

			mygui_ext.SetText(m_rightboxGo.FindChild("CurEffect", false, true), getaddtext(info, m_starmodel.cur_gx_level));

			if (info.gx_max_level != m_starmodel.cur_gx_level)
			{
				m_rightboxGo.FindChild("NextBox", false, true).SetActive(true);
				m_rightboxGo.FindChild("AddEffect", false, true).SetActive(true);
				mygui_ext.SetText(m_rightboxGo.FindChild("AddEffect", false, true), getaddtext(info, m_starmodel.cur_gx_level + 1));

				// Enhance buttons appear only for positions up to cur_PosID. Later ones stop auto
				// mode.
				if (m_starmodel.cur_gx_id <= m_starmodel.cur_PosID)
				{
					m_btnboxGo.SetActive(true);

					GameObject checkbtn = m_btnboxGo.FindChild("SingleQiangHua", false, true);

					// The rate is a fraction scaled to a percent and truncated by the cast, so
					// 0.35 shows as 35%.
					int rate = (int)(info.gx_suc_rate * 100f);
					mygui_ext.SetText(checkbtn.FindChild("CheckLevel", false, true), Lang.GetString("CheckIngLevel", new object[] { rate + "%" }));

					mygui_ext.SetText(checkbtn.FindChild("Cost", false, true), "SilverIng" + info.gx_silver);

					//银币是否足够
					bool isSilverEnough = PluginMM.role.model.role.silver >= info.gx_silver;
					// Clears the flag before updatebtn, which then hides both auto buttons.
					if (!isSilverEnough)
					{
						Log.LogInfo("判断银币数量是否足够");
						//银币不足时暂停自动增强
						m_atuoflag = false;
					}

					updatebtn();
				}
				else
				{
					m_btnboxGo.SetActive(false);
					m_atuoflag = false;
					Log.LogInfo("当前位置未开启");
				}
			}
			else
			{
				//满级
				m_rightboxGo.FindChild("NextBox", false, true).SetActive(false);
				m_rightboxGo.FindChild("AddEffect", false, true).SetActive(false);
				m_btnboxGo.SetActive(false);
				m_atuoflag = false;

				Log.LogInfo("满级需要移到下一个开启位置的星体");
			}
		}
		else
		{
			m_rightboxGo.FindChild("InfoBox", false, true).SetActive(false);
			m_btnboxGo.SetActive(false);
			m_rightboxGo.FindChild("NoStar", false, true).SetActive(true);
			m_atuoflag = false;

			Log.LogInfo("全部星体已增强完毕");
		}
	}

	/// <summary>
	/// Builds the bonus text for a given level. The first line shows "level/max", for example
	/// "2/10". Level 0 shows only the activation text. Otherwise each non-null effect group is
	/// scaled by the level into a fresh Effects and appended with its label.
	/// </summary>
	private string getaddtext(StarDetail info, int level)
	{
		StringBuilder str = new StringBuilder();
		Effects fe;

		str.Append(Lang.GetString("L_GEM_JIACHENG_MAX", new object[] { level + "/" + info.gx_max_level }));
		str.Append("\n");

		if (level == 0)
		{
			str.Append(Lang.GetString("L_GEM_JIHUO"));
		}
		else
		{
			if (info.gx_ch_effect != null)
			{
				fe = new Effects();
				ConvertUtils.SetProperty(fe, info.gx_ch_effect, level);
				str.Append(qishiUtils.GetEffectString<Effects>(fe, Lang.GetString("L_GEM_CHENGZHANG") + "+", "\n"));
			}
			if (info.gx_fight_effect != null)
			{
				fe = new Effects();
				ConvertUtils.SetProperty(fe, info.gx_fight_effect, level);
				str.Append(qishiUtils.GetEffectString<Effects>(fe, Lang.GetString("L_GEM_STRATEGY_MENU") + "+", "\n"));
			}
			if (info.gx_heti_nei_effect != null)
			{
				fe = new Effects();
				ConvertUtils.SetProperty(fe, info.gx_heti_nei_effect, level);
				str.Append(qishiUtils.GetEffectString<Effects>(fe, Lang.GetString("L_GEM_NEIXIN") + "+", "\n"));
			}
			if (info.gx_heti_wai_effect != null)
			{
				fe = new Effects();
				ConvertUtils.SetProperty(fe, info.gx_heti_wai_effect, level);
				str.Append(qishiUtils.GetEffectString<Effects>(fe, Lang.GetString("L_GEM_WAIMAO") + "+", "\n"));
			}
		}

		string strRet = str.ToString();
		return strRet;
	}

	private void updatebtn()
	{
		// When silver is short, both auto and cancel are hidden. Otherwise exactly one of them
		// shows, chosen by the flag.
		bool isSilverEnough = PluginMM.role.model.role.silver >= m_starmodel.cur_stargxDetail.gx_silver;

		if (!isSilverEnough)
		{
			m_btnboxGo.FindChild("AutoQiangHua", false, true).SetActive(false);
			m_btnboxGo.FindChild("CancelQiangHua", false, true).SetActive(false);
		}
		else
		{
			m_btnboxGo.FindChild("AutoQiangHua", false, true).SetActive(!m_atuoflag);
			m_btnboxGo.FindChild("CancelQiangHua", false, true).SetActive(m_atuoflag);
		}
	}


	protected override void OnClick(string id)
	{
		// A single enhance sends one request without setting the flag, so its response does not
		// continue.
		if (id == "SingleQiangHua")
		{

			m_starmodel.SendStrong();
			return;
		}
		if (id == "AutoQiangHua")
		{
			// The flag is set before sending so that the response handler keeps the chain going.
			m_atuoflag = true;
			updatebtn();
			m_starmodel.SendStrong();
			return;
		}
		if (id == "CancelQiangHua")
		{
			// Cancel only clears the flag. A request already sent is still answered, but no
			// further one follows.
			m_atuoflag = false;
			updatebtn();
			return;
		}
	}
}
