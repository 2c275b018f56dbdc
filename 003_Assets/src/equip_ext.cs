/*
 * Fills item-slot GameObjects from DB.EquipBaseMap rows with an icon, a quality frame, a stack
 * count, level badges, overlay icons and tip hookup. SetEquipBoxUI is the central path: it looks
 * up the EquipBase, clears gray effects, sets the "item_icon" child through SetEquipIconAndActive
 * and the slot frame through SetEquipQulityBg, writes the count through FormatStackNum, then
 * toggles overlays and ends in AddShowTips. Several public methods only fix argument combinations
 * before calling it. The overlay setters create a named child under the slot's RectTransform the
 * first time it is shown and reuse that child on later calls. A gcid stored as data on "item_icon"
 * is read back by the icon and refine lookups, and the local role's gcid is used when none is
 * stored.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Text;
using System.Text.RegularExpressions;
using mygui2;
using System;
using entity;


public static class equip_ext
{
    // 物品框右下角显示什么 (SetEquipBoxUI 的 show_min_stack_num 位): count = 数量为 1 也显示; value not fixed by the code
    public enum CORNER_TYPE
    {
        /// <summary>
        /// In SetEquipBoxUI a show_min_stack_num of 1 selects the branch that prints stack_num
        /// whenever it is positive, so 1 is shown as "1" instead of the blank FormatStackNum gives.
        /// </summary>
        count = 1,
    }

    //有bug 必须需设置 不然运行时候可能找不到方法
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetEquipIconAndActive(this GameObject go, int equip_id)
    {

        EquipBase _cur_equip_base = null;
        // An id of zero or below hides the icon and returns before EquipBaseMap is touched.
        if (equip_id <= 0)
        {
            go.SetActive(false);
            return;
        }

        _cur_equip_base = DB.EquipBaseMap[equip_id];

        // A pic_id of 0 means there is no picture to load, so the icon stays hidden.
        if (_cur_equip_base.pic_id == 0)
        {
            go.SetActive(false);
            return;
        }

        // Here function_value1 is used as a HorseBaseMap key and the raw image name is built from
        // its res_id, e.g. res_id 7 gives "horse_ui_7".
        if (_cur_equip_base.function_type == 32 && _cur_equip_base.function_value1 > 0)
        {
            HorseBase ehorse_base = DB.HorseBaseMap[_cur_equip_base.function_value1];
            mygui_ext.SetRawImage(go,"horse_ui_"+ehorse_base.res_id.ToString());
        }
        else if (_cur_equip_base.equip_sort_id == 1013 && _cur_equip_base.sub_sort_id == 101301)
        {
            // The picture depends on the owner's gender, and the owner is found through the gcid
            // stored on this icon's parent slot (GetEquipBoxGcid falls back to the local role).
            // Gender 1 appends "_nv" and anything else "_nan", e.g. pic_id 500 becomes "500_nv".
            Character player = PluginMM.other_role.model.GetCharacter(go.transform.parent.gameObject.GetEquipBoxGcid(), false);

            mygui_ext.SetRawImage(go,_cur_equip_base.pic_id.ToString() + "_" + (player.gender==1?"nv":"nan")); 
        }
        else
        {
            mygui_ext.SetRawImage(go,_cur_equip_base.pic_id.ToString()); 
        }

        // Reached only after an image was assigned, so the icon is active exactly when it has a
        // picture.
        go.SetActive(true);
    }

    //设置装备底框背景
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetEquipQulityBg(this GameObject go, int equip_id)
    {
        string pic_name = "";
        EquipBase equip_base = null;

        // An id of 0 or one missing from EquipBaseMap falls back to "item_quailty_box_2", the same
        // frame used for quality 1 and 2.
        if (equip_id != 0 && DB.EquipBaseMap.HasKey(equip_id))
        {
            equip_base = DB.EquipBaseMap[equip_id];
            pic_name = GetItemBoxPicByQuality(equip_base.quality);
        }
        else
        {
            pic_name = "item_quailty_box_2";
        }

        //先隐藏高层装备代表的图片
        var equip_high_pic_ui = mygui_ext.FindChild(go, "EquipHighIcon", false, true);
        // Hiding the marker first means a reused slot never keeps the marker of its previous item;
        // only the two branches below show it again.
        if(equip_high_pic_ui!=null)
            equip_high_pic_ui.SetActive(false);

        if (equip_high_pic_ui != null && equip_base != null)
        {
            // The chip check comes before the 2101/53 check, so a chip that also matched both
            // values would still get a chip sprite.
            if (EquipUtils.IsChip(equip_base))
            {
                mygui_ext.SetSpriteAndActive(mygui_ext.FindChild(go, "EquipHighIcon", false, true), EquipUtils.IsNvShenChip(equip_base) ? "equip_nvshen_chip" : "equip_chip");
            }
            else if (equip_base.equip_sort_id == 2101 && equip_base.function_type == 53)
            {
                mygui_ext.SetSpriteAndActive(mygui_ext.FindChild(go, "EquipHighIcon", false, true), "equip_high");
            }
        }

        // The frame sprite goes on go itself, while the marker is a child of it.
        mygui_ext.SetSprite(go, pic_name);
    }



    //根据品质获得装备框样式
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string GetItemBoxPicByQuality(int quality)
    {
        string pic_name="";
        // Mapping: 1–2, 11–17 and every other value give box_2; 3–4 give box_4; 5–9 give box_5; 10
        // gives box_6. For example, quality 7 returns "item_quailty_box_5" and quality 0 returns
        // "item_quailty_box_2".
        switch(quality)
        {
            case  1:
            case  2:
                { pic_name = "item_quailty_box_2";  break; }
            case  3:
            case  4:
                { pic_name = "item_quailty_box_4";  break; }
            case  5:
                { pic_name = "item_quailty_box_5";  break; }
            case  6:
                { pic_name = "item_quailty_box_5";  break; }
            case  7:
                { pic_name = "item_quailty_box_5";  break; }
            case  8:
                { pic_name = "item_quailty_box_5";  break; }
            case  9:
                    { pic_name = "item_quailty_box_5";  break; }
            case  10:
                    { pic_name = "item_quailty_box_6";  break; }
            case  11:
            case  12:
            case  13:
            case  14:
            case  15:
            case  16:
            case  17:
                { pic_name = "item_quailty_box_2";  break; }
            
            default:
                { pic_name = "item_quailty_box_2";  break; }
        }
        return pic_name;

    }

    //根据品质获得圆形装备框
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string GetCircleBoxPicByQuality(int quality)
    {
        string pic_name="";
        // Quality 1 or 2 yields an empty name; 3–4 give blue, 5–6 give pur, and 7–10 give red. The
        // default branch also gives red, so 0, negatives and values above 10 all return
        // "head_quaitybox_red".
        switch(quality)
        {
            case  1:
                { pic_name = "";  break; }
            case  2:
                { pic_name = "";  break; }
            case  3:
            case  4:
                { pic_name = "head_quaitybox_blue";  break; }
            case  5:
            case  6:
                { pic_name = "head_quaitybox_pur";  break; }
            case  7:
            case  8:
            case  9:
            case  10:
                { pic_name =  "head_quaitybox_red";  break; }
            
            default:
                { pic_name = "head_quaitybox_red";  break; }
        }

        return pic_name;
    }

    //设置装备物品是新的
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetEquipItemNewIcon(this GameObject go,bool is_new,string iconname="icon_new")
    {
        UIState item_new_state;
        RectTransform trans;
        RectTransform item_new_rect_trans;
        GameObject item_new_go;
        var item_parent_go = go;
        Image image;
        PosShakeAnim ps;

        var subname = "item_new_icon";

        trans = item_parent_go.transform as RectTransform;

        // FindChild with a plain name looks among direct children, which is where the badge below
        // is parented, so later calls find it again instead of creating another.
        item_new_rect_trans = trans.FindChild(subname) as RectTransform;

        if (is_new == true)
        {

            // Created once, with both anchors at the parent's top-right corner and an offset of
            // (-10,-10) that pulls it inside the frame.
            if (item_new_rect_trans == null)
            {
                item_new_go = new GameObject(subname, typeof(RectTransform));
                item_new_rect_trans = item_new_go.transform as RectTransform;
                item_new_rect_trans.SetParent(trans,false);

                item_new_rect_trans.anchorMax = new Vector2(1f,1f);
                item_new_rect_trans.anchorMin = new Vector2(1f,1f);

                // 设置显示位置
                item_new_rect_trans.anchoredPosition = new Vector2(-10, -10); 

                item_new_state = item_new_go.AddComponent<UIState>();
                item_new_state.ignoreLayout = true;
                item_new_state.useContentSize = UseContentSize.y;

                item_new_state.AddTmpGo(item_new_go);


                // The animation component is added only when the child is created, so showing the
                // badge repeatedly does not stack components.
                ps = item_new_go.AddComponent<PosShakeAnim>();

                ps.offset = new Vector3(0f,2,0f);
            }

            // The sprite is reassigned on every show, so a different iconname swaps the picture of
            // an existing badge. GetOrCreateComponent supplies the Image, because the creation
            // branch adds none.
            image = GameObjectUtils.GetOrCreateComponent<Image>(item_new_rect_trans.gameObject);
            image.sprite = mygui2.UIResPool.instance.SpriteFromId(image,"egui/"+iconname);
            image.raycastType =  RaycastType.None;

            mygui_ext.SetActiveIfNeed(item_new_rect_trans.gameObject,true);
            
        }
        else
        {
            // Hiding never creates the child; if it was never shown, nothing happens.
            if (item_new_rect_trans != null)
            {
                mygui_ext.SetActiveIfNeed(item_new_rect_trans.gameObject,false);
            }
        }
    }

    //设置装备物品绑定图标
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetEquipItemLockIcon(this GameObject go,bool is_bind)
    {
        UIState item_new_state;
        RectTransform trans;
        RectTransform item_new_rect_trans;
        GameObject item_new_go;
        var item_parent_go = go;
        Image image;

        var subname = "item_lock_icon";

        trans = item_parent_go.transform as RectTransform;

        item_new_rect_trans = trans.FindChild(subname) as RectTransform;

        if (is_bind == true)
        {

            // Unlike the "new" badge, the sprite is fixed and assigned only at creation. Later
            // calls just toggle the child at offset (-12.62,-61.1) from the top-right corner.
            if (item_new_rect_trans == null)
            {
                item_new_go = new GameObject(subname, typeof(RectTransform));
                item_new_rect_trans = item_new_go.transform as RectTransform;
                item_new_rect_trans.SetParent(trans,false);

                item_new_rect_trans.anchorMax = new Vector2(1f,1f);
                item_new_rect_trans.anchorMin = new Vector2(1f,1f);

                // 设置显示位置
                item_new_rect_trans.anchoredPosition = new Vector2(-12.62f, -61.1f);

                item_new_state = item_new_go.AddComponent<UIState>();
                item_new_state.ignoreLayout = true;
                item_new_state.useContentSize = UseContentSize.y;

                item_new_state.AddTmpGo(item_new_go);

                image = item_new_go.AddComponent<Image>();
                image.sprite = mygui2.UIResPool.instance.SpriteFromId(image,"egui/item_bind_icon");
                image.raycastType =  RaycastType.None;
            }

            mygui_ext.SetActiveIfNeed(item_new_rect_trans.gameObject,true);
            
        }
        else
        {
            if (item_new_rect_trans != null)
            {
                mygui_ext.SetActiveIfNeed(item_new_rect_trans.gameObject,false);
            }
        }
    }

    //设置装备物品是坐骑果子状态
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetEquipItemHorseFruitIcon(this GameObject go,bool is_active,int horse_fruit_id)
    {
        UIState item_new_state;
        RectTransform trans;
        RectTransform item_new_rect_trans;
        GameObject item_new_go;
        var item_parent_go = go;
        Image image;

        var subname = "item_horse_fruit_icon";

        trans = item_parent_go.transform as RectTransform;

        item_new_rect_trans = trans.FindChild(subname) as RectTransform;

        if (is_active== true)
        {

            // Uses the same anchored offset as the lock badge, so both occupy the same spot when
            // both are active.
            if (item_new_rect_trans == null)
            {
                item_new_go = new GameObject(subname, typeof(RectTransform));
                item_new_rect_trans = item_new_go.transform as RectTransform;
                item_new_rect_trans.SetParent(trans,false);

                item_new_rect_trans.anchorMax = new Vector2(1f,1f);
                item_new_rect_trans.anchorMin = new Vector2(1f,1f);

                // 设置显示位置
                item_new_rect_trans.anchoredPosition = new Vector2(-12.62f, -61.1f);

                item_new_state = item_new_go.AddComponent<UIState>();
                item_new_state.ignoreLayout = true;
                item_new_state.useContentSize = UseContentSize.y;

                item_new_state.AddTmpGo(item_new_go);

                image = item_new_go.AddComponent<Image>();
                image.raycastType =  RaycastType.None;
            }

            // The sprite is refreshed on each show because it depends on horse_fruit_id, e.g. 3
            // gives "egui/equip/horse_fruit_3". The Image added at creation is fetched again here.
            image = GameObjectUtils.GetOrCreateComponent<Image>(item_new_rect_trans.gameObject);
            image.sprite = mygui2.UIResPool.instance.SpriteFromId(image,"egui/equip/horse_fruit_"+horse_fruit_id);

            mygui_ext.SetActiveIfNeed(item_new_rect_trans.gameObject,true);
            
        }
        else
        {
            if (item_new_rect_trans != null)
            {
                mygui_ext.SetActiveIfNeed(item_new_rect_trans.gameObject,false);
            }
        }
    }

    //设置装备物品是缘分是缘分状态
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetEquipItemYuanfenIcon(this GameObject go,bool is_has_yuanfen)
    {
        UIState item_new_state;
        RectTransform trans;
        RectTransform item_new_rect_trans;
        GameObject item_new_go;
        var item_parent_go = go;
        Image image;

        var subname = "item_yuanfen_icon";

        trans = item_parent_go.transform as RectTransform;

        item_new_rect_trans = trans.FindChild(subname) as RectTransform;

        if (is_has_yuanfen == true)
        {

            // The sprite is fixed and set once, and the badge sits at (-71.1,-67.6) from the
            // top-right corner.
            if (item_new_rect_trans == null)
            {
                item_new_go = new GameObject(subname, typeof(RectTransform));
                item_new_rect_trans = item_new_go.transform as RectTransform;
                item_new_rect_trans.SetParent(trans,false);

                item_new_rect_trans.anchorMax = new Vector2(1f,1f);
                item_new_rect_trans.anchorMin = new Vector2(1f,1f);

                // 设置显示位置
                item_new_rect_trans.anchoredPosition = new Vector2(-71.100f,-67.600f);

                item_new_state = item_new_go.AddComponent<UIState>();
                item_new_state.ignoreLayout = true;
                item_new_state.useContentSize = UseContentSize.y;

                item_new_state.AddTmpGo(item_new_go);

                image = item_new_go.AddComponent<Image>();
                image.sprite = mygui2.UIResPool.instance.SpriteFromId(image,"egui/item_yuanfen_icon");
                image.raycastType =  RaycastType.None;
            }

            mygui_ext.SetActiveIfNeed(item_new_rect_trans.gameObject,true);
            
        }
        else
        {
            if (item_new_rect_trans != null)
            {
                mygui_ext.SetActiveIfNeed(item_new_rect_trans.gameObject,false);
            }
        }
    }


    //设置装备物品是缘分是缘分状态
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetEquipItemJewelBlessIcon(this GameObject go,bool is_has_yuanfen)
    {
        // Delegates unchanged, so this badge and the yuanfen badge are one child,
        // "item_yuanfen_icon"; hiding one hides the other.
        go.SetEquipItemYuanfenIcon(is_has_yuanfen);
    }


    //设置装备物品背景框的框子 不包括右下角的品质 且是不带tips的
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetEquipItemBG(this GameObject go, int equip_id)
    {

        string pic_name = "";

        // An unknown or zero id gets "icon_bg_1", matching quality 1–2.
        if (equip_id == 0 || DB.EquipBaseMap.HasKey(equip_id)==false)
        {
            pic_name = "icon_bg_1";
            mygui_ext.SetSprite(go, pic_name);
            return;
        }

        var equip_base = DB.EquipBaseMap[equip_id];
        pic_name = GetEquipItemBgByQuliay(equip_base.quality);

        mygui_ext.SetSprite(go, pic_name);
    }


    //根据品质获得装备框样式
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string GetEquipItemBgByQuliay(int quality)
    {
        string pic_name="";
        // Quality 1–2 gives bg_1, 3–4 gives bg_3, and 5–8 give bg_5; 9 and above, 0 and negatives
        // fall to bg_1.
        switch(quality)
        {
            case  1:
            case  2:
                { pic_name = "icon_bg_1";  break; }
            case  3:
            case  4:
                { pic_name = "icon_bg_3";  break; }
            case  5:
            case  6:
                { pic_name = "icon_bg_5";  break; }
            case  7:
            case  8:
                { pic_name = "icon_bg_5";  break; }
            default:
                { pic_name = "icon_bg_1";  break; }
        }

        return pic_name;
    }




    //根据equip_id得到(带品阶)部位描述
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string GetEquipJobAndPartName(int equip_id)
    {

        string ret_title = "";
        string part_name="";
        // An unknown or zero id returns an empty title instead of reaching the indexer.
        if (equip_id == 0 || DB.EquipBaseMap.HasKey(equip_id)==false)
        {
            ret_title = "";
            return ret_title;
        }

        var equip_base = DB.EquipBaseMap[equip_id];

        // The separator between job name and part name depends on language: cn and tw join them
        // directly, and every other language inserts a single space.
        if (BuilderConfig.lang_id == "cn" || BuilderConfig.lang_id == "tw")
        {
            part_name = ""; 
        }
        else
        {
            part_name = " ";
        }

        //部位        
        ret_title = CharacterUIExt.GetJobName(equip_base.prof)+part_name + EquipUtils.GetEquipBarOrderByName(EquipUtils.GetEquipOrderBy(equip_base, -2));
        
        // The part comes from GetEquipOrderBy with -2, which is turned into a display name by
        // GetEquipBarOrderByName.
        return ret_title;
    }




    //品阶前面的文字 如 弑神(3)
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string GetEquipJuewei(int equip_id)
    { 
        
        EquipBase cur_equip_base;

        string jw_font = "";

        // There is no HasKey check, so equip_id has to exist in EquipBaseMap.
        cur_equip_base = DB.EquipBaseMap[equip_id];

        int juewei_lev = cur_equip_base.juewei_level;

        // Level 0 uses the localized LANG_EQUIP_BAR_CURRENT text; any other level reads title_f
        // from the TargetBaseMap row keyed by that level.
        if (juewei_lev ==0)
        {
            jw_font =  Lang.GetString("LANG_EQUIP_BAR_CURRENT");
        }
        else
        {
            // A level above 31 is only logged, and the TargetBaseMap lookup still runs with it.
            if ( juewei_lev > 31)
            {
                Log.LogError( "品阶超过最大等级 品阶id{0}", juewei_lev);            
            }

            jw_font = DB.TargetBaseMap[juewei_lev].title_f;
        }
                
        return jw_font;
    }

    //设置装备名字 不包含(品阶)
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetEquipTitle(this Text text,int equip_id)
    {
        bool is_equip_exist=DB.EquipBaseMap.HasKey(equip_id);
        // An unknown id leaves the text exactly as it was.
        if (is_equip_exist)
        {
            SetEquipTitle(text, DB.EquipBaseMap[equip_id]);
        }
    }

    //设置装备名字+品阶
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetEquipTitle(this GameObject go, EquipBase equip_base)
    {
        // The text is written first, then colored by quality through whatever Text FindTextOwner
        // returns for go.
        mygui_ext.SetText(go, equip_base.title);
        go.SetEquipTitleByQuality(equip_base.quality);
    }

    //设置装备名字+品阶
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetEquipTitle(this Text text, EquipBase equip_base)
    {
        text.text = equip_base.title;
        text.SetEquipTitleByQuality(equip_base.quality);
    }



    //设置装备名字颜色   比如 名字和品阶名一般 start
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetEquipTitleByQuality(this Text text, int quality)
    {
        text.color= EntityUtils.GetColorByQuality(quality);
    }

    //设置装备名字颜色   比如 名字和品阶名一般 start
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetEquipTitleByQuality(this GameObject go, int quality)
    {
        // Without a Text owner the color step is skipped silently.
        var text_com= mygui_ext.FindTextOwner(go) as Text;
        if(text_com == null)
            return;
        
        text_com.SetEquipTitleByQuality(quality);
    }


    //设置gcid
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetEquipBoxGcid(this GameObject go_eitem, ulong gcid)
    {
        // The gcid is stored as data on the "item_icon" child, the same child GetEquipBoxGcid
        // reads. SetEquipIconAndActive reaches it through the icon's parent.
        mygui_ext.SetData(mygui_ext.FindChild(go_eitem, "item_icon", false, true), gcid);
    }

    //获取gcid
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static ulong GetEquipBoxGcid(this GameObject go_eitem)
    {
        var data= mygui_ext.GetData(mygui_ext.FindChild(go_eitem, "item_icon", false, true));

        ulong gcid;

        // Any convertible stored value goes through Convert.ToUInt64. A slot that never had a gcid
        // set reads the local role's gcid, so refine and gender lookups then use the player's own
        // data.
        if(data!=null)
            gcid= Convert.ToUInt64(data);
        else
            gcid= PluginMM.role.model.role.gcid;

        return gcid;
    }

    //设置符文（包括level）
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetRuneItemUI(this GameObject go_eitem, ChEquip ch_equip, bool is_show_tips = true)
    {
        // Both branches draw with stack 1 and threshold 2, which leaves the count blank, and both
        // show jewel level. The tips branch then replaces the tip attached by AddShowTips with the
        // ChEquip itself.
        if (!is_show_tips)
        {
            go_eitem.SetEquipBoxNoTips(ch_equip.equip_id, 1, 0, 2, true);
        }
        else
        {
            go_eitem.SetEquipBoxUI(ch_equip.equip_id, 1, 0, 2, true, false, true, -1);
            mygui_ext.SetTips(go_eitem, ch_equip);
        }

        var rune = ch_equip.rune;

        // With no rune or a level of 0 or below, the EquipItem badge stays as SetEquipBoxUI left
        // it.
        if (rune == null || rune.level <= 0)
        {
            return;
        }

        var rune_icon = mygui_ext.FindChild(go_eitem, "EquipItem", false, true);

        // Reuses the EquipItem/LvText badge and overwrites whatever SetEquipBoxUI wrote there with
        // the rune level.
        rune_icon.SetActive(true);

        //设置等级
        var rune_lv_ui = mygui_ext.FindChild(rune_icon, "LvText", false, true);

        mygui_ext.SetText(rune_lv_ui, rune.level.ToString());
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetEquipItemUI(this GameObject go_eitem,int equip_id, int stack_num = 0, bool is_show_tips=true)
    {
        
        EquipBase equip_base=null;

        // The indexer is used without a guard, so equip_id must be a present key, unlike
        // SetEquipBoxUI, which accepts ids of zero or below.
        equip_base= DB.EquipBaseMap[equip_id];
        SetEquipTitle(mygui_ext.FindChild(go_eitem, "item_name", false, true), equip_base);

        // SetEquipBoxUI receives the "item_icon" child and searches inside it for its own
        // "item_icon", "item_stack_num" and so on. So this layout needs a full slot nested under
        // "item_icon".
        SetEquipBoxUI(mygui_ext.FindChild(go_eitem, "item_icon", false, true),equip_id,stack_num,0,2,true,false,is_show_tips,-1);
    }


    //界面：装备栏 外显
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetItemBarEquipBoxUI(this GameObject go_eitem, int equip_id, int strong_level = 0, int order_by = -1)
    {
        // Stack 1 with threshold 2 gives no count. Jewel level is off and refine display is on, so
        // the refine-level path runs with the given order_by, and no tips are attached.
        SetEquipBoxUI(go_eitem, equip_id, 1, strong_level, 2, false,true,false,order_by);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetEquipBoxNoTips(this GameObject go_eitem,int equip_id, int stack_num, int strong_level = 0, int show_min_stack_num = 2, bool is_show_jewel_lev = true)
    {
        // is_show_jianglian and is_show_tips are both false, so no refine level and no tips are
        // shown.
        SetEquipBoxUI(go_eitem, equip_id, stack_num, strong_level, show_min_stack_num, is_show_jewel_lev,false,false);        
    }

    //格式化数量 (int 的写法: num.FormatStackNum(0))
    public static string FormatStackNum(this int stack_num, int show_min_stack_num = 2)
    {
        // Widens to long so both overloads share one formatting path.
        return FormatStackNum((long)stack_num, show_min_stack_num);
    }

    //格式化数量
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string FormatStackNum(long stack_num,int show_min_stack_num = 2)
    {
        // The starting value prints numbers above 1 as plain digits and anything of 1 or below,
        // including 0 and negatives, as an empty string.
        string str_num  = stack_num > 1 ? stack_num.ToString() : "";
        string suffix_word="";
        float show_num = 0f;

        // Only a threshold of 0 or below turns a zero count into "0"; with the default 2 a zero
        // count ends up empty.
        if (show_min_stack_num <= 0 && stack_num == 0)
        {
            return "0";
        }

        //为空字符串表示显示1
        if (show_min_stack_num <= 1 && stack_num == 1)
        {
            // With a threshold of 1 or below a count of 1 is blank here; with threshold 2 the
            // starting value already makes it blank.
            return "";
        }

        // These languages group by ten-thousands. For example, 123456 gives 12.3456 and
        // "12.35"+wan; 2500000 gives "250.0", trimmed to "250"+wan; 12345678 uses integer division
        // to give "1234"+wan; and 250000000 gives "2.50", trimmed to "2.5"+yi. Counts up to 99999
        // stay as plain digits.
        if (BuilderConfig.lang_id == "cn" || BuilderConfig.lang_id == "tw" || BuilderConfig.lang_id == "jp")
        {
            //十万到百万
            if (stack_num > 99999 && stack_num <= 999999)
            {
                show_num = stack_num / 10000f;
                str_num = show_num.ToString("F2");
                suffix_word = Lang.GetString("LANG_EQUIP_KUAIBI_WAN");
            }

            //百万到千万
            if (stack_num > 999999 && stack_num <= 9999999)
            {
                show_num = stack_num / 10000f;
                str_num = show_num.ToString("F1");
                suffix_word = Lang.GetString("LANG_EQUIP_KUAIBI_WAN");
            }

            //千万到亿
            if (stack_num > 9999999 && stack_num <= 99999999)
            {
                str_num = (stack_num / 10000).ToString();
                suffix_word = Lang.GetString("LANG_EQUIP_KUAIBI_WAN");
            }

            if (stack_num > 99999999)
            {
                show_num = stack_num / 100000000f;
                str_num = show_num.ToString("F2");
                suffix_word = Lang.GetString("LANG_EQUIP_KUAIBI_YI");
            }
        }
        else
        {
            // Other languages use K and M. For example, 1500 gives "1.5K", 1000 gives "1.0",
            // trimmed to "1K", and 2500000 gives "2.50", trimmed to "2.5M". Above 99999999 integer
            // millions are used, so 123456789 gives "123M"; counts of 2 to 999 stay plain.
            if (stack_num > 999 && stack_num <= 999999)
            {
                show_num = stack_num / 1000f;
                str_num = show_num.ToString("F1");
                suffix_word = "K";
            }
            else if (stack_num > 999999 && stack_num <= 99999999)
            {
                show_num = stack_num / 1000000f;
                str_num = show_num.ToString("F2");
                suffix_word = "M";
            }
            else if (stack_num > 99999999)
            {
                str_num = (stack_num / 1000000).ToString();
                suffix_word = "M";
            }
        }

        //去掉小数末尾的0
        str_num = Regex.Replace(str_num, "(?<=\\.\\d*)0+$", "");
        // The two patterns run in order: "250.0" loses its trailing zeros to become "250.", then
        // the dangling dot goes, leaving "250". A number without a dot is untouched.
        str_num = Regex.Replace(str_num, "\\.$", "");

        // The suffix stays empty when no range matched, so small counts come back as bare digits
        // or an empty string.
        return str_num + suffix_word;
    }

    
    //设置装备数量、角标、强化等级、种类、背景图、品质、选中状态
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetEquipBoxUI(this GameObject go_eitem, int equip_id, long stack_num = 0,  int strong_level = 0,int show_min_stack_num=2, bool is_show_jewel_lev=true, bool is_show_jianglian=false,bool is_show_tips=true,int order_by = -1)
    {
        
        EquipBase equip_base = null;
        

        GameObject targetgo = null;
        UnityEngine.UI.Gray pGray;
        UnityEngine.UI.Gray pEffectGray;
        string str_num="";
        bool is_show_jewel=false;
        ulong gcid = 0;
        ChItemStrong hc_item_strong=null;
        int jinglian_lev = 0;

        PackRing.ch_ring_view_info hc_mojie=null;
        GameObject gotxt=null;
        GameObject big_top_right_icon=null;
        Image pet_state_image=null;
        GameObject item_quality_bg=null;
        Image quality_image=null;

        // The slot is activated even for an empty id; the icon inside is what gets hidden.
        go_eitem.SetActive(true);

        // An id of zero or below leaves equip_base null. Later steps either check equip_base for
        // null or, as with the jewel check, test equip_id > 0 first.
        if(equip_id > 0)
            equip_base= DB.EquipBaseMap[equip_id];
        else
            equip_base= null;

        targetgo = mygui_ext.FindChild(go_eitem, "item_icon", false, true);

        // Any enabled Gray component on the slot and on its icon is disabled, so a reused slot
        // starts without gray.
        pGray = go_eitem.GetComponent<UnityEngine.UI.Gray>();
        if (pGray != null && pGray.enabled)
            pGray.enabled = false;

        pEffectGray = targetgo.GetComponent<UnityEngine.UI.Gray>();
        if (pEffectGray != null && pEffectGray.enabled)
            pEffectGray.enabled = false;

        // The icon is set on the "item_icon" child and the quality frame on the slot itself.
        SetEquipIconAndActive(targetgo, equip_id);
        go_eitem.SetEquipQulityBg(equip_id);

        //数量显示黑底白字
        if (show_min_stack_num == 1)
        {
            // A threshold of 1 prints the raw count whenever it is positive, including 1, and
            // leaves it empty for 0 or negatives.
            mygui_ext.SetTextAndStyle(mygui_ext.FindChild(go_eitem, "item_stack_num", false, true),  stack_num>0? stack_num.ToString() : "", TextStyleId.BLACK_OUTLINE);
        }
        else if (show_min_stack_num == 0)
        {
            // A threshold of 0 always prints the raw number, so 0 shows as "0" in bold and every
            // other value uses the outlined style.
            mygui_ext.SetTextAndStyle(mygui_ext.FindChild(go_eitem, "item_stack_num", false, true),  stack_num.ToString(), stack_num == 0 ? TextStyleId.BOLD : TextStyleId.BLACK_OUTLINE);
        }
        else
        {
            // Every other threshold, 2 and above or negative, is replaced by 2 before formatting.
            // So 1 and 0 are blank, and 15000 shows "15K" in most languages but "15000" in
            // cn/tw/jp.
            str_num = FormatStackNum(stack_num, 2);
            mygui_ext.SetTextAndStyle(mygui_ext.FindChild(go_eitem, "item_stack_num", false, true),  str_num, TextStyleId.BLACK_OUTLINE);
        }

        //宝石等级
        is_show_jewel = is_show_jewel_lev && equip_id > 0 && EquipUtils.IsJewelEquip(equip_base.equip_sort_id);
        // EquipItem appears only for jewel equips, while LvText takes strong_level regardless,
        // left empty for 0 or below.
        mygui_ext.SetActive(go_eitem, "EquipItem", is_show_jewel, false);
        mygui_ext.SetText(mygui_ext.FindChild(go_eitem, "LvText", false, true), strong_level > 0 ? strong_level.ToString() : "");

        if (is_show_jewel)
        {
            mygui_ext.SetText(mygui_ext.FindChild(go_eitem, "item_jewel_lev", false, true), equip_base.jewel_level.ToString());
        }
        else if (equip_base != null && is_show_jianglian)
        {
            //未穿上装备？
            if (order_by <= 0)
            {
                // When no order_by was supplied, it is derived from the equip with -1. If the
                // result is still 0 or below, nothing refine-related is shown.
                order_by = EquipUtils.GetEquipOrderBy(equip_base, -1);
            }

            if (order_by > 0)
            {
                // The gcid comes from the slot's stored data or the local role, so the refine
                // level belongs to whichever character the slot was bound to.
                gcid = go_eitem.GetEquipBoxGcid();
                hc_item_strong = PluginMM.equipBarControl.model.GetItemStrong(order_by, gcid);

                if(hc_item_strong != null)
                    jinglian_lev = hc_item_strong.jl_lev;
                else
                    jinglian_lev = 0;

                //魔戒精炼
                if (order_by == 13)
                {
                    // For order_by 13 the ring record replaces the strong-record level. Its
                    // jinglian_level goes into LvText, and a missing record clears LvText and
                    // makes the level 0.
                    hc_mojie = PluginMM.other_role.model.GetMojieLevel(gcid);
                    if(hc_mojie!=null)
                        jinglian_lev = hc_mojie.level;
                    else
                        jinglian_lev = 0;

                    if (hc_mojie == null)
                        mygui_ext.SetText(mygui_ext.FindChild(go_eitem, "LvText", false, true), "");
                    else
                        mygui_ext.SetText(mygui_ext.FindChild(go_eitem, "LvText", false, true), hc_mojie.jinglian_level > 0 ? hc_mojie.jinglian_level.ToString() : "");
                }

                // A positive level re-activates EquipItem even for non-jewels and overwrites the
                // LvText under it with the level.
                if (jinglian_lev > 0)
                {
                    gotxt = mygui_ext.FindChild(go_eitem, "EquipItem", false, true);
                    gotxt.SetActive(true);
                    mygui_ext.SetText(mygui_ext.FindChild(gotxt, "LvText", false, true), jinglian_lev.ToString());
                }
            }
        }

        // The yuanfen badge is cleared on every call; either of the two pet conditions below can
        // turn it back on.
        go_eitem.SetEquipItemYuanfenIcon(false);

        //头顶的宠物出战图标
        big_top_right_icon = mygui_ext.FindChild(go_eitem, "big_top_right_icon", false, true);
        // Slots without this child skip both the pet state icon and the first yuanfen check.
        if (big_top_right_icon != null)
        {
            big_top_right_icon.SetActive(false);

            if (equip_base != null && equip_base.function_type == 12 && equip_base.pet_base_id > 0)
            {
                pet_state_image = big_top_right_icon.GetComponent<Image>();
                if (pet_state_image == null)
                {
                    Log.LogError("无法装备宝物:big_top_right_icon");
                }
                else
                {
                    PetUIExt.SetPetFightStateIconByPid(pet_state_image, equip_base.pet_base_id);
                }

                // The badge is shown only when IsOwnCPetByPetId is false and
                // IsEnJihuoNewYuanfenByPetId is true for the pet_base_id.
                if (!PluginMM.pet.model.IsOwnCPetByPetId(equip_base.pet_base_id, 1, false) && PluginMM.pet.IsEnJihuoNewYuanfenByPetId(equip_base.pet_base_id, 0, false))
                {
                    go_eitem.SetEquipItemYuanfenIcon(true);
                }
            }
        }

        // The same badge rule for 2101/53 items runs whether or not big_top_right_icon exists.
        if (equip_base != null && equip_base.equip_sort_id == 2101 && equip_base.function_type == 53 && equip_base.pet_base_id > 0)
        {
            if (!PluginMM.pet.model.IsOwnCPetByPetId(equip_base.pet_base_id, 1, false) && PluginMM.pet.IsEnJihuoNewYuanfenByPetId(equip_base.pet_base_id, 0, false))
            {
                go_eitem.SetEquipItemYuanfenIcon(true);
            }
        }

        //宝物碎片品质
        item_quality_bg = mygui_ext.FindChild(go_eitem, "item_quality_bg", false, true);
        if (item_quality_bg != null)
        {
            item_quality_bg.SetActive(false);

            // The chip background sprite is built from baowu_chip_orderby, e.g. 2 gives
            // "baowu_chip_bg_2"; for other items the background stays hidden.
            if (equip_base != null && EquipUtils.IsBaowuChip(equip_base))
            {
                item_quality_bg.SetActive(true);
                quality_image = item_quality_bg.GetComponent<Image>();
                if (quality_image == null)
                {
                    Log.LogError("无法找到item_quality_bg的Image组件");
                }
                else
                {
                    mygui_ext.SetSprite(quality_image, "baowu_chip_bg_" + equip_base.baowu_chip_orderby);
                }
            }
        }

        //坐骑果子
        if (equip_base != null && equip_base.function_type == 32 && equip_base.function_value1 > 0)
        {
            // This is the same condition that picks the horse image in SetEquipIconAndActive, and
            // here pic_id is passed as the fruit id. Otherwise the fruit badge is hidden.
            go_eitem.SetEquipItemHorseFruitIcon(true, equip_base.pic_id);
        }
        else
        {
            go_eitem.SetEquipItemHorseFruitIcon(false, 0);
        }

        //最后需要显示为默认状态
        mygui_ext.SetActive(go_eitem, "item_frame", false, false);
        // These overlays are reset on every call, so a caller that wants a frame, selection or
        // fate mark has to set it after SetEquipBoxUI returns.
        mygui_ext.SetActive(go_eitem, "item_echt_icon", false, false);
        mygui_ext.SetActive(go_eitem, "item_jewelbless", false, false);
        mygui_ext.SetActive(go_eitem, "item_damage_txt", false, false);
        mygui_ext.SetActive(go_eitem, "item_fate", false, false);
        mygui_ext.SetActive(go_eitem, "item_select_bg", false, false);
        mygui_ext.SetActive(go_eitem, "item_empty_icon", false, false);

        if (!is_show_tips)
        {
            return;
        }

        // Tips go to the slot, not the icon, and equip_base may be null for an empty slot.
        AddShowTips(go_eitem, equip_base);
    }

    //显示角标，显示左上角的Tips
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetEquipBaowuBoxUI(this GameObject go_eitem, int equip_id, int level, bool is_has_fate = false, bool is_show_tips = true, int jl_lev = 0)
    {
        EquipBase equip_base = null;
        GameObject gameobject_icon;
        UnityEngine.UI.Gray pGray;
        UnityEngine.UI.Gray gray;
        GameObject stack_num_go;
        GameObject jl_level_gameobject;

        go_eitem.SetActive(true);

        if (equip_id > 0)
            equip_base = DB.EquipBaseMap[equip_id];
        else
            equip_base = null;

        gameobject_icon = mygui_ext.FindChild(go_eitem, "item_icon", false, true);

        pGray = go_eitem.GetComponent<UnityEngine.UI.Gray>();
        if (pGray != null && pGray.enabled)
            pGray.enabled = false;

        gray = gameobject_icon.GetComponent<UnityEngine.UI.Gray>();
        if (gray != null && gray.enabled)
            gray.enabled = false;

        gameobject_icon.SetEquipIconAndActive(equip_id);
        go_eitem.SetEquipQulityBg(equip_id);

        // LvText shows level only when it is positive. EquipItem is hidden here and re-shown only
        // when jl_lev is positive.
        mygui_ext.SetTextAndActive(mygui_ext.FindChild(go_eitem, "LvText", false, true), level > 0 ? level.ToString() : "");
        mygui_ext.SetActive(go_eitem, "item_fate", is_has_fate, false);
        mygui_ext.SetActive(go_eitem, "EquipItem", false, false);
        // The empty placeholder appears exactly when there is no item id.
        mygui_ext.FindChild(go_eitem, "item_empty_icon", false, true).SetActive(equip_id <= 0);

        // This lookup is null-checked and uses different flags from the others, so a slot without
        // a count label still works; the label is cleared when present.
        stack_num_go = mygui_ext.FindChild(go_eitem, "item_stack_num", true, false);
        if (stack_num_go != null)
            mygui_ext.SetText(stack_num_go, "");

        if (jl_lev > 0)
        {
            jl_level_gameobject = mygui_ext.FindChild(go_eitem, "EquipItem", false, true);
            jl_level_gameobject.SetActive(true);
            mygui_ext.SetText(mygui_ext.FindChild(jl_level_gameobject, "LvText", false, true), jl_lev.ToString());
        }

        // Turns off overlays that SetEquipBoxUI can turn on, so switching a slot between the two
        // setters does not leave them visible.
        mygui_ext.SetActive(go_eitem, "item_quality_bg", false, false);
        mygui_ext.SetActive(go_eitem, "big_top_right_icon", false, false);
        mygui_ext.SetActive(go_eitem, "item_frame", false, false);
        mygui_ext.SetActive(go_eitem, "item_echt_icon", false, false);
        mygui_ext.SetActive(go_eitem, "item_select_bg", false, false);

        if (is_show_tips == false)
            return;

        AddShowTips(go_eitem, equip_base);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void AddShowTips(  object go_eitem, object equip_base)
    {
        UnityEngine.UI.Button btn_eitem;
        bool is_has_button_com = false;

        // A slot carrying a Toggle gets neither a Button nor tips.
        if( (go_eitem as GameObject).GetComponent<Toggle>() != null )
        {
            return;
        }

        btn_eitem = (go_eitem as GameObject).GetComponent<UnityEngine.UI.Button>();
        is_has_button_com = !(btn_eitem == null);

        // A slot that already has a Button and data but no tips is left untouched, keeping the
        // click setup it already has.
        if (mygui_ext.GetTips(go_eitem as GameObject) == null && mygui_ext.GetData(go_eitem as GameObject) != null && is_has_button_com)
        {
            return;
        }

        // A Button is added if missing before the tip is attached.
        if (!is_has_button_com)
        {
            (go_eitem as GameObject).AddComponent<UnityEngine.UI.Button>();
        }

        // equip_base is passed as received, so an empty slot gets a null tip payload.
        mygui_ext.SetTips(go_eitem as GameObject, equip_base);
    }
    /// <summary>
    /// 是否显示装备过期
    /// </summary>
    /// <param name="go_item"></param>
    /// <param name="ch_equip"></param>
    ///  <param name="gcid"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetEquipItemExpire(GameObject go_item, ChEquip ch_equip,ulong gcid)
    {
        GameObject iconObj = null;

        // A non-expired item returns at once, and nothing here undoes gray or a label left from an
        // earlier call.
        if (!PluginMM.equipControl.model.isExpire(ch_equip,null,gcid))
        {
            return;
        }

        // Without an "item_select_bg" child nothing is grayed or labeled.
        iconObj = mygui_ext.FindChild(go_item, "item_select_bg", false, false);
        if (iconObj == null)
        {
            return;
        }

        // Both the icon's RawImage and the slot's own Image are grayed.
        ugui_ext.SetGray(mygui_ext.FindChild<RawImage>(go_item, "item_icon", false, true), true);
        ugui_ext.SetGray(go_item.GetComponent<Image>(), true);

        // The expiry text goes into "item_select_bg", which SetEquipBoxUI hides, so this has to
        // run after the slot is drawn.
        mygui_ext.SetTextAndActive(iconObj, Lang.GetString("LANG_EQUIP_EXPIRE"));
    }
}
