using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 一排图片拼成的文字 (飘字, 属性变化数字), 图片由 FightTextBuilder 生成
/// </summary>
class SpriteList : MaskableGraphic
{
    List<Sprite> _sprites = new List<Sprite>();

    public void SetSpriteList(List<Sprite> list)
    {
        _sprites.Clear();
        if (list != null)
            _sprites.AddRange(list);
        SetVerticesDirty();
    }
}
