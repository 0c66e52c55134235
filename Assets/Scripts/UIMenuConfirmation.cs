/*
 * Shows a confirmation dialog with localized title and button texts, and reports the player's
 * choice once through a callback before hiding itself.
 */
using UnityEngine;
using UnityEngine.UI;
using DAO;

public class UIMenuConfirmation : MonoBehaviour
{
	public delegate void delegate_Result (bool ok);

	protected delegate_Result	callbackResult;

	public Text		title;
	public Text		acceptBut;
	public Text		cancelBut;

	/// <summary>
	/// The arguments are literal keys, not display text; each one is resolved through
	/// LocaleManager.getLiteral before it is shown.
	/// </summary>
	public void In (string _title, string _acceptBut, string _cancelBut, delegate_Result _callback)
	{
		this.title.text = LocaleManager.getLiteral (_title);
		this.acceptBut.text = LocaleManager.getLiteral (_acceptBut);
		this.cancelBut.text = LocaleManager.getLiteral (_cancelBut);
		this.callbackResult = _callback; 
		this.gameObject.SetActive (true);

	}

	public void OnButtonAccept ()
	{
		// The callback runs before the dialog is deactivated, and a null callback only hides the
		// dialog.
		if (this.callbackResult != null)
			this.callbackResult (true);
		this.gameObject.SetActive (false);
	}

	public void OnButtonCancel ()
	{
		if (this.callbackResult != null)
			this.callbackResult (false);
		this.gameObject.SetActive (false);
	}

}
