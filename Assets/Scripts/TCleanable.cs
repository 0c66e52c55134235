/*
 * Action object with no behaviour beyond its base class.
 */
using UnityEngine;

public class TCleanable : TActionObject
{
}
