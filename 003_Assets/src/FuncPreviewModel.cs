/*
 * Tracks the first entry in DB.FuncOpenDetailList that is not yet open, recomputing it on each
 * OpenChangeEvent and raising PreviewChangeEvent only when that entry changes.
 */
using System;

internal class FuncPreviewModel : Model
{
    public FuncPreviewControl control;

    public event Action PreviewChangeEvent;

    public FuncOpenDetail preview;

    public override void OnAppInit()
    {
        // Until the first OpenChangeEvent fires, preview stays null.
        PluginMM.func_open.model.OpenChangeEvent += UpdatePreview;
    }

    private void UpdatePreview()
    {
        var new_preview = GetFirstNotOpenFunc();

        // Reference comparison, so listeners hear nothing when the same entry, or null again,
        // results.
        if (new_preview == preview)
        {
            return;
        }

        preview = new_preview;

        if (PreviewChangeEvent != null)
        {
            PreviewChangeEvent();
        }
    }

    private static FuncOpenDetail GetFirstNotOpenFunc()
    {
        var func_list = DB.FuncOpenDetailList;


        foreach (FuncOpenDetail func in func_list)
        {
            if (PluginMM.func_open.IsFuncOpen(func.id) == false)
            {
                return func;
            }

        }

        // Reached when every listed function is open or the list is empty.
        return null;
    }
}
