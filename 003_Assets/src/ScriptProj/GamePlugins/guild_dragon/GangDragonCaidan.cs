/*
 * Data record for one item: object, harm, start and end positions, transform, canvas group.
 */
using UnityEngine;

public class GangDragonIteminfo
{
	public GameObject go;
	public float harm;
	public Vector2 start_pos;
	public Vector2 end_pos;
	public RectTransform rt;
    public CanvasGroup itemgroup;
}
