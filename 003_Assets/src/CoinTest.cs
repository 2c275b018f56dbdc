/*
 * Holds tunable physics values for a coin pusher and applies them to the scene. init builds five
 * physics materials, filling three from the fields and two with fixed values, and sets the global
 * penetration threshold. init must run before an Update with updateFlag set, since Update writes
 * into coinpysic. Each frame Update counts the child coins. Only when updateFlag is on does it
 * copy the fields onto the pusher, the desk and every child coin, and then it clears the flag.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
public class CoinTest : MonoBehaviour
{
    public float global_penetration;
    public float coin_mass;
    public float coin_drag;
    public float coin_angularDrag;
    public float coin_static_friction;
    public float coin_dynamic_friction;
    public float coin_bounciness;
    public float desk_static_friction;
    public float desk_dynamic_friction;
    public float desk_bounciness;
    public float push_static_friction;
    public float push_dynamic_friction;
    public float push_bounciness;
    public float push_mass;
    public float push_drag;
    public float push_angularDrag;
    public float dropCoinOffset;
    public float dropCoinHight;
    public float pushout_time;
    public easing.EaseType pushout_eastype;
    public easing.InOutType pushout_intype;
    public float pushin_time;
    public easing.EaseType pushin_eastype;
    public easing.InOutType pushin_intype;
    public int push_wait_time;
    /// <summary>
    /// Set this to true to push the current field values on the next Update, which turns it back to
    /// false after one pass.
    /// </summary>
    public bool updateFlag = false;
    /// <summary>
    /// This is the number of direct children of this object, refreshed every frame whether or not
    /// updateFlag is set.
    /// </summary>
    public int itemnum;
    public PhysicMaterial coinpysic;
    public PhysicMaterial pushpysic;
    public PhysicMaterial deskpysic;
    public PhysicMaterial defaultpysic;
    public PhysicMaterial boxpysic;
    public GameObject pushGo;
    public GameObject deskGo;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void init()
    {
        coinpysic = new PhysicMaterial();
        pushpysic = new PhysicMaterial();
        deskpysic = new PhysicMaterial();
        defaultpysic = new PhysicMaterial();
        boxpysic = new PhysicMaterial();

        #region coin

        coinpysic.bounciness = this.coin_bounciness;
        coinpysic.staticFriction = this.coin_static_friction;
        coinpysic.dynamicFriction = this.coin_dynamic_friction;
        // With a Minimum friction combine, the lower friction of two touching materials is used.
        // With a Maximum bounce combine, the bouncier one is used.
        coinpysic.frictionCombine = PhysicMaterialCombine.Minimum;
        coinpysic.bounceCombine = PhysicMaterialCombine.Maximum;

        #endregion

        #region push

        pushpysic.bounciness = this.push_bounciness;
        pushpysic.staticFriction = this.push_static_friction;
        pushpysic.dynamicFriction = push_dynamic_friction;
        pushpysic.frictionCombine = PhysicMaterialCombine.Minimum;
        pushpysic.bounceCombine = PhysicMaterialCombine.Minimum;

        #endregion

        #region desk

        deskpysic.bounciness = this.desk_bounciness;
        deskpysic.staticFriction = this.desk_static_friction;
        deskpysic.dynamicFriction = this.desk_dynamic_friction;
        deskpysic.frictionCombine = PhysicMaterialCombine.Minimum;
        deskpysic.bounceCombine = PhysicMaterialCombine.Minimum;

        // The default material uses fixed values, not fields, and Update never changes it.
        defaultpysic.bounciness = 0.5f;
        defaultpysic.staticFriction = 0.1f;
        defaultpysic.dynamicFriction = 0.1f;
        defaultpysic.frictionCombine = PhysicMaterialCombine.Minimum;
        defaultpysic.bounceCombine = PhysicMaterialCombine.Minimum;

        #endregion

        #region box

        // The box material is fixed too and combines by Maximum, so on contact the larger value
        // from either side is used.
        boxpysic.bounciness = 0.1f;
        boxpysic.staticFriction = 0.5f;
        boxpysic.dynamicFriction = 0.5f;
        boxpysic.frictionCombine = PhysicMaterialCombine.Maximum;
        boxpysic.bounceCombine = PhysicMaterialCombine.Maximum;

        #endregion

        // This is an engine-wide setting, so it affects every collider in the scene, not just
        // coins.
        Physics.minPenetrationForPenalty = global_penetration;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        itemnum = base.gameObject.transform.childCount;
        var flag = !updateFlag;
        if (flag)
        {
            return;
        }

        // changephysic
        coinpysic.bounciness = coin_bounciness;
        coinpysic.staticFriction = coin_static_friction;
        coinpysic.dynamicFriction = coin_dynamic_friction;
        // pushGo and deskGo must carry a Collider, and pushGo also a Rigidbody, or the property
        // writes below fail.
        var pushCollider = pushGo.GetComponent<Collider>();
        // Reading Collider.material gives this collider its own material instance, so these edits
        // leave the materials built in init unchanged.
        pushCollider.material.bounciness = push_bounciness;
        pushCollider.material.staticFriction = push_static_friction;
        pushCollider.material.dynamicFriction = push_dynamic_friction;
        var pushRigidbody = pushGo.GetComponent<Rigidbody>();
        pushRigidbody.mass = push_mass;
        var deskCollider = deskGo.GetComponent<Collider>();
        deskCollider.material.bounciness = desk_bounciness;
        deskCollider.material.staticFriction = desk_static_friction;
        deskCollider.material.dynamicFriction = desk_dynamic_friction;
        // Each direct child must have both a Collider and a Rigidbody, and grandchildren are not
        // visited.
        for (var j = 0; j < base.gameObject.transform.childCount; j++)
        {
            var child = base.gameObject.transform.GetChild(j);
            var componentsInChildren = child.GetComponent<Collider>();
            var componentsInChildren2 = child.GetComponent<Rigidbody>();
            componentsInChildren2.drag = coin_drag;
            componentsInChildren2.angularDrag = coin_angularDrag;
            componentsInChildren.material.bounciness = coin_bounciness;
            componentsInChildren.material.staticFriction = coin_static_friction;
            componentsInChildren.material.dynamicFriction = coin_dynamic_friction;
        }

        Physics.minPenetrationForPenalty = global_penetration;
        updateFlag = false;
    }
}
