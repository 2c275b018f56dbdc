/*
 * Holds a role model shown in a room and lets the player spin it by dragging a touch area.
 * SetRoleGo builds the appearance on its first call and reuses it afterwards. cleardata destroys
 * the appearance, so the next SetRoleGo builds a fresh one. Drag events rotate whichever object
 * was stored last.
 */
using UnityEngine;
using Net;
using obj;

class SlaveSwitch : MonoBehaviour
{
    int rolenum;
    public GuiSceneRoom roleRoom;
    public GameObject camerago;

    public GameObject RootGo;


    ObjAppear m_roleAppear;
    GameObject m_rolego;
    GameObject m_headboxGo;
    // Update is called once per frame
    void Update()
    {
     
    }

    public void SetRoleGo(GameObject go, ObjAppearData data, GameObject headboxGo)
    {
        // Init binds the appearance only to the first go. Later calls with a different go just
        // update data on the existing appearance until cleardata is called.
        if (m_roleAppear == null)
        {
            Log.LogInfo("普通");
            m_roleAppear = ObjUtils.CreateAppear(data);
            m_roleAppear.Init(go);
        }
        m_roleAppear.SetData(data);

        // Resets the facing on every call, discarding any rotation left from earlier drags.
        go.transform.localEulerAngles = new Vector3(0, 180, 0);
        m_rolego = go;
        m_headboxGo = headboxGo;
    }



    public void cleardata()
    {
        Log.LogInfo("这里为空并不是错误");
        if (m_roleAppear == null)
        {
            m_roleAppear = null;
        }
        else
        {
            Log.LogInfo("这里不为空应该不是错误");
            m_roleAppear.Destroy();
            m_roleAppear = null;
        }

        m_rolego = null;

        m_headboxGo = null;
    }

    public void setTouchArea(GameObject toucharea)
    {
        RoomTouchBehaviour rb = toucharea.GetOrCreateComponent<RoomTouchBehaviour>();
        rb.OnDragEvent = OnTouchDrag;
    }

    void OnTouchDrag(Vector2 value)
    {
        // Drags before SetRoleGo or after cleardata are ignored.
        if (m_rolego != null)
        {
            // For example, a drag of x = 0.5 gives -90 degrees about the model's own up axis.
            float newvalue = -180f * value.x;
            m_rolego.transform.Rotate(Vector3.up, newvalue, Space.Self);
        }
    }

}
