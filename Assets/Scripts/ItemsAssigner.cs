/*
 * Keeps named pools of inactive prefab copies and keeps scene objects in step with what the player
 * owns. Inizialize must run first: it creates the dictionary and, through GenerateFactoryItems,
 * the pooled copies under a new "FactoryItems" object. GetFactoryItem activates and returns a free
 * copy, and DisposeFactoyItem returns one by deactivating it. The ReUpdate methods show or hide
 * the computer parts, consoles and decorations in Game.instance.tObjects by comparing them with
 * the DAO ownership records, and they do nothing while isPartyOutside is set. The GetCopyOf
 * methods clone a matching scene object at the origin and, where they take one, report that
 * object's transform through trDestiny.
 */
using System.Collections.Generic;



using DAO;



using UnityEngine;



public class ItemsAssigner : MonoBehaviour
{
	[System.Serializable]
	public class FactoryItem
	{
		public string name;

		public GameObject go;

		public int quantity;

		public FactoryItem()
		{
			name = string.Empty;
			go = null;
			quantity = 0;
		}
	}

	[Header("Items to add factory")]
	public List<FactoryItem> factoryItems;

	/// <summary>
	/// Maps each pool name to its copies; a copy counts as free while it is inactive.
	/// </summary>
	private Dictionary<string, List<GameObject>> dFactoryItems;

	private Transform trFactoryParent;

	public void Inizialize()
	{
		dFactoryItems = new Dictionary<string, List<GameObject>>();
		GenerateFactoryItems();
	}

	public void GenerateFactoryItems()
	{
		GameObject parent = new GameObject("FactoryItems");
		trFactoryParent = parent.transform;
		for (int i = 0; i < factoryItems.Count; i++)
		{
			FactoryItem factoryItem = factoryItems[i];
			List<GameObject> list = new List<GameObject>();
			// Copies start inactive with a reset local transform, so any copy can be handed out as
			// it is.
			for (int j = 0; j < factoryItem.quantity; j++)
			{
				GameObject copy = Object.Instantiate((Object)factoryItem.go, Vector3.zero, Quaternion.identity) as GameObject;
				copy.transform.SetParent(parent.transform);
				copy.transform.localScale = Vector3.one;
				copy.transform.localPosition = Vector3.zero;
				copy.transform.localRotation = Quaternion.identity;
				copy.SetActive(false);
				list.Add(copy);
			}
			// On a duplicate name the first list is kept; the later copies are still created under
			// the parent but are never handed out.
			if (!dFactoryItems.ContainsKey(factoryItem.name))
			{
				dFactoryItems.Add(factoryItem.name, list);
			}
		}
	}

	public void ReUpdateComputer()
	{
		if (!Game.instance.isPartyOutside)
		{
			List<TObject> list = Game.instance.tObjects.FindAll(new System.Predicate<TObject>((TObject o) => ((object)o) is TComputerPart));
			Technology_owneds allOwneds = TechnologyDAO.GetAllOwneds();
			for (int i = 0; i < list.Count; i++)
			{
				TComputerPart part = (TComputerPart)(object)list[i];
				// A part stays visible only if an owned record matches its group and id, has
				// Active 1 and has Has_mom 0.
				Technology_owned owned = ((List<Technology_owned>)allOwneds).Find(new System.Predicate<Technology_owned>((Technology_owned t) => (int)((DAOData.Technology_owned)t).Id_group == part.GetGroup() && (int)((DAOData.Technology_owned)t).Id_technology == part.id && ((DAOData.Technology_owned)t).Active == 1 && ((DAOData.Technology_owned)t).Has_mom == 0));
				if (owned != null)
				{
					part.gameObject.SetActive(true);
				}
				else
				{
					part.gameObject.SetActive(false);
				}
			}
		}
	}

