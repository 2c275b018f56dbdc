using System;
using System.Collections;
using obj;
using resource;
using UnityEngine;

// 界面里的一个小场景: 加载一个场景 prefab, 用它自己的摄像机画到界面的 RawImage 上 (IsSceneCamera 时直接画到屏幕)
class GuiSceneRoom : GuiBaseRoom
{
	GameObject _scene;
	Camera _scene_camera;
	ObjAppear _appear;
	bool _is_loading;

	public event Action OnRoomLoadEvent;

	public bool IsLoading { get { return _is_loading; } }

	public void LoadScene(string res_id)
	{
		if (_scene != null)
		{
			Destroy(_scene);
			_scene = null;
		}
		_is_loading = true;
		StartCoroutine(DoLoadScene(res_id));
	}

	IEnumerator DoLoadScene(string res_id)
	{
		PrefabBundle bundle = BundleManager.GetBundle<PrefabBundle>(PrefabBundle.GetResName(res_id), false);
		while (!bundle.IsDone)
			yield return null;
		_scene = bundle.Build() as GameObject;
		_is_loading = false;
		if (_scene == null)
		{
			Log.LogError("GuiSceneRoom.LoadScene, no scene, res_id:{0}", res_id);
			yield break;
		}
		_scene.transform.SetParent(transform, false);
		_scene.SetActive(true);
		_scene_camera = _scene.GetComponentInChildren<Camera>(true);
		if (_scene_camera != null)
			InitCamera(_scene_camera, false);
		if (OnRoomLoadEvent != null)
			OnRoomLoadEvent();
	}

	public GameObject GetSceneRoot()
	{
		return _scene;
	}

	public Camera GetSceneCamera()
	{
		return _scene_camera;
	}

	public GameObject FindObject(string name)
	{
		return _scene != null ? _scene.FindChild(name, false, true) : null;
	}

	// 换用场景里的另一个摄像机 (pos: 它所对的位置)
	public void ChangeCamera(Camera c, GameObject pos)
	{
		if (c == null)
			return;
		_scene_camera = c;
		InitCamera(c, false);
	}

	public void SetAppearData(GameObject target, object data)
	{
		SetAppearData(target, ref _appear, data);
	}

	public ObjAppear GetAppear()
	{
		return _appear;
	}

	public override void Destroy()
	{
		if (_appear != null)
		{
			_appear.Destroy(false);
			_appear = null;
		}
		base.Destroy();
	}
}
