/*
 * Builds the sprite list for a fight text from optional parts in a fixed order: title2, title1, a
 * number with type prefix and optional plus, then tail. Callers set the fields and call Build, and
 * Reset clears them for reuse. Empty or null parts are left out. Each resulting id gets the atlas
 * prefix before the sprite lookup in UIResPool.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine.UI;
using UnityEngine;
using mygui2;

class FightTextBuilder
{
    public string title2;
    public string title1;
    public string num_type;
    public bool has_plus;
    public int num;
    public string tail;
    string _atlas_prefix;
    /// <summary>
    /// Shared by every builder, and Build resets it before appending.
    /// </summary>
    static StringListBuilder _sl_builder = new StringListBuilder(32);

    public FightTextBuilder(string atlas_prefix)
    {
        _atlas_prefix = atlas_prefix;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Reset()
    {
        title2 = null;
        title1 = null;
        num_type = null;
        has_plus = false;
        num = 0;
        tail = null;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<Sprite> Build()
    {
        _sl_builder.Reset();
        if (!string.IsNullOrEmpty(title2))
            _sl_builder.AppendString(title2);
        if (!string.IsNullOrEmpty(title1))
            _sl_builder.AppendString(title1);
        if (!string.IsNullOrEmpty(num_type))
            _sl_builder.AppendNumber(num_type + "_", has_plus, num);
        if (!string.IsNullOrEmpty(tail))
            _sl_builder.AppendString(tail);
        UIResPool loader = UIResPool.instance;
        var ret = _sl_builder.ConvertAll((id) => loader.SpriteFromId(null, _atlas_prefix + id));
        return ret;
    }
}
