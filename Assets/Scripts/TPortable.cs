/*
 * Console object type whose behaviour all comes from TGenericConsole.
 */
using UnityEngine;

public class TPortable : TGenericConsole{

}
