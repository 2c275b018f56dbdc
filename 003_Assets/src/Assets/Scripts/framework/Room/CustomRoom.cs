/*
 * Manages off-scene preview rooms under one shared root placed at (1000,1000,1000) and kept across
 * scene loads. CreateRoom builds that root and its directional light on first use, adds a room
 * component of the requested type, then repacks the static list, dropping destroyed rooms and
 * spacing the rest on a grid so their contents stay apart. Subclasses use SetAppearData to swap a
 * displayed model and AddDefaultRoomConfig to give a camera's RoomConfig the shared light as its
 * activeWhenRender object.
 */
using System.Collections.Generic;
using UnityEngine;
using obj;

abstract class CustomRoom : MonoBehaviour
{
    // 房间名 (room 的 GameObject 名): 多人外观的房间
    public const string MULTI_APPEAR_ID1 = "MULTI_APPEAR_ID1";

    private static GameObject _root;
    private static List<CustomRoom> _list;
    private static readonly Vector3 LIGHT_ROTATE;
    private static readonly Color LIGHT_COLOR;
    private static readonly float LIGHT_INTENSITY;
    private static readonly Color AMBIENT_COLOR;
    private static Light _light;

    public GameObject AddGameObject(string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(this.transform, false);
        return go;
    }

    /// <summary>
    /// If the current appearance already has this exact data instance, it is only notified; if its
    /// data is equal by IsSimpleEqual, it is left as is. Otherwise it is destroyed and a new one is
    /// built from data at high model quality and written back through the ref.
    /// </summary>
    protected static void SetAppearData(object target, ref ObjAppear appear, object data, float scale = 1)
    {
        if (appear != null) {
            var d = appear.GetAppearData();
            if ((object)d == data) {
                appear.Notice(ObjNotice.ChangeAppear);
                return;
            }
            if (ReflectionUtils.IsSimpleEqual(d, data))
                return;
            appear.Destroy(false);
            appear = null;
        }
        ((ObjAppearData)data).model_quality = ObjModelQuality.High;
        //create new appear
        appear = ObjUtils.CreateAppear(data);
        appear.Init(((GameObject)target), true);
        appear.SetData((ObjAppearData)data, null);
    }

    public static T CreateRoom<T>(System.Object name) where T : CustomRoom
    {
        if (_root == null)
        {
            _root = new GameObject("CR.Root");
            _root.transform.position = new Vector3(1000, 1000, 1000);
            _root.transform.rotation = Quaternion.identity;
            UnityEngine.Object.DontDestroyOnLoad(_root);
            InitLight();
        }

        GameObject go = new GameObject(name is int ? ((int)name).GetLang() : (string)name); // an int name is a hidden string's id (heroway matching panel, qishi logic)
        go.transform.SetParent(_root.transform, false);
        CustomRoom room = go.AddComponent<T>();
        _list.Add(room);
        ArrayList();
        return (T)room;
    }

    /// <summary>
    /// Splits the index into three 4-bit digits for x, y and z in steps of 1000; index 17 gives
    /// c=1, b=1, a=0, so (1000,1000,0). Indices from 4096 on wrap back onto earlier slots.
    /// </summary>
    private static Vector3 GetPos(int index)
    {
        int a = (index >> 8) & 15;
        int b = (index >> 4) & 15;
        int c = index & 15;
        return new Vector3(c * 1000, b * 1000, a * 1000);
    }

    /// <summary>
    /// Compacts the list, skipping rooms whose objects were destroyed (Unity's null check), and
    /// moves each survivor to the slot for its new index.
    /// </summary>
    static void ArrayList()
    {
        var list = new List<CustomRoom>();
        foreach (CustomRoom room in _list)
        {
            if (room == null)
                continue;
            list.Add(room);

            room.transform.localPosition = GetPos(list.Count - 1);
        }
        _list = list;
    }

    private static void InitLight()
    {
        _light = CreateDefaultLight("ENV.LIGHT", _root.transform);
    }

    protected void AddDefaultRoomConfig(Camera c)
    {
        var r = c.gameObject.AddComponent<RoomConfig>();
        r.settings = new MyRenderSettings();
        {
            r.activeWhenRender = _light.gameObject;
            r.settings.ambientLight = Color.white;
        }
    }

    public static Light CreateDefaultLight(System.Object name, System.Object parent)
    {
        GameObject go = new GameObject((string)name);
        go.transform.parent = (Transform)parent;
        // The light object starts inactive, so it lights nothing until something activates it.
        go.SetActive(false);
        go.transform.localPosition = Vector3.zero;
        go.transform.eulerAngles = CustomRoom.LIGHT_ROTATE;

        Light l = go.AddComponent<Light>();
        l.type = LightType.Directional;
        l.intensity = LIGHT_INTENSITY;
        l.color = LIGHT_COLOR;
        return l;
    }

    static CustomRoom()
    {
        LIGHT_ROTATE = new Vector3(356, 325, 55);
        LIGHT_COLOR = new Color32(102, 156, 219, 255);
        LIGHT_INTENSITY = 1.23f;
        AMBIENT_COLOR = new Color32(255, 223, 230, 255);

        _list = new List<CustomRoom>();
    }
}
