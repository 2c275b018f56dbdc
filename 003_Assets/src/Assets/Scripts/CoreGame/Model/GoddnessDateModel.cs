/*
 * Keeps the client-side state of a goddess date session, which holds the score, status, phase and
 * a seven-slot question list, and syncs it with the server. The server's battle-info reply fills
 * the state by parsing client_data, and SysInfo sends it back in the same "phase_slot,slot,..."
 * form. InitQuestion fills the slots once per session, and SetPhrase and EnterSimi change state,
 * upload it and raise their events.
 */
using System;
using System.Collections.Generic;
using PackGoddess;
using UnityEngine;

public class GoddnessDateModel : Model
{
	public GoddnessDateControl control;
	public Action EventUpdate;
	public Action EventUpdatePhrase;
	public Action EventUpdateStatus;
	public int Status;
	public int ScoreTimes;
	public int Phrase;
	public List<string> QuestionType = new List<string>();
	public int Score;
	public int GoddessID;

	/// <summary>
	/// Builds the seven slots only when the list is empty, so a list restored from the server stays
	/// as it is.
	/// </summary>
	public void InitQuestion()
	{
		if (this.QuestionType.Count != 0)
		{
			return;
		}
		List<int> list = new List<int>();
		foreach (GoddnessDateXuanyao current in DB.GoddnessDateXuanyaoList)
		{
			if (current.goddness_id == this.GoddessID)
			{
				// Xuanyao ids are stored negated and question ids offset by 100, so the two kinds
				// stay apart in one pool of ints.
				list.Add(current.id * -1);
			}
		}
		foreach (GoddnessDateQuestion current2 in DB.GoddnessDateQuestionList)
		{
			if (current2.goddness_id == this.GoddessID)
			{
				list.Add(100 + current2.id);
			}
		}
		bool flag = false;
		// The exam slot is placed exactly once: each of slots 1 to 3 gets it with a one-in-three
		// chance (Range(1,4) yields 1 to 3), and slot 4 gets it if none did.
		for (int i = 1; i <= 7; i++)
		{
			if (i == 4 && !flag)
			{
				this.QuestionType.Add("Exam:questions");
				flag = true;
				continue;
			}
			if (!flag && UnityEngine.Random.Range(1, 4) == 1)
			{
				this.QuestionType.Add("Exam:questions");
				flag = true;
				continue;
			}
			// The six non-exam slots are drawn without replacement, so the pool needs at least six
			// entries.
			int index = UnityEngine.Random.Range(0, list.Count);
			this.QuestionType.Add(list[index].ToString());
			list.RemoveAt(index);
		}
		this.SysInfo();
	}

	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(typeof(M2C_GODDESS_MIHUI_BATTLE_INFO), ON_M2C_GODDESS_MIHUI_BATTLE_INFO);
		OpcodeMap.AddCallback(typeof(M2C_GODDESS_MIHUI_GIFT), ON_M2C_GODDESS_MIHUI_GIFT);
	}

	public override void OnRestart()
	{
		ScoreTimes = 0;
		Phrase = 0;
		this.Score = 0;
		Status = 1;
		GoddessID = 0;
		QuestionType.Clear();
	}

	public void Enter(int goddness)
	{
		C2M_GODDESS_MIHUI_ENTRY cOM_GODDESS_MIHUI_ENTRY = new C2M_GODDESS_MIHUI_ENTRY();
		cOM_GODDESS_MIHUI_ENTRY.goddess_id = goddness;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GODDESS_MIHUI_ENTRY, cOM_GODDESS_MIHUI_ENTRY);
	}

	public void Zengsong(int equip_id, int num)
	{
		C2M_GODDESS_MIHUI_GIFT cOM_GODDESS_MIHUI_GIFT = new C2M_GODDESS_MIHUI_GIFT();
		cOM_GODDESS_MIHUI_GIFT.equip_id = equip_id;
		cOM_GODDESS_MIHUI_GIFT.equip_num = num;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GODDESS_MIHUI_GIFT, cOM_GODDESS_MIHUI_GIFT);
	}

	private void ON_M2C_GODDESS_MIHUI_BATTLE_INFO(object obj)
	{
		M2C_GODDESS_MIHUI_BATTLE_INFO m2C_GODDESS_MIHUI_BATTLE_INFO = (M2C_GODDESS_MIHUI_BATTLE_INFO)obj;
		Score = m2C_GODDESS_MIHUI_BATTLE_INFO.data.score;
		Status = m2C_GODDESS_MIHUI_BATTLE_INFO.data.status;
		GoddessID = m2C_GODDESS_MIHUI_BATTLE_INFO.goddess_id;
		Phrase = 0;
		ScoreTimes = m2C_GODDESS_MIHUI_BATTLE_INFO.times;
		// Parses the SysInfo format, for example "3_-2,105,Exam:questions" gives Phrase 3 and
		// three slots; with no underscore, array[1] throws.
		if (string.IsNullOrEmpty(m2C_GODDESS_MIHUI_BATTLE_INFO.data.client_data))
		{
			Phrase = 0;
			QuestionType.Clear();
		}
		else
		{
			string[] array = m2C_GODDESS_MIHUI_BATTLE_INFO.data.client_data.Split('_');
			Phrase = ConvertUtils.ToInt(array[0]);
			QuestionType.Clear();
			string[] array2 = array[1].Split(',');
			for (int i = 0; i < array2.Length; i++)
			{
				string item = array2[i];
				QuestionType.Add(item);
			}
		}
		if (EventUpdate != null)
		{
			EventUpdate();
		}
	}

	private void ON_M2C_GODDESS_MIHUI_GIFT(object obj)
	{
	}

	public void SysInfo()
	{
		C2M_GODDESS_HIHUI_UPLOAD cOM_GODDESS_HIHUI_UPLOAD = new C2M_GODDESS_HIHUI_UPLOAD();
		cOM_GODDESS_HIHUI_UPLOAD.score = Score;
		cOM_GODDESS_HIHUI_UPLOAD.status = Status;
		string str = string.Join(",", QuestionType.ToArray());
		cOM_GODDESS_HIHUI_UPLOAD.client_data = Phrase.ToString() + "_" + str;
		Log.LogError("排查", cOM_GODDESS_HIHUI_UPLOAD.status == 2, Score, cOM_GODDESS_HIHUI_UPLOAD.client_data);
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GODDESS_HIHUI_UPLOAD, cOM_GODDESS_HIHUI_UPLOAD);
	}

	public void SetPhrase(int phrase)
	{
		Phrase = phrase;
		if (Score >= 70)
		{
			// Slots are 1-based, so phrase 5 overwrites indices 4 to 6; the phrase must be between
			// 1 and 7.
			for (int num2 = Phrase; num2 <= 7; num2++)
			{
				QuestionType[num2 - 1] = "Exam:Collection_Success";
			}
		}
		SysInfo();
		if (EventUpdatePhrase != null)
		{
			EventUpdatePhrase();
		}
	}

	public void EnterSimi()
	{
		Status = 2;
		// Status 2 is set on every call, but ScoreTimes only goes up when the score is at least
		// 100.
		if (Score >= 100)
		{
			ScoreTimes++;
		}
		SysInfo();
		if (EventUpdateStatus != null)
		{
			EventUpdateStatus();
		}
	}
}
