/*
 * Hides a UI effect by moving it to UIChain.HidePos in each LateUpdate whenever its panel canvas
 * is off, or whenever any Mask above it does not contain its nearest RectTransform ancestor. Bind
 * walks up the parents once, collecting Masks and stopping at the first PanelInfoBehaviour. Unbind
 * drops what Bind collected.
 */
using mygui2;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI特效的可见性和裁剪与UI面板一致   
/// 如果UI特效不挂载到面板的子节点，会显得对Mask裁剪比较漫长
/// </summary>
public class UIEffectBehaviour : MonoBehaviour
{
    public bool DumpReason = false;

    /// <summary>
    /// Tolerance passed to Mask.Contains for every mask check.
    /// </summary>
    const float ERROR_RATE = 0.25f;

    Transform _t;

    /// <summary>
    /// The nearest RectTransform among the parents is what gets checked against the masks; the
    /// effect's own transform is not checked.
    /// </summary>
    RectTransform _rt;

    Canvas _canvas;

    List<Mask> _filters;

    public void Bind()
    {
        _t = transform;

        _rt = null;

        _canvas = null;

        _filters = new List<Mask>();

        for (Transform tt = _t.parent; tt != null; tt = tt.parent)
        {
            Mask m = tt.GetComponent(typeof(Mask)) as Mask;
            if (m != null)
            {
                _filters.Add(m);
            }

            if (_rt == null)
            {
                _rt = tt as RectTransform;
            }

            PanelInfoBehaviour pi = tt.GetComponent<PanelInfoBehaviour>();
            if (pi != null)
            {
                _canvas = pi.info.canvas;

                // Stops at the panel root, so masks above the panel are ignored.
                break;
            }
        }
    }

    public void Unbind()
    {
        _canvas = null;
        _rt = null;
        _filters = null;
    }

    // 计算物体是否完全可见
    bool CalculateVisible()
    {
        // Also the path taken before Bind or after Unbind, since both leave _canvas null.
        if (_canvas == null || !_canvas.enabled)
        {
            if (DumpReason)
            {
                Log.LogError("CalculateDistance, canvas:{0},  enabled:{1}", _canvas, _canvas != null ? _canvas.enabled : false);
            }
            return false;            
        }
        
        // With no masks, or no RectTransform parent, an enabled canvas alone makes the effect
        // visible.
        if (_filters.Count > 0)
        {
            if (_rt != null)
            {
                foreach (Mask mask in _filters)
                {
                    if (!mask.Contains(_rt, ERROR_RATE))
                    {
                        if (DumpReason)
                        {
                            Log.LogError("CalculateDistance, filter not contains! f:{0}, rt:{1}", mask, _rt);
                        }
                        return false;                        
                    }
                }
            }
        }

        return true;
    }

    void LateUpdate()
    {
        bool visible = CalculateVisible();
        if(visible)
        {
            // A visible effect is put back at its parent's origin every frame.
            _t.localPosition = Vector3.zero;
        }
        else
        {
            _t.position = UIChain.HidePos;
        }
    }
}
