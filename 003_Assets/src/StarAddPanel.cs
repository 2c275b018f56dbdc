/*
 * Panel that, on init, caches the List component found on its child named "list".
 */
using entity;
using mygui2;
using UnityEngine;

public class StarAddPanel : MyPanel2 
{
	UnityEngine.UI.List m_list;
	
	protected override void OnInit()
	{
		m_list = FindChild("list").GetComponent<UnityEngine.UI.List>();
	}

	protected override void OnClick(string id){
		
	}
	
}
