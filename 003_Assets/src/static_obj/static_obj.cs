/*
 * Defines scene objects the player can touch but not attack, plus the drop settings they use. A
 * touch runs a coroutine on a per-object Task created in Awake and advanced each Update, and
 * IsReady turns touches away while it runs. AppleTree, once given its config in Init, plays the
 * tree animation, rolls a drop, passes the config to PluginMM.static_obj.DoTouchDrop, then
 * refreshes the effect and the apple from the remaining count. Plant places a bud effect on a
 * child transform and creates it only when first shown.
 */
using System.Collections;
using UnityEngine;
using static static_res;

namespace static_obj {
  /// <summary>
  /// Drop settings shared by touchable objects; remain_count is the live counter and drop_max is
  /// only its starting value.
  /// </summary>
  abstract class DropConfig {
    /**
     * 当前掉落最大个数
     */
    public int drop_max;

    /**
     * 掉落概率，[0, 1]之间
     */
    public float drop_prob;

    /**
     * 掉落的buff
     */
    public int drop_buff_id;

    /**
     * 剩余掉落个数
     */
    public int remain_count;

    /// <summary>
    /// Refills the counter, so with drop_max 3 the object can drop three more times.
    /// </summary>
    public virtual void Reset() {
      remain_count = drop_max;
    }

    public bool CanDrop() {
      // The count is checked first, so no random roll is made once remain_count reaches 0.
      return remain_count > 0 && MathUtils.TestRand01(drop_prob);
    }
  }

  /**
   * 苹果树配置
   */
  class AppleTreeConfig : DropConfig {
  }

  /**
   * 静态物的基类，
   * 玩家只可以触摸静态物，不可以攻击
   */
  abstract class StaticObjBase : MonoBehaviour {
    /// <summary>
    /// Holds the touch coroutine; IsReady reads its running state.
    /// </summary>
    private Task _task;

    protected virtual void Awake() {
      _task = new Task(false);
    }

    protected virtual void Update() {
      _task.Update();
    }

    /**
     * 是否可以被触摸
     */
    public virtual bool CanTouch {
      get {
        return false;
      }
    }

    /**
     * 是否已经准备好了
     */
    public virtual bool IsReady {
      get {
        bool bReady = true;
        do {
          if (_task.IsRunning) {
            bReady = false;
            break;
          }
        } while (false);
        return bReady;
      }
    }

    /**
     * 触摸点
     */
    public virtual Vector3 TouchPosition {
      get {
        return transform.position;
      }
    }

    /**
     * 触摸距离，
     * n米以内可以触摸
     */
    public virtual float TouchDistance {
      get {
        return 0;
      }
    }

    /**
     * 触摸的时候，有被触摸的处理
     */
    public virtual void OnTouch() {
      bool bTouch;
      bTouch = IsReady;
      if (!bTouch) {
        return;
      }
      // Only one touch coroutine runs at a time, because a touch while one runs returns above.
      _task.Start(_OnTouch());
    }

    /**
     * 触摸的协程显示
     */
    protected virtual IEnumerator _OnTouch() {
      yield break;
    }
  }

  /**
   * 苹果树
   */
  class AppleTree : StaticObjBase {
    // 配置
    AppleTreeConfig _config;

    // 树
    GameObject _tree;
    // 用于产生苹果的特效
    GameObject _effect;
    // 苹果
    GameObject _apple;

    public void Init(AppleTreeConfig cfg) {
      _config = cfg;
      _tree = gameObject;
      // Reset must come before ResetApple and UpdateEffect, which read remain_count through
      // CanTouch.
      _config.Reset();
      _apple = mygui_ext.FindChild(_tree, apple_name, false);
      _effect = mygui_ext.FindChild(_tree, effect_name, false);

      ResetApple();
      UpdateEffect();
    }

    public override bool CanTouch {
      get {
        return _config.remain_count > 0;
      }
    }

    public override float TouchDistance {
      get {
        return 2;
      }
    }

    protected override IEnumerator _OnTouch() {
      // 先播放苹果树的动画
      AnimUtils.ReplayAnim(_tree.animation);
      yield return 500;

      // A failed roll ends the touch after the tree animation, with no drop and no change to the
      // apple.
      bool bCanDrop = _config.CanDrop();
      if (!bCanDrop) {
        yield break;
      }

      // 可以掉落时，再播放苹果的动画
      AnimUtils.ReplayAnim(_apple.animation);
      yield return 500;

      // UpdateEffect runs after this, so the effect follows whatever remain_count holds once the
      // drop is handled.
      PluginMM.static_obj.DoTouchDrop(_config);

      // 更新苹果树的特效
      UpdateEffect();

      yield return 2000;

      // 更新苹果树上的苹果
      ResetApple();
    }

    /**
     * 更新动画的状态效果，会根据树剩余的数量，来更新显示
     */
    void UpdateEffect() {
      ParticleSystemUtils.EnableEmission(_effect, CanTouch);
    }

    /**
     * 重置苹果树的苹果
     */
    void ResetApple() {
      AnimUtils.ResetAnim(_apple.animation);
      // The apple stays hidden once no drops remain.
      _apple.SetActive(CanTouch);
    }
  }

  /**
   * 种子属性
   */
  class Plant {
    Transform _t_root;
    Transform _t_eft;
    // 显示的花苞特效
    obj.Attachment _att;

    // 相应的种子ID
    public int base_id;

    // 显示特效的位置
    public Vector3 eft_pos {
      get {
        return _t_eft.position;
      }
    }

    public void Init(GameObject go) {
      _t_root = go.transform;
      // A missing effect child falls back to the root, so eft_pos and ShowEffect have a transform
      // after Init.
      do {
        _t_eft = _t_root.FindChild(plant_eft_name);
        if (_t_eft == null) {
          _t_eft = _t_root;
          break;
        }
      } while (false);
    }

    public void Destroy() {
      bool bNull;
      _t_root = null;
      _t_eft = null;
      bNull = _att == null;
      if (bNull) {
        return;
      }

      _att.Destroy();
      _att = null;
    }

    /**
     * 显示特效
     */
    public void ShowEffect(bool bShow) {
      string name;
      bool bNull;
      if (bShow) {
        bNull = _att == null;
        if (bNull) {
          // The attachment is built on the first show only; later calls just toggle Visible.
          name = resource.PrefabBundle.GetResName(plant_eft);
          _att = new obj.Attachment(_t_eft.gameObject, plant_eft_name, name, Vector3.zero);
        }
        _att.Visible = true;
      } else {
        // Hiding before any show does nothing, since no attachment exists yet.
        bNull = _att == null;
        if (!bNull) {
          _att.Visible = false;
        }
      }
    }
  }

  ////////////////////////////////
  // 矿石
  class StoneConfig : DropConfig {
    // 矿石可以被挖的次数
    public int block_value;

    public override string ToString() {
      // base.ToString gives the type name, so block_value 5 prints as "5,
      // [static_obj.StoneConfig]".
      return string.Format("{0}, [{1}]", block_value, base.ToString());
    }
  }
}
