/*
 * Holds timing and scale settings as plain public fields, with no behaviour of its own.
 */
using UnityEngine;

public class GetpetAniconfig : MonoBehaviour {
	public static int ChuiziToDanopen = 220;
	public static int DanopenToLizieffect = 1300;
	public static int ChuizieffectClose = 100;

	public static int Opengetpetview = 150;

    /// <summary>
    /// Unlike the static fields above, these are serialized by Unity, so values set in the
    /// Inspector on each component override these defaults.
    /// </summary>
    public int zhandouTOView = 200;
    public int ViewToZhandouClose = 200;

    public int beatToView = 200;
    public int viewtobeatclose = 200;

    public int fogToRolemiss = 610;
    public int rolemisstoFogClose = 800;

    public int fogCloseToView = 200;

    public float luckcat_sclace_size = 1.5f;
    public float luckcat_sclace_time = 0.9f;
}
