/*
 * Takes a rating from a button click and, on hide, reports it with the trigger index to the rating
 * control.
 */
using System;
using mygui2;

partial class RatingPanel : MyPanel2
{
    int _idx;
    int _value;

    // idx: 触发评分的节点
    public RatingPanel(int idx)
    {
        this._idx = idx;
    }

    protected override void OnHide()
    {
        PluginMM.rating.SetRating(this._idx, this._value);
    }

    protected override void OnClick(string id)
    {
        // Ids that parse to zero or less are ignored; if none is chosen, _value stays 0.
        System.Int32 num = StringUtils2.SplitInt(id,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(394416));
        bool flag = num <= 0;
        if (flag)
        {
            return;
        }
        this._value = num;
        base.PlayHide();
    }
}
