/*
 * On each left-button press, maps the cursor into this object's local rect space and spawns an
 * effect there, stopping the previously spawned one first.
 */
using UnityEngine;

public class ClickEffectComp : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonDown(0)){
			playEffect(Input.mousePosition);
		}
	
	}
	
	void playEffect(Vector2 pos){
		Vector2 v2Pos;
		RectTransform rectTransform = gameObject.transform as RectTransform;
		RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, pos, mygui2.UIChain.RootCamera, out v2Pos);
		
		if(m_jpClickEffect!=null)
			m_jpClickEffect.StopNow();
		
		m_jpClickEffect = BaseApp.simpleEffect.AddEffect("34074940", v2Pos, 0f, 0.5f, null, gameObject.transform);
	}
	
	
	/// <summary>
	/// Holds the last spawned effect so the next click can stop it.
	/// </summary>
	SimpleEffect m_jpClickEffect = null;
}
