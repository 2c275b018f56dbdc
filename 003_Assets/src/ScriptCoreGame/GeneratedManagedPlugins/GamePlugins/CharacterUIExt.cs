/*
 * Static helpers that turn character data into display text: a localized job name, and a nick with
 * a level suffix that SetNickAndLevel writes into a Text.
 */
using mygui2;
using entity;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public static class CharacterUIExt  {

	public static string GetJobName(int job_id){
		string ret ="";
		switch(job_id){
		case 2:
			ret = Lang.GetString("剑士");
			break;
		case 1:
			ret	= Lang.GetString("力士");
			break;
		case 4:
			ret = Lang.GetString("力士");
			break;
		case 3:
			ret = Lang.GetString("灵士");
			break;
		case 5:
			ret = Lang.GetString("誓约者");
			break;
		}
		// Job ids not listed in the switch give an empty string.
		return ret;
	}

	public static string GetNickAndLevel(ObjAppearData appear)
	{
		var fighter = appear as FighterAppearData;

		if (fighter != null) {
			string str = fighter.nick + "&1Lv." + fighter.GetLevel();
			return str;
		}

		// Non-fighters get the bare nick; a null appear throws here.
		return appear.nick;
	}

	public static void SetNickAndLevel( this Text text, ObjAppearData appear) {
		text.text = GetNickAndLevel(appear);

	}
		
}
