/*
 * Serializable set of four float audience preferences: serious versus humour, knowledge versus
 * entertainment, age and sex.
 */
using UnityEngine;
using System;

/// <summary>
/// Representa los gustos del pusblico objetivo.
/// </summary>
[Serializable]
public class TargetPublic
{
    public float serious_humour;
    public float knowledge_entertainment;
    public float age;
    public float sex;

    public TargetPublic()
    {

    }

    public TargetPublic(float h, float e, float a, float s)
    {
        serious_humour = h;
        knowledge_entertainment = e;
        age = a;
        sex = s;
    }

}
