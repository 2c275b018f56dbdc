/*
 * Places two cube children as endpoints and, on each scene GUI pass, asks PluginMM.scene for the
 * farthest passable point from the first endpoint toward the second, using only the x and z
 * coordinates. It then draws a green line to that point and labels both ends. Pressing A sets a
 * flag that is passed with the next query and cleared right after it.
 */
using System;
using System.Runtime.CompilerServices;
using findpath;
using UnityEngine;

internal class TestMapMask : MonoBehaviour, ISceneGuiDrawer
{
	public Transform pos1;

	public Transform pos2;

	private GUIStyle _lable_style;

	private bool _dump;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Awake()
	{
		this._lable_style = new GUIStyle();
		this._lable_style.fontSize = 24;
		this._lable_style.normal.textColor = Color.black;
		// Both endpoints are created here, so OnSceneGUI only skips drawing if one is later
		// destroyed or unassigned.
		this.pos1 = this.CreateChildNode(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(729812));
		this.pos2 = this.CreateChildNode(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(729826));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private Transform CreateChildNode(string name)
	{
		GameObject gameObject = GameObject.CreatePrimitive(PrimitiveType.Cube);
		gameObject.name = name;
		gameObject.transform.SetParent(base.transform, false);
		gameObject.AddComponent<SceneGuiNode>();
		return gameObject.transform;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.A))
		{
			Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(729840), new object[0]);
			// Set here and consumed by the next OnSceneGUI query.
			this._dump = true;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSceneGUI(SceneGuiNode node, IHandles handles)
	{
		if (this.pos1 == null || this.pos2 == null)
		{
			return;
		}
		Vector3 from = this.pos1.position;
		Vector3 to = this.pos2.position;
		Vector2 farest = PluginMM.scene.GetFarestPassable(from.x, from.z, to.x, to.z, this._dump);
		// The Vector2 holds x and z, so farest.y is passed as the z coordinate.
		Vector3 farestPos = PluginMM.scene.GetPos(farest.x, farest.y);
		bool hasBlock = PluginMM.scene.HasBlock;
		// Cleared after a single query, so one key press affects only one call.
		this._dump = false;
		handles.color = Color.green;
		handles.DrawLine(from, farestPos);
		string passable = null;
		// The casts truncate toward zero, so 3.7 becomes 3 and -0.5 becomes 0.
		AStarCell astarCell = PluginMM.scene.GetAstarCell((int)from.x, (int)from.z);
		if (astarCell != null)
		{
			// Shows the passable bits in binary, so 5 becomes "101". The value stays null when
			// there is no cell.
			passable = Convert.ToString((long)astarCell.passable, 2);
		}
		Vector3 vector = new Vector3(0f, 1f, 0f);
		handles.Label(from + vector, string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(729852), new object[]
		{
			(int)from.x,
			(int)from.z,
			(int)farest.x,
			(int)farest.y,
			passable,
			hasBlock
		}), this._lable_style);
		handles.Label(to + vector, string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(729960), (int)to.x, (int)to.z), this._lable_style);
	}
}
