/*
 * A computer case part that adds nothing to TComputerPart beyond its constructor.
 */
using UnityEngine;

public class TCase : TComputerPart {

	public TCase ():base(){

	}
	        
}
