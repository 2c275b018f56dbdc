/*
 * Shows a wedding invitation and sends an application with the code the player types in. The
 * caller must set weddingid before OnInit runs, because OnInit looks up the order and its config
 * to build the description.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using entity;
using mygui2;

public class WeddingJoinReqPanel : MyPanel2
{
	public int weddingid;
	protected override void OnInit()
	{
		WeddingOrder info;
		Wedding tconf;
		info = PluginMM.wedding.model.GetWeddingInfo(weddingid);
		tconf = PluginMM.wedding.model.getWeddingConf(info.type);

		mygui_ext.SetText(FindChild("txt_desc"), Lang.GetString("2019玩家<color=#ffc00000>{0}</color>和<color=#ffc00000>{1}</color>邀请您参加他们在珂莱亚大陆为慈禧举行的【<color=#ffc00000>{2}</color>】", info.male_nick, info.female_nick, WeddingUtils.getWeddingNameStr(tconf)));

	}

	protected override void OnShow()
	{

	}

	protected override void OnClick(string id)
	{

		if (id == "btn_ok")
		{
			String str = FindChild("itf_code", false, true).GetComponent<InputField>().text;
			// An empty code is rejected here with a tip and never reaches the server.
			if (str == "")
			{
				BaseMM.notice.ShowTip(Lang.GetString("填写密码错误请重新填写密码"), false, false);
				return;
			}
			PluginMM.wedding.model.SendApplyReq(false, weddingid, str);
			return;
		}
	}
}
