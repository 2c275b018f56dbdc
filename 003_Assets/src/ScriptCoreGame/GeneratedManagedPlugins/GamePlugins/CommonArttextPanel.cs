/*
 * Short-lived text popup: ShowText sets the text before Show so OnShow can copy it into the
 * TXTDESC ArtText, then a task named Close yields 1000 and hides the panel.
 */
using System.Collections.Generic;
using mygui2;
using entity;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;

public class CommonArttextPanel : MyPanel2 {
	string _text;

	protected override void OnShow(){

		var tx = FindChild<ArtText>("TXTDESC",false,true);
		tx.text = _text;
		StartTask("Close",_Close());	
	}

	IEnumerator _Close(){
		yield return 1000;
		Hide();
	}

	public static CommonArttextPanel ShowText(string str){
		var panel = new CommonArttextPanel();
		panel._text = str;
		panel.Show();

		return panel;
	}
}
