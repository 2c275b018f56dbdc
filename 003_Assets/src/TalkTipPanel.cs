/*
 * Shows a text tip above a game object. Show stores the target and text before the base Show call,
 * and while the panel is up each camera move repositions the tip.
 */
using UnityEngine;

class TalkTipPanel : mygui2.MyPanel2
{
    private ObjBehaviour _target;
    private string _text;

    public void Show(ObjBehaviour target, string text)
    {
        _target = target;
        _text = text;
        this.Show();
    }

    protected override void OnInit() {
        UpdatePos();
        UpdateText();
        // Subscribed here and removed in OnTerm, so a terminated panel stops tracking the camera.
        PluginMM.camera.CameraMoveEvent += UpdatePos;
    }

    protected override void OnTerm() {
        PluginMM.camera.CameraMoveEvent -= UpdatePos;
    }

    void UpdatePos() {
        if (_target == null) return;
        // The tip sits 0.7 units above the target's Height, measured from its transform origin.
        // For example, a Height of 1.8 places it 2.5 units up.
        Vector3 pos = _target.transform.position + new Vector3(0, _target.Height + 0.7f, 0);
        RectTransform rect = cachedRectTransform;
        RectTransform parent = rect.parent as RectTransform;
        rect.anchoredPosition = CameraUtils.World2RectPos(pos, parent.rect);
    }

    void UpdateText() {
        SetText("TipText", _text);
    }
}
