/*
 * Clickable marker that offers a basic PC for 500 and, when that option is picked, passes its
 * stored data to the callback set by its owner. Outside zone 0 it stays hidden until a narrative
 * step is completed, and it pulses in size every frame.
 */
using UnityEngine;

public class TBasicPCBuyer : TActionObject
{
	int group;
	Game.OnPositionChose callback;
	object data;

	float scale;

	public void Awake()
	{
		UpdateVisibility(false);
	}

	public void SetCallback(Game.OnPositionChose _callback)
	{
		callback = (Game.OnPositionChose)_callback;
	}

	public void SetGroup(int value)
	{
		// The displayed name is one-based, so group 0 shows as PC 1.
		literalName = "PC " + (value + 1);
		group = value;
	}

	public int GetZone()
	{
		return group;
	}

	public void UpdateVisibility(bool forceVisible = false)
	{
        // Zones below 1 are shown regardless; other zones need the narrative step or forceVisible.
        if (Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa3_NuevoPC) || GetZone() < 1 || forceVisible)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
	}

	public void SetData(object _data)
	{
		data = (object)_data;
	}
	
	public override void ClickedObject(Vector3 world)
	{
		base.ClickedObject(world);
		string[] options = { LocaleManager.getLiteral("basic_pc") + " ($500)" };
		// The option is disabled unless money is at least 500, matching the fixed price in the
		// label.
		bool[] interactables = { Game.instance.GetEngine().Money >= 500f };

		UISpawner.CreateMenu(world, options, delegate (int index) {
			if (index == 0)
			{
				NotClickedObject();
				if (callback != null)
				{
					callback(data);
				}
			}
		}, this, interactables);
	}

	public override void Update()
	{
		base.Update();

		// The scale swings between 0.95 and 1.05, with one full cycle about every 3.14 seconds.
		scale = 0.05f * Mathf.Sin(Time.time * 2) + 1;
		transform.localScale = Vector3.one * scale;
	}
}
