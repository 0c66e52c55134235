/*
 * Calls the base In or Out, then runs any given callback at once.
 */
using UnityEngine;

public class UILoadingScreen : UIGenericScreen {
	
	public override void In (delegate_InFinished callback)
	{
		base.In (callback);
		if (callback != null){
			callback();
		}
	}

	public override void Out(delegate_OutFinished callback){
		base.Out (callback);
		if (callback != null){
			callback();
		}
	}
}
