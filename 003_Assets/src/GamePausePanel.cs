/*
 * Makes the panel's "text" graphic blink, showing it for one second and hiding it the next.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using mygui2;
using UnityEngine.UI;
public class GamePausePanel : MyPanel2 {
    Graphic _text;
    protected override void OnInit()
    {
        _text = FindChild<Graphic>("text");
    }
    protected override void OnUpdate()
    {
        // True in the second half of each two-second cycle (3.4 % 2 = 1.4 shows); real time
        // ignores the time scale.
        var check = Time.realtimeSinceStartup%2 >= 1;
        _text.canvasRenderer.SetAlpha(check?1:0);
    }
}
