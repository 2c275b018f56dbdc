/*
 * Extension methods for Unity UI objects that find children by name, switch them on and off, and
 * set their text, images and colours. They also store and look up per-object data and tips, align
 * RectTransforms, and pick the item nearest a scroll view's centre. Most helpers that take a child
 * id go through FindChild. FindChild searches breadth-first and shares one static queue across
 * calls, so a search leaves that queue empty when it returns. Data and tips live on a UIState
 * component; the GameObject setters add it when it is absent, while the getters only read it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;
using System.Collections;
using resource;

public static class mygui_ext
{
    /// <summary>
    /// Shared work queue for FindChildDirect, reused across calls: a hit clears it and a miss
    /// drains it, so each search starts with it empty.
    /// </summary>
    static Queue<Transform> s_findchild_stack = new Queue<Transform>();

	#region gameobject
	// 激活指定id的子go
	public static void SetActive(this GameObject go, string id, bool active, bool raise_error=true)
	{
		// FindChild checks only that go is non-null, so a missing child leaves nothing changed and
		// is logged only when raise_error is true.
		var child = go.FindChild(id, raise_error:raise_error);
		if (child != null)
			child.SetActiveIfNeed(active);
	}

	// 激活component go
	public static void SetActive(this UnityEngine.Component comp, bool active)
	{
		comp.gameObject.SetActive(active);
	}

	// 激活所有直接子go
	public static void SetChildsActive(this GameObject go, bool active)
	{
		go.transform.SetChildsActive(active);
	}
	public static void SetChildsActive(this Transform t, bool active)
	{
		// Only direct children are switched; grandchildren keep their own activeSelf but still
		// follow their parent's visibility.
		for (int i=0;i<t.childCount;i++)
		{
			t.GetChild(i).gameObject.SetActive(active);
		}
	}
	public static void SetChildsActiveIfNeed(this GameObject go, bool active)
	{
		var t = go.transform;
		for (int i=0;i<t.childCount;i++)
		{
			t.GetChild(i).gameObject.SetActiveIfNeed(active);
		}
	}
	public static void SetActiveIfNeed(this GameObject go, bool active)
	{
		// Skips the call when the state already matches, so an unchanged object is not toggled.
		if (go.activeSelf != active)
			go.SetActive(active);
	}

    public static void SetInteractable(this GameObject go, string id, bool interactable)
    {
        // FindChild<T> returns null when the child is missing or has no Selectable, and
        // interactable is then set on that result with no check.
        var play = go.FindChild<UnityEngine.UI.Selectable> (id);
        play.interactable = interactable;
    }

    public static void SetActiveAndInteractable(this GameObject go, string id, bool active, bool interactable)
    {
        var child = go.FindChild<UnityEngine.UI.Selectable>(id);
        if (child)
        {
            child.gameObject.SetActive(active);
            child.interactable = interactable;
        }
    }

    public static void SetAlpha(this GameObject go, float alpha, bool include_children)
    {
        // A CanvasGroup alpha affects the whole subtree, so the component is created on demand;
        // without include_children only this object's own CanvasRenderer is faded, and nothing
        // happens if it has none.
        if (include_children)
        {
			var group = go.GetOrCreateComponent<UnityEngine.CanvasGroup> ();
			group.alpha = alpha;
        }
        else
        {
            var render = go.GetComponent<CanvasRenderer>();
            if (render)
                render.SetAlpha(alpha);
        }
    }
    #endregion

    #region DataBehaviour
	public static Dictionary<string,string> GetStrDataDict(this DataBehaviour bhv)
	{
		// Returns a new dictionary on each call, and it is empty when str_data is null.
		var dict = new Dictionary<string, string> ();
		if (bhv.str_data != null)
		{
			TextParser.ParseIni(bhv.str_data, dict);
		}
		return dict; 
	}
    #endregion

    #region UIState
    public static void SetData(this GameObject go, object data)
    {
		// Adds a UIState if the object has none, so later GetData and FindData calls can see the
		// value.
		var ui = go.GetOrCreateComponent<UnityEngine.EventSystems.UIState>();
        ui.data = data;
    }
    public static void SetData(this UnityEngine.EventSystems.UIBehaviour bhv, object data)
    {
        bhv.state.data = data;
    }

    public static object GetData(this GameObject go)
    {
        // Reads only; returns null rather than adding a UIState when none exists.
        var ui = go.GetComponent<UnityEngine.EventSystems.UIState>();
        return (ui != null) ? ui.data : null;
    }
    public static object GetData(this UnityEngine.EventSystems.UIBehaviour bhv)
    {
        return bhv.state.data;
    }

	public static T FindData<T>(this GameObject go)
	{
		// Walks from this object up through its parents and returns the first UIState data that is
		// a T; a null data value fails the type test, so the walk goes on past it. Returns
		// default(T) when no ancestor matches.
		var t = go.transform;
		while (t)
		{
			var ui = t.GetComponent<UnityEngine.EventSystems.UIState>();
			if (ui!= null && ui.data is T)
				return (T)(object)ui.data;
			t = t.parent;
		}
		return default(T);
	}
	public static T FindData<T>(this UnityEngine.EventSystems.UIBehaviour bhv)
	{
		return bhv.gameObject.FindData<T> ();
	}

    public static void SetTips(this GameObject go, object tips)
    {
        var ui = go.GetOrCreateComponent<UnityEngine.EventSystems.UIState>();
        ui.tips = tips;
    }
    public static void SetTips(this UnityEngine.EventSystems.UIBehaviour bhv, object  tips)
    {
        bhv.state.tips = tips;
    }

    public static object  GetTips(this GameObject go)
    {
        var ui = go.GetComponent<UnityEngine.EventSystems.UIState>();
        return (ui != null) ? ui.tips : null;
    }
	public static object  GetTips(this UnityEngine.EventSystems.UIBehaviour bhv)
	{
		return bhv.state.tips;
	}

	public static object  FindTips(this GameObject go)
	{
		// Same upward walk as FindData, but it stops at the first non-null tips of any type.
		var t = go.transform;
		while (t)
		{
			var ui = t.GetComponent<UnityEngine.EventSystems.UIState>();
			if (ui!= null && ui.tips != null)
				return (object )ui.tips;
			t = t.parent;
		}
		return null;
	}
	public static object  FindTips(this UnityEngine.EventSystems.UIBehaviour bhv)
	{
		return bhv.gameObject.FindTips ();
	}
    #endregion

    #region DynText
    // 把字符串拆成一个个字 (逐字显示用), 不拆开代理对和组合字符
    public static string[] strUtf8ToUnicode(string s)
    {
        // Splits by text elements, so a base letter plus a combining accent, or a surrogate pair,
        // stays one entry; a null string gives an empty array.
        var list = new List<string>();
        if (s == null) return list.ToArray();
        var e = System.Globalization.StringInfo.GetTextElementEnumerator(s);
        while (e.MoveNext()) list.Add(e.GetTextElement());
        return list.ToArray();
    }

    public static void SetDynText(this UnityEngine.UI.Text text, mygui2.GetDynTextHandler handler, object data=null, float time_wait = 0.5f)
    {
        var ct = text.gameObject.GetOrCreateComponent<mygui2.DynTextBehaviour>();
        ct.Init(handler, data, time_wait);
    }
    #endregion

    #region Text
    public static string GetText(this GameObject go)
    {
        // FindTextOwner logs when nothing is found, so this returns null with an error in the log.
        var inf = go.FindTextOwner();
        return (inf != null) ? inf.text : null;
    }
    public static string GetText(this UnityEngine.EventSystems.UIBehaviour bhv)
    {
        return bhv.gameObject.GetText();
    }

    public static void SetText(this GameObject go, string value)
    {
        if (go == null)
            Log.LogError("SetText, go is null!");
        else
        {
            // When no ITextOwner is found the value is dropped; FindTextOwner has already logged
            // it.
            var inf = go.FindTextOwner();
            if (inf != null)
                inf.text = value;
        }
    }
    public static void SetText(this UnityEngine.EventSystems.UIBehaviour bhv, string value)
    {
        if(bhv == null)
            Log.LogError("SetText, bhv is null!");
        else
            bhv.gameObject.SetText(value);
    }

    public static void SetText(this GameObject go, string id, string value)
    {
		if (go == null)
			Log.LogError("SetText, go is null!");
		else 
        	go.FindChild(id, raise_error: true).SetText(value);
    }
    public static void SetText(this UnityEngine.EventSystems.UIBehaviour bhv, string id, string value)
    {
        if (bhv == null)
            Log.LogError("SetText, bhv is null!");
        else
            bhv.FindChild(id, raise_error: true).SetText(value);
    }

	public static void SetTextByArgs(this GameObject go, params object[] args)
    {
        // Only a UI.Text owner supports argument formatting; other ITextOwner types are skipped.
        var text = go.FindTextOwner() as UnityEngine.UI.Text;
        if (text)
            text.SetTextByArgs(args);
    }
	public static void SetTextByArgs(this UnityEngine.EventSystems.UIBehaviour bhv, params object[] args)
	{
		bhv.gameObject.SetTextByArgs (args);
	}

	public static void SetChildTextByArgs(this GameObject go, string id, params object[] args)
	{
		go.FindChild(id, raise_error: true).SetTextByArgs(args);
	}

    // 设置text，同时也会调整gameobject的active
	public static void SetTextAndActive(this GameObject go, string value)
	{
		go.SetText(value);
		// The object is shown only for non-empty text: "" or null hides it, "5" shows it.
		go.SetActive(!string.IsNullOrEmpty(value));
	}
	public static void SetTextAndActive(this GameObject go, string id, string value)
	{
		// Unlike the single-argument overload, a missing child is skipped here.
		var child = go.FindChild(id);
		if( child != null )
		{
			child.SetTextAndActive(value);
		}
	}
	public static void SetTextAndActive(this UnityEngine.EventSystems.UIBehaviour bhv, string value)
	{
		bhv.gameObject.SetTextAndActive (value);
	}
    public static void SetTextAndActiveParent(this GameObject go, string value)
    {
        go.SetText(value);
        // Visibility goes on the parent, so a label and its frame are hidden together when the
        // text is empty.
        go.transform.parent.gameObject.SetActive(!string.IsNullOrEmpty(value));
    }
    // 设置text，同时设置颜色
    public static void SetTextAndColor(this GameObject go, string value, Color color)
    {
        var inf = go.FindTextOwner();
        if (inf != null)
        {
            inf.text = value;
            // The colour is applied even when the empty text hides the object.
            go.SetActive(!string.IsNullOrEmpty(value));
            (inf as UnityEngine.UI.Text).color = color;
        }
    }
    public static void SetTextAndStyle(this GameObject go, string value, UnityEngine.UI.TextStyleId style_id)
    {
        var inf = go.FindTextOwner();
        if (inf != null)
        {
            inf.text = value;
            go.SetActive(!string.IsNullOrEmpty(value));
            // TextStyleId.Null keeps the current colour and changes only text and visibility.
            if(style_id!=UnityEngine.UI.TextStyleId.Null)
                (inf as UnityEngine.UI.Text).color = UnityEngine.UI.TextStyleUtils.GetColor(style_id);
        }
    }
    public static void SetTextAndStyle(this GameObject go, string id, string text, UnityEngine.UI.TextStyleId style_id)
    {
		var comp = go.FindChild<UnityEngine.UI.Text>(id);
        if(comp != null )
        {
            comp.text = text;
			// This overload always applies the style colour and does not change visibility.
			comp.color = UnityEngine.UI.TextStyleUtils.GetColor(style_id);
        }
    }
    #endregion

	public static void AddText(this GameObject go, string text, int fontSize=22, UnityEngine.UI.TextStyleId color_id = UnityEngine.UI.TextStyleId.WhiteTextOutline, TextAnchor alignment = TextAnchor.MiddleCenter)
	{
		var comp = go.AddComponent<UnityEngine.UI.Text> ();
		// The font comes from the UI resource pool, which is given the new component.
		comp.font = mygui2.UIResPool.instance.FontFromId(comp); 
		comp.fontSize = fontSize;
        comp.color = UnityEngine.UI.TextStyleUtils.GetColor(color_id);
		comp.alignment = alignment;
		comp.text = text;
	}

	#region ImageOwner+ImageLoader
    public static UnityEngine.ITextOwner FindTextOwner(this GameObject go)
    {
        if (go != null)
        {
            // Looks on the object itself first, then on a direct child named exactly "Text";
            // deeper descendants are not searched.
            var inf = go.GetComponent(typeof(UnityEngine.ITextOwner)) as UnityEngine.ITextOwner;
            if (inf != null)
                return inf;

            var t = go.transform.FindChild("Text");
            if (t != null)
            {
                inf = t.GetComponent(typeof(UnityEngine.ITextOwner)) as UnityEngine.ITextOwner;
                if (inf != null)
                    return inf;
            }
        }

        Log.LogError("FindTextOwner, cant fint ITextOwner at go:{0}", go);
        return null;
    }

    public static string GetSpriteId(this UnityEngine.UI.Button btn)
    {
        var img = btn.targetGraphic as UnityEngine.UI.Image;
        if (img != null)
        {
            // Reads the non-public m_Sprite_id field by reflection; returns null when the target
            // graphic is not an Image or the field holds no string.
            return ReflectionUtils2.GetFieldValue(img, "m_Sprite_id") as string;
        }
        return null;
    }
	public static string GetSpriteId(this UnityEngine.UI.Image img)
	{
		return ReflectionUtils2.GetFieldValue (img, "m_Sprite_id") as string;
	}
	
    public static void SwitchRawImage<T>(this UnityEngine.UI.RawImage img, string res_id) where T : UnityEngine.UI.RawImage
    {
		var sw = img.gameObject.GetOrCreateComponent<UnityEngine.UI.SwitchRawImage>();
        // Makes a new DynTexture on each call and hands it to SwitchRawImage, while SetRawImage
        // reuses the texture already on the image.
        var tex = new DynTexture();
        tex.Load(res_id);
        sw.SwitchTexture<T>(tex);
    }
    public static void SetRawImage(this UnityEngine.UI.RawImage img, string res_id, bool is_fastest)
    {
		var tex = img.DynTexture as DynTexture;
		// Creates the DynTexture once per image; later calls reload into the same instance.
		if (tex == null)
			img.DynTexture = tex = new DynTexture ();
		
        tex.Load(res_id, is_fastest);
    }
    public static void SetRawImage(this UnityEngine.UI.RawImage img, string res_id)
    {
		SetRawImage(img, res_id, false);
    }
    public static void SetRawImage(this GameObject go, string res_id)
    {
        var img = go.GetComponent<UnityEngine.UI.RawImage>();
        if( img )
            SetRawImage(img, res_id);
        else
            Log.LogError("SetRawImage, cant find RawImage");
    }
	public static void SetRawImage(this GameObject go, string id, string res_id)
	{
		var img = go.FindChild<UnityEngine.UI.RawImage>(id, raise_error:true);
		if( img )
			SetRawImage(img, res_id);
		else
			Log.LogError("SetRawImage, cant find RawImage");
	}
	
    public static void SetSprite(this UnityEngine.UI.Image img, string sprite_id)
	{
		// The sprite is resolved through the UI resource pool, which is also given the Image.
		img.sprite = mygui2.UIResPool.instance.SpriteFromId(img, sprite_id);
	}

	public static void SetSprite(this GameObject go, string sprite_id)
    {
        var img = go.GetComponent<UnityEngine.UI.Image>();
        if( img )
            img.SetSprite(sprite_id);
        else
            Log.LogError("SetSprite, cant find Image");
    }
	public static void SetSprite(this GameObject go, string img_id, string sprite_id)
	{
		go.FindChild<UnityEngine.UI.Image>(img_id, raise_error:true).SetSprite(sprite_id);
	}
	public static void SetSprite(this UnityEngine.EventSystems.UIBehaviour bhv, string img_id, string sprite_id)
	{
		bhv.FindChild<UnityEngine.UI.Image>(img_id, raise_error:true).SetSprite(sprite_id);
	}

	public static void SetSpriteAndActive(this GameObject go, string sprite_id)
	{
		var img = go.GetComponent<UnityEngine.UI.Image>();
		if( img )
			img.SetSprite(sprite_id);
        // Visibility follows the id alone: a non-empty id shows the object even when it has no
        // Image to set.
        go.SetActive(!string.IsNullOrEmpty(sprite_id));
	}
	public static void SetSpriteAndActive(this GameObject go, string img_id, string sprite_id)
	{
		var img = go.FindChild<UnityEngine.UI.Image>(img_id, raise_error:true);
		if( img != null )
		{
			img.SetSprite(sprite_id);
			// Toggles the Image's GameObject through the Component overload of SetActive.
			img.SetActive(!string.IsNullOrEmpty(sprite_id));
		}
	}
	#endregion


    #region find child
    public static GameObject FindChild(this GameObject go, string id, bool check_visible = false, bool raise_error = true)
    {
        if (go == null)
		{
			if( raise_error )
				Log.LogError("FindChild, go is null");
            return null;
		}

        // check_visible and raise_error are passed unchanged to the Transform search.
        var t = FindChild(go.transform, id, check_visible: check_visible, raise_error: raise_error);
        return (t != null) ? t.gameObject : null;
    }
    public static GameObject FindChild(this UnityEngine.EventSystems.UIBehaviour bhv, string id, bool check_visible = false, bool raise_error = true)
    {
        return bhv.gameObject.FindChild(id, check_visible, raise_error);
    }


    // 获取指定id的component
	public static T FindChild<T>(this GameObject go, string id, bool check_visible = false, bool raise_error = true) where T:Component
	{
		var t = FindChild (go.transform, id, check_visible: check_visible, raise_error: raise_error);
		// A child that is found but lacks a T also gives null, and that case is not logged.
		return t != null ? t.GetComponent<T> () : default(T);
	}
	public static T FindChild<T>(this UnityEngine.EventSystems.UIBehaviour bhv, string id, bool check_visible = false, bool raise_error = true) where T:Component
	{
		return bhv.gameObject.FindChild<T>(id, check_visible, raise_error);
	}

	public static bool HaveChild(this GameObject go, string id)
	{
		var t = go.transform;
		// Checks direct children only, unlike FindChild's deep search.
		for (int i=0; i<t.childCount; ++i)
		{
			if (t.GetChild(i).name == id)
			{
				return true;
			}	
		}

		return false;
	}

	public static void DelChild(this GameObject go, string id)
	{
		var t = go.transform;
		// Every direct child with the name is destroyed, not just the first.
		for (int i=0; i<t.childCount; ++i)
		{
			var child = t.GetChild(i);
			if (child.name == id)
			{
				child.gameObject.Destroy ();
			}
		}
	}

    static Transform FindChild(Transform t, string id, bool check_visible, bool raise_error)
	{

		// An empty or null id returns null without logging.
		if (string.IsNullOrEmpty (id))
			return null;

		// With check_visible, an inactive start object gives null at once.
		if (check_visible && !t.IsActive ())
			return null;

		// "." find self
		if (id == ".")
			return t;

		// 按/查找，支持父子查询，但不支持ancestor查询。
		if (id.IndexOf ('/') >= 0) 
		{
            // Each segment is searched breadth-first under the result of the one before, so
            // segments need not be direct children: "Panel/Btn" finds Panel anywhere below, then
            // Btn anywhere below that Panel.
            var ids = id.Split('/');
            foreach (var wid in ids)
            {
                t = FindChildDirect(t, wid, check_visible);
                if (t == null)
                {
                    if (raise_error)
                        Log.LogError("FindChild failed, id:{0}", id);
                    // A failed segment leaves t null, so the whole path returns null.
                    break;
                }
            }
            return t;
		}

		// 广度遍历查找
        t = FindChildDirect(t, id, check_visible);
        // Deep search for a plain id; a failure is logged only when raise_error is true.
        if (t == null)
        {
            if (raise_error)
                Log.LogError("FindChild failed, id:{0}", id);
        }
        return t; 
    }

    static Transform FindChildDirect(Transform t, string id, bool check_visible)
    {
        var stack = s_findchild_stack;

        // The loop dequeues in insertion order, so matches are tried level by level and the
        // shallowest one wins.
        stack.Enqueue(t);

        while (stack.Count > 0)
        {
            t = stack.Dequeue();

            // 刚添加进来的，不需要判断visible（子节点的active状态受父节点影响，所以，不用判断的）
            // 先查找直接子节点
            var wt = t.FindChild(id);
            // Each node's direct child with the name is tried before that node's children are
            // queued. If root has children A and B, and B has a direct child with the id, that
            // child is found before anything deeper under A is checked.
            if (wt != null)
            {
                if (!check_visible || wt.IsActive())
                {
                    // Empties the shared queue so the next search starts fresh.
                    stack.Clear();
                    return wt;
                }
            }

            // 没有找到，将所有直接子节点添加到查找表
            for (int i = 0, n = t.childCount; i < n; ++i)
            {
                wt = t.GetChild(i);

                // With check_visible, inactive children are never queued, so nothing under them is
                // searched.
                if (!check_visible || wt.IsActive())
                {
                    stack.Enqueue(wt);
                }
            }
        }

        return null;

    }
    #endregion

    #region toggle group 扩展
    public static void SelectAndMoveTo(this UnityEngine.UI.ToggleGroup obj, string child_id)
    {
        // Deep search under the group, logged by FindChild when missing.
        var sel = obj.FindChild(child_id);
        if (!sel)
        {
            Log.LogError("{0} is not found in  ToggleGroup {1}", child_id, obj.name);
            return;
        }

        // Selection happens before the ScrollRect check, so an item is still selected when there
        // is no scroll parent and only the scroll is skipped.
        obj.SelectItemById(child_id);

        var sro = obj.GetComponentInParent<UnityEngine.UI.ScrollRect>();
        if (!sro)
        {
            Log.LogError(" ToggleGroup {0} has not ScrollRect parent", obj.name);
            return;
        }

        sro.MoveToTarget(sel, false, false);
    }
    #endregion

    #region child color
    public static void SetChildsColor(this GameObject g, Color color)
    {
        for (int i = 0; i < g.transform.childCount; i++)
        {
            // Any Graphic on a direct child is tinted, so Images and Texts alike; deeper
            // descendants keep their colour.
            var img = g.transform.GetChild(i).GetComponent<UnityEngine.UI.Graphic>();
            if (img != null)
                img.color = color;
        }
    }

    public static void SetChildsTextColor(this GameObject g, Color color)
    {
        for (int i = 0; i < g.transform.childCount; i++)
        {
            var text = g.transform.GetChild(i).GetComponent<UnityEngine.UI.Text>();
            if (text != null)
                text.color = color;
        }
    }
    public static void SetChildsStyle(this GameObject g, UnityEngine.UI.TextStyleId id)
    {
        for (int i = 0; i < g.transform.childCount; i++)
        {
            var text = g.transform.GetChild(i).GetComponent<UnityEngine.UI.Text>();
            if (text != null)
                text.color = UnityEngine.UI.TextStyleUtils.GetColor(id);
        }

    }
    #endregion

    #region 屏幕尺寸位置相关
    public static void AlignTopRight(this GameObject go, Vector2 offset)
    {
        var rt = go.transform as RectTransform;
        // Anchoring both corners at (1,1) makes offset relative to the parent's top-right corner:
        // (-10,-10) puts the pivot 10 units left of and below that corner.
        rt.anchorMin = rt.anchorMax = Vector2.one;
        rt.anchoredPosition = offset;
    }

    public static void AlignCenter(this GameObject go)
    {
        var rt = go.transform as RectTransform;
        rt.anchorMin = rt.anchorMax = new Vector2(0.5f, 0.5f);
        rt.anchoredPosition = Vector2.zero;
    }
    public static void AlignFullSize(this GameObject go)
    {
        var rt = go.transform as RectTransform;
        rt.AlignFullSize ();
    }
    public static void AlignFullSize(this RectTransform rt)
    {
        // Stretched anchors with zero offsets make the rect exactly fill its parent.
        rt.anchorMin = Vector2.zero;
        rt.anchorMax = Vector2.one;
        rt.sizeDelta = Vector2.zero;
        rt.offsetMin = Vector2.zero;
        rt.offsetMax = Vector3.zero;
    }
    static Vector2 CalculateOffset(RectTransform t1, RectTransform t2, Camera camera)
    {
        Vector2 p1;
        // Projects the screen origin into each rect's local space; the difference is how far t2's
        // local frame is shifted from t1's for the same screen point.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(t1, Vector2.zero, camera, out p1);
        Vector2 p2;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(t2, Vector2.zero, camera, out p2);

        return p2 - p1;
    }

    public static RectTransform[] GetChildArr(this Transform t)
    {
        var arr = new RectTransform[t.childCount];

        for (int i = 0; i < arr.Length; i++)
        {
            // The explicit cast throws InvalidCastException if any child is a plain Transform.
            arr[i] = (RectTransform)t.GetChild(i);
        }

        return arr;
    }

    public static void SetAnchoredX(this RectTransform rt, float x, bool round_to_int=false)
    {
        if (round_to_int)
            x = Mathf.RoundToInt(x);

        var sd = rt.anchoredPosition;
        sd.x = x;
        rt.anchoredPosition = sd;
    }
    public static void ClearToggleGroupSelection()
    {
        var type = typeof(UnityEngine.UI.ToggleGroup);
        // Reads the static s_sel_map field from ToggleGroup by reflection and clears every entry
        // at once.
        var fi = type.GetField("s_sel_map", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

        var dct = fi.GetValue(null) as System.Collections.IDictionary;
        dct.Clear();
    }
    public static Vector3 GetScreenPos(Transform t)
    {
        var cam = mygui2.UIChain.RootCamera;
        var pos = Vector3.zero;
        // Mapping the local origin through localToWorldMatrix gives the transform's world
        // position, which the root UI camera turns into screen pixels.
        pos = t.localToWorldMatrix.MultiplyPoint3x4(pos);
        pos = cam.WorldToScreenPoint(pos);
        return pos;
    }
    #endregion

    #region switch sprite mode
    public static void SetGray(this GameObject go, string id, bool value)
    {
        // FindChild logs a missing child, and a null result skips the gray switch.
        var graph = go.FindChild<UnityEngine.UI.Graphic>(id, raise_error: true);
        if (graph)
        {
            graph.SetGray(value);
        }
    }
    #endregion

    public static Transform FindCenterItem(Transform root, Transform list)
    {
        float dis = 0;
        Transform ret = null;
        for (int i = 0; i < list.childCount; ++i)
        {
            var child = list.GetChild(i);
            // Only objects with activeSelf set are compared; hidden list items cannot be chosen.
            if (!child.gameObject.activeSelf)
                continue;

            // The child's bounds are taken in root's local space, so the centre's length is its
            // distance from root's local origin.
            float wdis = (RectTransformUtility.CalculateRelativeRectTransformBounds(root, child)).center.magnitude;

            // Strict less-than keeps the first of equal distances. Centres at (0,120) and (0,-30)
            // pick the second, since 30 is less than 120. Returns null when no child is active.
            if (ret == null || wdis < dis)
            {
                ret = child;
                dis = wdis;
            }
        }
        return ret;
    }
    public static Transform FindCenterItem(this UnityEngine.UI.ScrollRect sr)
    {
        return FindCenterItem(sr.transform, sr.content);
    }
}
