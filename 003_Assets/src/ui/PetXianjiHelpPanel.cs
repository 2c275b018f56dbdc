using UnityEngine;
using UnityEngine.UI;
using entity;
using mygui2;

internal class PetXianjiHelpPanel : MyPanel2
{
    /// <summary>
    /// Called after once after the Init
    /// </summary>
    protected override void OnInit()
    {
    }

    /// <summary>
    /// Called after the panel shows.
    /// </summary>
    protected override void OnShow()
    {
    }

    /// <summary>
    /// Called after the panel hides.
    /// </summary>
    protected override void OnHide()
    {
    }

    /// <summary>
    /// Invoked when any button is clicked in the panel.
    /// </summary>
    /// <param name="id">Identifier.</param>
    protected override void OnClick(string id)
    {

    }
}
