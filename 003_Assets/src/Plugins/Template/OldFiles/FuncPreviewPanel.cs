/*
 * Lists function-unlock entries, leaving out those whose open state is Disabled, and marks the
 * current preview entry with an arrow. On show, the panel rebuilds and repaints the rows, places
 * the arrow, and scrolls to the preview entry, or to the last entry when none is set. BuildUI must
 * run first because it sets the item size, spacing and end entries the later steps read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

class FuncPreviewPanel : MyPanel2
{
	List _list;
	RectTransform _rt_vline;
	RectTransform _rt_arrow;

	FuncOpenDetail  _data0;
	FuncOpenDetail _data1;
	
	Vector2 _item_size;
	int _item_count;
	float _spacing;

	protected override void OnInit()
	{
		GameObject anim = FindChild("Anim", false);

		_list = anim.FindChild<List>("list");

		GameObject line = anim.FindChild("line");
		_rt_vline = line.FindChild<RectTransform>("shuxian");
		_rt_arrow = line.FindChild<RectTransform>("qipaoxiaotu");
	}

	protected override void OnShow()
	{
		BuildUI();
		UpdateState();
		UpdateArrow();
		MoveToPreview();
	}

	void BuildUI()
	{
		List<FuncOpenDetail> details = DB.FuncOpenDetailList;
		details = new List<FuncOpenDetail>(details);
		details.RemoveAll(x=>PluginMM.func_open.GetFuncOpenState(x.id) == FuncOpenState.Disabled);
		_item_count = details.Count;
		// An empty filtered list makes this index throw.
		_data0 = details[0];   //第一个数据
		_data1 = details[details.Count-1]; //最后一个数据
		_list.UpdateItems(details, UpdateItem);

		_item_size = _list.GetItemDefaultSize();

		VerticalLayoutGroup group = _list.GetComponent<VerticalLayoutGroup>();
		_spacing = group.spacing;

		// The line runs from the first row's centre to the last row's: 5 rows of height 80 with
		// spacing 10 give (80+10)*4 = 360.
		float height = ( _item_size.y + _spacing ) * (_item_count - 1);
		_rt_vline.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);
	}

	void UpdateItem( GameObject go, FuncOpenDetail data )
	{
		int func_id = data.id;
		bool func_is_open = PluginMM.func_open.IsFuncOpen(func_id);

		go.SetText("title", data.title);
		go.SetText("lv1", data.level.ToString() );
		go.SetTextAndStyle("desc", data.detail, func_is_open ? TextStyleId.NpcDialog_IsOpen : TextStyleId.NpcDialog_NotOpen );

		// Open entries show the localized string G4000 instead of their unlock condition.
		string cond = func_is_open ? Lang.GetString("G4000") : data.cond;
		go.SetTextAndStyle("pre", cond, func_is_open ? TextStyleId.NpcDialog_CondIsOpen : TextStyleId.NpcDialog_NotOpen );
		go.SetRawImage("icon", data.icon.ToString() );
		go.SetActive("lock", func_is_open,true);
	}

	void UpdateState()
	{
		if ( !Visible )
			return;

		_list.RepaintItems();
	}

	void UpdateArrow()
	{
		if ( !Visible )
			return;

		FuncOpenDetail preview_data = PluginMM.func_preview.model.preview;

		// The same filter as BuildUI keeps this index aligned with the shown rows.
		List<FuncOpenDetail> details = new List<FuncOpenDetail>(DB.FuncOpenDetailList);
		details.RemoveAll(x=>PluginMM.func_open.GetFuncOpenState(x.id) == FuncOpenState.Disabled);
		int idx = details.IndexOf( preview_data );
		SetArrowPos( idx );
	}

	void SetArrowPos( int idx )
	{
		Vector2 pos;
		bool hide;
		// A preview that is missing from the list gives -1, which hides the arrow and leaves its
		// position unchanged.
		if ( idx < 0 )
		{
			pos = _rt_arrow.anchoredPosition;

			hide = true;
		}
		else
		{
			pos = _rt_arrow.anchoredPosition;
			// With height 80 and spacing 10, idx 2 gives -(40 + 2*90) = -220.
			pos.y = -( _item_size.y / 2f + idx * ( _item_size.y + _spacing )  );

			hide = false;
		}

		_rt_arrow.gameObject.SetActive( !hide );

		if (!hide)
		{
			_rt_arrow.anchoredPosition = pos;
		}
	}

	void MoveToPreview()
	{
		FuncOpenDetail preview_data = null;

		preview_data = PluginMM.func_preview.model.preview;

		if ( preview_data != null )
		{
			_list.MoveToItem(preview_data, true, true );
		}
		else
		{
			preview_data = _data1;

			_list.MoveToItem(preview_data, true, true );
		}

	}

	void MoveToItem( FuncOpenDetail data )
	{
		_list.MoveToItem(data, false, true );
	}

	void MoveNext()
	{
		float min_percent = .1f;

		FuncOpenDetail preview_data  = PluginMM.func_preview.model.preview;

		if ( preview_data == null )
		{
			preview_data = _data0;
		}

		// If the preview passes the 0.1 visibility check, jump to the last entry; otherwise scroll
		// back to it.
		bool visible = _list.IsDataVisible(preview_data, min_percent);

		if (visible)
		{
			MoveToItem(_data1);
		}
		else
		{
			MoveToItem(preview_data);
		}
	}

	protected override void OnClick(string id)
	{
		switch (id)
		{
		case "moveTo":
			MoveNext();
			break;
		}
	}
}
