/*
 * Window object holding an outer start point and an inner end point.
 */
using UnityEngine;

public class TWindow : TObject 
{
    [Header("Window")]
    public Transform trStartOuter;
    public Transform trEndInner;
}
