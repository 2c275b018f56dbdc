/*
 * A panel with no setup or click logic of its own; any default click calls PlayHide and returns
 * false.
 */
using UnityEngine;
using mygui2;
using UnityEngine.UI;

public class G2v2TipPanel : MyPanel2
{
	protected override void OnInit()
	{

    }
	protected override void OnShow()
	{

    }


	
	protected override void OnClick(string id)
	{

    }

	
	protected override void OnHide()
	{


    }
	
	protected override bool ProcessDefaultClick(string id)
	{

		PlayHide();
        return false;
    }
}
