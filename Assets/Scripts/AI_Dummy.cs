/*
 * Uses AI_Base as it is and adds no members of its own.
 */
using UnityEngine;

public class AI_Dummy : AI_Base
{
}