	public void ReUpdateConsole()
	{
		if (Game.instance.isPartyOutside)
		{
			return;
		}
		List<TObject> list = Game.instance.tObjects.FindAll(new System.Predicate<TObject>((TObject o) => ((object)o) is TGenericConsole));
		Gaming_platforms_owneds platformsOwned = GamingPlatformDAO.GetPlatformsOwned();
		foreach (TObject theConsole in list)
		{
			// A console is visible only when a record matches its group and platform, has
			// Purchasestate above 3 and has Active 1.
			Gaming_platforms_owned owned = ((List<Gaming_platforms_owned>)platformsOwned).Find((Gaming_platforms_owned o) => ((DAOData.Gaming_platforms_owned)o).Id_group == ((TGenericConsole)(object)theConsole).GetGroup() && ((DAOData.Gaming_platforms_owned)o).Purchasestate > 3 && (int)((DAOData.Gaming_platforms_owned)o).Id_platform == (int)(((object)theConsole) as TGenericConsole).platform && ((DAOData.Gaming_platforms_owned)o).Active == 1);
			if (owned != null)
			{
				theConsole.gameObject.SetActive(true);
			}
			else
			{
				theConsole.gameObject.SetActive(false);
			}
		}
	}

	public void ReUpdateDecoration()
	{
		if (!Game.instance.isPartyOutside)
		{
			List<TObject> parts = Game.instance.tObjects.FindAll(new System.Predicate<TObject>((TObject o) => ((object)o) is TDecoration));
			Decoration_owneds ownedPurchased = DecorationDAO.GetOwnedPurchased();
			for (int i = 0; i < parts.Count; i++)
			{
				// A decoration is shown if any purchased record has the same decoration id as its
				// type.
				bool flag = ((List<Decoration_owned>)ownedPurchased).Find((Decoration_owned o) => ((DAOData.Decoration_owned)o).Id_decoration == (int)(((object)parts[i]) as TDecoration).type) != null;
				if (flag)
				{
					parts[i].gameObject.SetActive(true);
				}
				else
				{
					parts[i].gameObject.SetActive(false);
				}
			}
		}
	}

	public GameObject GetCopyOfDecoration(int deco_id, ref Transform trDestiny)
	{
		TDecoration decoration = ((object)Game.instance.tObjects.Find(new System.Predicate<TObject>((TObject o) => ((object)o) is TDecoration && (int)(((object)o) as TDecoration).type == deco_id))) as TDecoration;
		if ((Object)decoration == (Object)null)
		{
			Debug.LogError("Could not get copy of deco");
			return null;
		}
		// trDestiny receives the scene original's transform, while the clone is created at the
		// origin with no parent; on failure trDestiny is left unchanged.
		trDestiny = decoration.transform;
		return Object.Instantiate((Object)decoration.gameObject, Vector3.zero, Quaternion.identity) as GameObject;
	}

	public GameObject GetCopyOfTech(int id_tech, int group, ref Transform trDestiny)
	{
		Debug.Log("FINDING ID TECH -> " + id_tech);
		Technology_item item = ((List<Technology_item>)TechnologyDAO.GetAll()).Find((Technology_item t) => ((DAOData.Technology_item)t).Id == id_tech);
		// Model 7 items come from the pool as "software_" plus Model_level + 1 (level 0 gives
		// "software_1"); the destination is the active case in group 0, and group is not used on
		// this path.
		if ((int)((DAOData.Technology_item)item).Model == 7)
		{
			GameObject factoryItem = GetFactoryItem("software_" + (((DAOData.Technology_item)item).Model_level + 1));
			trDestiny = Game.instance.tObjects.Find(new System.Predicate<TObject>((TObject o) => ((object)o) is TCase && o.GetGroup() == 0 && o.gameObject.activeInHierarchy)).transform;
			return factoryItem;
		}
		TComputerPart part = ((object)Game.instance.tObjects.Find(new System.Predicate<TObject>((TObject obj) => ((object)obj) is TComputerPart && obj.id == id_tech && obj.GetGroup() == group))) as TComputerPart;
		if ((Object)part == (Object)null)
		{
			Debug.LogError("Could not get copy of tech");
			Debug.Log("ID TECH : " + id_tech);
			return null;
		}
		trDestiny = part.transform;
		return Object.Instantiate((Object)part.gameObject, Vector3.zero, Quaternion.identity) as GameObject;
	}

