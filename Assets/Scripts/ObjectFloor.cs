using UnityEngine;
using UnityEngine.UI;

public class ObjectFloor : MonoBehaviour
{
	public int floor;
	public bool disableTObject = false;
	
	private Renderer[] renderers;
	private Collider[] colliders;
	private TObject[] objectsFloor;
	/// <summary>
	/// Stays false when Game.instance is null at Start, so Update then does nothing for this
	/// object.
	/// </summary>
	private bool init = false;
	private float timeCount;
	private TObject tbj;
	/// <summary>
	/// Starts true, so the first SetVisible(true) returns at once without touching any component.
	/// </summary>
	private bool visible = true;
	
	private void Start()
	{
		init = false;
		
		if(Game.instance == null)
		{
			return;
		}
		
		Game.instance.floorObjects.Add(this);
		
		tbj = GetComponent<TObject>();
		// The true argument also gathers components on inactive children.
		renderers = gameObject.GetComponentsInChildren<Renderer>(true);
		colliders = gameObject.GetComponentsInChildren<Collider>(true);
		objectsFloor = gameObject.GetComponentsInChildren<TObject>(true);
		
		init = true;
	}
	
	private void Update()
	{
		if(!init)
		{
			return;
		}

		if(Game.instance.currentActiveFloor == floor)
		{
			SetVisible(true);
		}
		else
		{
			// On any other floor the object is hidden, unless the game is loaded and one of four
			// popup types is open, which keeps it shown.
			bool enabledHideStatus = false;
			
			if(UIController.instance.activePopup != null && Game.instance.loaded)
			{
				if(UIController.instance.activePopup is UIVideoCardsGame || UIController.instance.activePopup is UIVideoEditor)
				{
					enabledHideStatus = true;
				} 
				else if(UIController.instance.activePopup is UIVideoCreativity || UIController.instance.activePopup is UIGamesCollection)
				{
					enabledHideStatus = true;
				}
			}
			
			SetVisible(enabledHideStatus);
		}
	}
	
	public void SetVisible(bool value)
	{		
		// Update calls this every frame, so this check limits component toggling to actual
		// changes.
		if(visible == value) {
			return;
		}
		
		if(disableTObject && tbj != null)
		{
			tbj.enabled = value;
		}
		
		for(int i = 0; i < colliders.Length; i++)
		{
			colliders[i].enabled = value;
		}

		for(int i = 0; i < renderers.Length; i++)
		{
			renderers[i].enabled = value;
		}

		// GetComponentsInChildren includes this object's own TObject, so it is told too.
		for(int i = 0; i < objectsFloor.Length; i++)
		{
			TObject obj = objectsFloor[i];
			obj.SetStatusByFloor(value);
		}
		
		visible = value;
	}
}
