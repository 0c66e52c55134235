// Stand-in for MirrorReflection, the planar mirror script from the Unity community wiki (outside
// code, a renderer effect). MirrorEffect.cs sets the size of its reflection texture; the stand-in
// keeps that size and renders no reflection.
using UnityEngine;

public class MirrorReflection : MonoBehaviour
{
	public int m_TextureSize = 256;
}
