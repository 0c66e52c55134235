/*
 * Switches a TV screen's glow on and off by enabling its EmissionCustomizer, which starts
 * disabled.
 */
using UnityEngine;

public class Pantalla : MonoBehaviour
{
	public enum EType
	{
		OLD_TV
	}

	public EType pantallaType;

	
	public EmissionCustomizer ec;

	

	// Use this for initialization
	void Start ()
	{
		ec.enabled = false;
	}

	public void OpenTV ()
	{	

		ec.enabled = true;
	}

	public void CloseTV ()
	{
		// Disabling runs EmissionCustomizer.OnDisable, which clears the emission.
		ec.enabled = false;
	}

	public bool isOn () 
	{
		// The on state is read straight from the component's enabled flag.
		return ec.enabled;
	}
}
