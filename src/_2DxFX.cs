/*
 * Holds one static flag, ActiveShadow, shared by all code and on by default.
 */
using UnityEngine;

public class _2DxFX : MonoBehaviour {
	public static bool ActiveShadow=true;
}
