/*
 * Displays short tip messages as a stacked list of at most three visible items. AddTip stores tips
 * in a pending queue. Whenever no enter or gone animation is running, OnUpdate moves one pending
 * tip into the list and starts its enter animation. With nothing pending, it instead fades out the
 * oldest item once that item has been shown for more than three seconds. The enter animation
 * pushes existing items up by the new item's height and fades the new one in; adding a fourth item
 * fades out the top one and removes it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using mygui2;

public class NoticeView : MyPanel2 {
	
	private const int 	MAX_ITEM_NUM 			= 3;
	private const float START_POS_Y				= 120f;
	private const float MOVE_DURATION   		= 0.5f;
	private const float ITEM_DISPPEAR_TIME 		= 3f;
	private const float ENTER_OFFSET 			= 60f;
	private const float ITEM_GONE_TIME 			= 0.3f;
	private const int 	MAX_QUEUE_NUM  			= 3;
	
	public List TextList;
	/// <summary>
	/// Per-tip state, stored as data on its list item. ShowTime is set when the item is created,
	/// and ShowFlag is cleared once its gone animation has begun.
	/// </summary>
	private class tipMessage{
		public string tipstring 	= "";
		public bool   mustShow  	= false;
		public float  ShowTime  	= 0;
		public bool   ShowFlag  	= true;
	}
	
	private Queue<tipMessage> 	m_displayQue;
	private bool 				m_useRealTime = true;	
	private float 				m_starttime = 0f;
	
    public NoticeView()
        : base("notice_alert", false,5010)
    {
        _hide_when_leave_scene = false;
        _show_mode = mygui2.ShowMode.like_alert;
    }

    protected override void OnInit()
    {
        TextList = FindChild<List>("text_list");
        m_displayQue = new Queue<tipMessage>();
		if(BaseApp.IsJP) GameObjectUtils.GetOrCreateComponent<ClickEffectComp>(gameObject);
    }
	
	protected override void OnUpdate(){
		float now_time = Time.unscaledTime;
	
		// Only one animation step runs at a time; queued tips and expiries wait until the current
		// enter or gone task ends.
		if (IsTaskRuning("playEnterAction") || IsTaskRuning("playGoneAction")){
			return;
		}
		
		if (m_displayQue.Count > 0){
			solveQueue();
		}
		else if(TextList.ItemCount > 0){
			GameObject topItem = TextList.GetItem(0);
			tipMessage tData;
			tData = mygui_ext.GetData(topItem) as tipMessage;
			
			// ShowFlag stops the same top item from starting a second gone animation.
			if(tData.ShowFlag){
				if(now_time-tData.ShowTime>ITEM_DISPPEAR_TIME){
					StartTask("playGoneAction", playGoneEffect());
				}
			}
		
		}
	}
	
	// 加载数据
    public void AddTip (string tips,bool mustshow=false)
    {	
		if (m_displayQue.Count == 0 && !IsTaskRuning("playEnterAction") && !IsTaskRuning("playGoneAction")){
			m_starttime = TweenUtils.GetTimeNow(m_useRealTime);
		}
		
        // With three tips already pending, the oldest is dropped to make room. If it is marked
        // mustShow, nothing is dropped and the queue grows past three.
        if(m_displayQue.Count >= MAX_QUEUE_NUM){
			tipMessage tmp = m_displayQue.Peek();
			if(!tmp.mustShow){
				m_displayQue.Dequeue();
			}
		}
		
		tipMessage tm = new tipMessage();
		tm.tipstring 	= tips;
		tm.mustShow 	= mustshow;
		tm.ShowFlag 	= true;
		m_displayQue.Enqueue(tm);
    }
	
	private void solveQueue(){
	
		tipMessage tm = m_displayQue.Dequeue();
		tm.ShowTime  = TweenUtils.GetTimeNow(m_useRealTime);
        GameObject new_item = TextList.AddItem();
        mygui_ext.SetText(mygui_ext.FindChild<Text>(new_item, "Text"), tm.tipstring);
		mygui_ext.SetData(new_item, tm);
		
		//enter effect
		StartTask("playEnterAction", playEnterEffect());
	}
	
	IEnumerator playEnterEffect(){
		
		yield return Task.Call(playMoveAction());
		
		// When four items were present, playMoveAction has already faded this top item out.
		// Removing it here keeps at most MAX_ITEM_NUM items on screen.
		if(TextList.ItemCount > MAX_ITEM_NUM ){
			GameObject topItem = TextList.GetItem(0);
			TextList.RemoveItem(topItem);
			Destroy(topItem);
		}
		yield return null;
	}
	
	IEnumerator playGoneEffect(){
		
		GameObject topItem = TextList.GetItem(0);
		tipMessage tData;	
		tData = mygui_ext.GetData(topItem) as tipMessage;
		tData.ShowFlag = false;
		
		if(topItem==null){
			yield return null;
		};

		CanvasGroup tmpCG 		= GameObjectUtils.GetOrCreateComponent<CanvasGroup>(topItem);
		RectTransform tmpPos	= topItem.transform as RectTransform;
		float 	begin_x 		= tmpPos.anchoredPosition.y;
		float 	begin_time 		= TweenUtils.GetTimeNow(m_useRealTime);
		
		while(true){
			float 	now_rate 	= TweenUtils.GetRate(begin_time, m_useRealTime, ITEM_GONE_TIME);
			float 	now_alpha 	= Mathf.Lerp(0, 1, now_rate);

			tmpCG.alpha = 1.0f - now_alpha;
			
			// Over 0.3 the item fades from 1 to 0 while rising by up to ENTER_OFFSET (60) from its
			// starting height. It is then removed from the list and destroyed.
			float 	now_x_by_alpha 	= Mathf.Lerp(0, ENTER_OFFSET, now_rate);
			tmpPos.anchoredPosition = new Vector2(0,begin_x+now_x_by_alpha);
			
			if(now_rate >=1.0f) { break; }
			yield return null;
		}
		TextList.RemoveItem(topItem);
		Destroy(topItem);
		
		yield return null;
		
		m_starttime = TweenUtils.GetTimeNow(m_useRealTime);
	}
	
	IEnumerator 	playMoveAction(){
		GameObject lastItem = TextList.GetItem(TextList.ItemCount-1);
		CanvasGroup tmpCG 		= GameObjectUtils.GetOrCreateComponent<CanvasGroup>(lastItem);
		RectTransform tmpPos	= lastItem.transform as RectTransform;
		int  end_index 			= TextList.ItemCount-1;
		float 	begin_time 		= TweenUtils.GetTimeNow(m_useRealTime);
		
		// The starting height of every item except the new last one is captured once, so each
		// frame offsets from the original positions rather than accumulating.
		float[] pos_index 		= new float[end_index];
		for(int k=0;k<end_index;k++){
			RectTransform t 	= TextList.GetItem(k).transform as RectTransform;
			pos_index[k] 		= t.anchoredPosition.y;
		}
		
		while(true){
			float 	now_rate 	= TweenUtils.GetRate(begin_time, m_useRealTime, MOVE_DURATION);
			float 	now_alpha 	= Mathf.Lerp(0, 1, now_rate);
			
			tmpCG.alpha 		= now_alpha;
			
			float 	now_x_by_alpha 	= Mathf.Lerp(0, ENTER_OFFSET, now_rate);
			
			// The new item rises from 60 to 120 while its alpha goes from 0 to 1.
			tmpPos.anchoredPosition = new Vector2(0,ENTER_OFFSET+now_x_by_alpha);
			
			for(int k=0;k<end_index;k++){
				float tmp_pos 	= Mathf.Lerp(0, tmpPos.rect.height, now_rate);
				RectTransform t = TextList.GetItem(k).transform as RectTransform;
				
				float tmp_tar_pos 	= pos_index[k] + tmp_pos;
				
				t.anchoredPosition = new Vector2(0,tmp_tar_pos);
				
			}
			// end_index equals MAX_ITEM_NUM when the new item is the fourth, so the top item fades
			// out at the same rate the new one fades in.
			if(end_index == MAX_ITEM_NUM){
				CanvasGroup topCG 		= GameObjectUtils.GetOrCreateComponent<CanvasGroup>(TextList.GetItem(0));
				topCG.alpha = 1.0f - now_alpha;
			}

			if(now_rate >=1.0f) { break; }
			yield return null;
		}
	}
	
	
	
}