	public GameObject GetCopyOfGame(int id)
	{
		if (!dFactoryItems.ContainsKey("gamemodel") || dFactoryItems["gamemodel"] == null)
		{
			return null;
		}
		// The result is a pooled copy, so handing it back to DisposeFactoyItem keeps it reusable.
		GameObject factoryItem = GetFactoryItem("gamemodel");
		if ((bool)factoryItem)
		{
			factoryItem.SetActive(true);
			CaratulaGenerator.Instance.GetCaratulaForGame(GamingGameLibraryDAO.GetGameForID(id), factoryItem, new CaratulaGenerator.OnGetCaratulaCompleted((Texture tex, object data) => {
				(data as GameObject).GetComponent<Renderer>().material.mainTexture = tex;
				return;
			} ));
		}
		return factoryItem;
	}

	public GameObject GetcopyOfConsole(GamingPlatformDAO.GamingPlatform platform, int group, ref Transform trDestiny)
	{
		// Matches any of the four console types by platform, then also requires the same group.
		TObject console = Game.instance.tObjects.Find(new System.Predicate<TObject>((TObject obj) => (((object)obj) is TConsole && ((TConsole)(object)obj).platform == platform || ((object)obj) is TPortable && ((TPortable)(object)obj).platform == platform || ((object)obj) is TMobile && ((TMobile)(object)obj).platform == platform || ((object)obj) is TTablet && ((TTablet)(object)obj).platform == platform) && ((TGenericConsole)(object)obj).group == group));
		if ((Object)console != (Object)null)
		{
			trDestiny = console.gameObject.transform;
			return Object.Instantiate((Object)console.gameObject, Vector3.zero, Quaternion.identity) as GameObject;
		}
		return null;
	}

	public GameObject GetcopyOfConsole(GamingPlatformDAO.GamingPlatform platform)
	{
		// This overload ignores group and returns a clone of the first object with a matching
		// platform.
		TObject console = Game.instance.tObjects.Find(new System.Predicate<TObject>((TObject obj) => (((object)obj) is TConsole && ((TConsole)(object)obj).platform == platform || ((object)obj) is TPortable && ((TPortable)(object)obj).platform == platform || ((object)obj) is TMobile && ((TMobile)(object)obj).platform == platform || ((object)obj) is TTablet && ((TTablet)(object)obj).platform == platform)));
		if ((Object)console != (Object)null)
		{
			return Object.Instantiate((Object)console.gameObject, Vector3.zero, Quaternion.identity) as GameObject;
		}
		return null;
	}

	public void DisposeFactoyItem(GameObject go)
	{
		if ((bool)go)
		{
			// The copy is moved back under the current pool parent and deactivated, which makes it
			// free again for GetFactoryItem.
			go.transform.SetParent(trFactoryParent);
			go.SetActive(false);
		}
	}

	public GameObject GetFactoryItem(string name)
	{
		if (!dFactoryItems.ContainsKey(name))
		{
			return null;
		}
		GameObject item = dFactoryItems[name].Find((GameObject g) => ((Object)g) != (Object)null && !g.activeSelf);
		// With no free copy, Inizialize replaces the whole dictionary and creates fresh pools
		// under a new parent; copies handed out earlier are no longer tracked.
		if ((Object)item == (Object)null)
		{
			Inizialize();
		}
		item = dFactoryItems[name].Find((GameObject g) => ((Object)g) != (Object)null && !g.activeSelf);
		if ((Object)item == (Object)null)
		{
			return null;
		}
		item.SetActive(true);
		return item;
	}
}
