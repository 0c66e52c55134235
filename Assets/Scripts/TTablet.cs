/*
 * Tablet object that adds nothing to the generic console's behaviour.
 */
using UnityEngine;
using DAO;
using DAOData;

public class TTablet : TGenericConsole 
{
    
}
