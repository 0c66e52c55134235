/*
 * Keeps the mirror reflection texture at 256 by default and raises it to 1024 between Prepare and
 * Release.
 */
using UnityEngine;

public class MirrorEffect : MonoBehaviour
{
    public MirrorReflection mirrorReflection;

    void Start()
    {
        mirrorReflection.m_TextureSize = 256;
    }

    public void Prepare()
    {
        mirrorReflection.m_TextureSize = 1024;
    }

    public void Release()
    {
        mirrorReflection.m_TextureSize = 256;
    }
}
