/*
 * Builds the superfood shop list, a cart holding at most as many foods as there are cart slots,
 * and the purchase flow. FillSuperfood destroys and recreates one item box per food allowed by the
 * current house and the youtuber's level, skipping the PARACHUTE and RED_BULL types, and wires
 * each box to ItemSelected. ItemSelected adds a cart entry or raises its count, disables the box
 * once owned plus carted quantity reaches FoodDAO.MAX_OWNED_PRODUCTS, and plays a fly-to-cart
 * animation. Every price shown or charged is the food price times 1 plus the ShopPrices perk
 * powerup. UpdateSuperfoodCart redraws the cart panel from superfoodCartList after each change.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class UISuperfoodShop : MonoBehaviour{

	public UIGenericShopItemBox	originalItemBox;

	public Transform	trSuperfoodContent;
	public GameObject superfoodCart;
	public Text superfoodCartText;
	/// <summary>
	/// Parallel arrays indexed by cart position; superfoodCartItemTitle.Length sets how many
	/// distinct foods the cart can hold.
	/// </summary>
	public GameObject[] superfoodCartItem;
	public Text[] superfoodCartItemTitle;
	public Image[] superfoodCartItemImage;
	public Text[] superfoodCartItemPrice;
	public Text[] superfoodCartItemDate;
	public Button superfoodCartPurchaseButton;
	public Animator animCarritoText;

	/// <summary>
	/// One cart line: the food, the box that added it, and n, its quantity, which starts at 1 on
	/// the first click.
	/// </summary>
	private class SuperfoodItemCart{
		public DAO.Food_data food;
		public UIGenericShopItemBox go;
		public int n;

		public SuperfoodItemCart(DAO.Food_data _food, UIGenericShopItemBox _go)
		{
			food 	= 	_food;
			go 		=	_go;
			n		=	1;
		}
	}

	private List<SuperfoodItemCart> superfoodCartList = new List<SuperfoodItemCart>();
	/// <summary>
	/// Boxes created by the last FillSuperfood; null until the first call.
	/// </summary>
	private List<UIGenericShopItemBox> genericItemBoxList;

	private void Start () {
	}

	private void Update () {
	}

	public void FillSuperfood() {
		superfoodCart.SetActive(false);
		this.gameObject.SetActive(true);


		Vector3 pos = trSuperfoodContent.localPosition;
		// Resets the scroll content to y = 0 on each refill.
		trSuperfoodContent.localPosition = new Vector3(pos.x,0,pos.z);


		if(genericItemBoxList == null)
		{
			genericItemBoxList = new List<UIGenericShopItemBox>();
		}



		foreach(UIGenericShopItemBox box in genericItemBoxList)
		{
			// Old boxes are destroyed before rebuilding so repeated calls do not duplicate
			// entries.
			Destroy(box.gameObject);
		}

		genericItemBoxList.Clear();

		DAO.Food_datas items = new DAO.Food_datas();
		// Lists only foods whose house and level requirements do not exceed the current house and
		// youtuber level.
		items.GetBySqlStatement("select * from food_data where house<={0} and level<={1}",Game.instance.GetEngine().current_house,Game.instance.GetEngine().youtuber.GetLevel());
		var owneds = FoodDAO.GetOwneds();

		// Price factor: a powerup of -0.1 gives 0.9, so a price of 100 shows 90.
		float discount = 1 + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices);

		for(int i = 0; i < items.Count; i++) {
			var iFood = items[i];
			if(iFood.Type == (int)FoodData.TYPE.PARACHUTE || iFood.Type == (int)FoodData.TYPE.RED_BULL)
			{
				continue;
			}

			UIGenericShopItemBox box = GetItemBox();
			box.title.text = LocaleManager.getLiteral(iFood.Name);
			box.textPrice.text = LocaleManager.formatMoney(iFood.Price * discount);
			box.oferta.SetActive(false);

			// The sprite key comes from the lowercased TYPE name, so each listed type needs a
			// matching foods/food_ entry in AssetsLoader.images.
			box.imageItem.sprite = AssetsLoader.images["foods/food_" + ((FoodData.TYPE)iFood.Type).ToString().ToLower()].sprite;

			var own = owneds.Find((DAO.Food_owned o)=>{return o.Id_food == iFood.Id;});


			box.ChangeState(UIGenericShopItemBox.itemState.normal);
			// Boxes for foods already at the ownership limit start disabled; the cart's own count
			// is not considered here.
			if(own != null && own.Quantity >= FoodDAO.MAX_OWNED_PRODUCTS)
			{
				box.button.interactable = false;
			}
			else
			{
				box.button.interactable = true;
			}

			// The lambda captures iFood and box declared inside the loop body, so each button
			// passes its own food and box.
			box.button.onClick.AddListener(()=>
				{ 
					ItemSelected(iFood,box);
				});
			
			genericItemBoxList.Add(box);



		}
		// FillSuperfood does not clear superfoodCartList, so the panel still shows any entries
		// left in it.
		UpdateSuperfoodCart();

	}

	/// <summary>
	/// Target of iTween's oncomplete in ItemSelected; it destroys the flying clone when its move
	/// ends.
	/// </summary>
	public void KillAux(GameObject destrozado)
	{
		Destroy(destrozado);
	}

	private void ItemSelected(DAO.Food_data food,UIGenericShopItemBox go) {

		SuperfoodItemCart cart = superfoodCartList.Find(o=>o.food.Id == food.Id);

		if(cart == null)
		{
			// A new food is refused once every cart slot is used; the popup appears only if no
			// other popup is visible.
			if(superfoodCartList.Count >= superfoodCartItemTitle.Length)
			{
				if(!UIController.instance.IsTherePopupVisible()) {
					UIController.instance.GetOldMeFace((Sprite s,Object data)=>{
						UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_shop_cart_full_title"), LocaleManager.getLiteral("_shop_cart_full_desc"), s, null, 8f);
					});
				}
				
				go.ChangeState(UIGenericShopItemBox.itemState.normal);
				return;	
			}

			// The clone ignores layout and gets its own Canvas with sorting order 20, so it draws
			// above the list while moving to the cart total text and shrinking to 0.2 scale after
			// a 0.15 s delay.
			GameObject clon = Instantiate(go.gameObject);
			Vector3 pos = go.transform.localPosition;

			clon.GetComponent<LayoutElement>().ignoreLayout = true;

			clon.transform.SetParent(go.transform.parent);

			clon.transform.localPosition = pos;
			clon.transform.localScale = Vector3.one;
			clon.transform.localRotation = Quaternion.identity;
			clon.GetComponent<RectTransform>().sizeDelta = new Vector2(535,113);

			clon.AddComponent<Canvas>();
			clon.GetComponent<Canvas>().overrideSorting = true;
			clon.GetComponent<Canvas>().sortingOrder = 20;

			iTween.MoveTo(clon,iTween.Hash("easetype",iTween.EaseType.easeOutQuad,"position", superfoodCartText.transform.position, "time", 0.3f,"oncomplete","KillAux","oncompletetarget",this.gameObject,"oncompleteparams",clon));
			iTween.ScaleTo(clon,iTween.Hash("delay",0.15f,"scale",new Vector3(0.2f,0.2f,0.2f),"time",0.3f));

			cart = new SuperfoodItemCart(food,go);
			superfoodCartList.Add(cart);
		}
		else
		{
			cart.n++;
			go.ChangeState(UIGenericShopItemBox.itemState.normal);
		}
		var loquetengo = FoodDAO.GetOwned((FoodData.TYPE)food.Type);

		// Caps owned plus carted quantity: with 3 owned, n of 2 and a limit of 5, 3 + 2 >= 5
		// disables the box; when loquetengo is null the box stays enabled.
		if( loquetengo!= null && loquetengo.Quantity + cart.n >= FoodDAO.MAX_OWNED_PRODUCTS)
		{
			go.button.interactable = false;
		}
		else
		{
			go.button.interactable = true;
			GameObject clon = Instantiate(go.gameObject);
			Vector3 pos = go.transform.localPosition;

			clon.GetComponent<LayoutElement>().ignoreLayout = true;

			clon.transform.SetParent(go.transform.parent);

			clon.transform.localPosition = pos;
			clon.transform.localScale = Vector3.one;
			clon.transform.localRotation = Quaternion.identity;
			clon.GetComponent<RectTransform>().sizeDelta = new Vector2(535,113);

			clon.AddComponent<Canvas>();
			clon.GetComponent<Canvas>().overrideSorting = true;
			clon.GetComponent<Canvas>().sortingOrder = 20;

			iTween.MoveTo(clon,iTween.Hash("easetype",iTween.EaseType.easeOutQuad,"position", superfoodCartText.transform.position, "time", 0.3f,"oncomplete","KillAux","oncompletetarget",this.gameObject,"oncompleteparams",clon));
			iTween.ScaleTo(clon,iTween.Hash("delay",0.15f,"scale",new Vector3(0.2f,0.2f,0.2f),"time",0.3f));
		}
		AnimTextCarritoIn();
		UpdateSuperfoodCart();
	}

	public void superfoodCartClicked() {
		// Toggles the cart panel, redrawing it only when opening.
		if(superfoodCart.activeSelf){
			superfoodCart.SetActive(false);
		}else{
			UpdateSuperfoodCart();
			superfoodCart.SetActive(true);
		}
	}

	private void UpdateSuperfoodCart() {
		float price = GetFullCartPrice();

		int n = 0;

		// All slots are hidden first and one is shown per cart entry, so removed entries
		// disappear; ItemSelected keeps the entry count within the slot count.
		foreach(GameObject g in superfoodCartItem)
		{
			g.SetActive(false);
		}
		float discount = 1 + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices);


		foreach(SuperfoodItemCart c in superfoodCartList)
		{

			float itemPrice = c.food.Price * discount;

			superfoodCartItemTitle[n].text = LocaleManager.getLiteral(c.food.Name);
			// Line text is quantity x unit price = total, for example 2 x 90 = 180 with the factor
			// applied.
			superfoodCartItemPrice[n].text	= c.n + " x " + LocaleManager.formatMoney(itemPrice) + " = " + LocaleManager.formatMoney(itemPrice * c.n);
			superfoodCartItemImage[n].sprite = AssetsLoader.images["foods/food_" + ((FoodData.TYPE)c.food.Type).ToString().ToLower()].sprite;
			superfoodCartItem[n++].SetActive(true);
		}

		superfoodCartText.text = LocaleManager.formatMoney(price);
		// Purchase is enabled only for a non-zero total the player can afford.
		if(price > 0 && price <= Game.instance.GetEngine().Money)
		{
			superfoodCartPurchaseButton.interactable = true;
		}
		else
		{
			superfoodCartPurchaseButton.interactable = false;
		}

	}

	public float GetFullCartPrice() {
		float price = 0;

		float discount = 1 + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices);

		foreach(SuperfoodItemCart c in superfoodCartList)
		{
			// Sum of price times quantity times the same factor used in the list.
			price += c.food.Price * c.n * discount;
		}

		return price;
	}

	public void OnSuperfoodDeleteAllClicked() {
		foreach(SuperfoodItemCart c in superfoodCartList)
		{
			// Boxes are reset to normal state before the entries are dropped.
			if(c.go != null)
				c.go.ChangeState(UIGenericShopItemBox.itemState.normal);
		}
		superfoodCartList.Clear();
		UpdateSuperfoodCart();
		AnimTextCarritoOut();
	}

	/// <summary>
	/// i is the cart slot index, which matches the list position because UpdateSuperfoodCart fills
	/// slots in list order.
	/// </summary>
	public void OnSuperfoodDeleteClicked(int i) {
		if(superfoodCartList[i].go != null)
			superfoodCartList[i].go.ChangeState(UIGenericShopItemBox.itemState.normal);
		superfoodCartList.RemoveAt(i);
		UpdateSuperfoodCart();
		AnimTextCarritoOut();
	}

	public void OnSuperfoodPurchaseClicked() {

		// The total is checked against money again here rather than relying on the button state.
		if(GetFullCartPrice() <= Game.instance.GetEngine().Money)
		{
			foreach(SuperfoodItemCart c in superfoodCartList)
			{
				// Each entry is bought with one PurchaseFood call for its quantity; then the cart
				// is emptied and the list rebuilt so box limits reflect the new owned quantities.
				Game.instance.GetEngine().PurchaseFood((FoodData.TYPE)c.food.Type,c.n);
			}
			superfoodCartList.Clear();
			FillSuperfood();
		}
		else
		{
			if(!UIController.instance.IsTherePopupVisible()) {
				UIController.instance.GetOldMeFace((Sprite s,Object data)=>{
					UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_shop_no_money_title"), LocaleManager.getLiteral("_shop_no_money_desc"), s, null, 8f);
				});
			}
		}
	}

	private UIGenericShopItemBox GetItemBox() {
		GameObject go = Instantiate(originalItemBox.gameObject);
		// Passing false keeps the box's local layout values when parenting it under the content
		// transform.
		go.transform.SetParent(trSuperfoodContent,false);
		go.SetActive(true);
		return go.GetComponent<UIGenericShopItemBox>();
	}

	public void AnimTextCarritoIn(){
		animCarritoText.Play("TextCarrito");
		// Green total text when adding; AnimTextCarritoOut uses red when removing.
		superfoodCartText.color = new Color32 (70, 213, 70,255);
	}

	public void AnimTextCarritoOut(){
		animCarritoText.Play("TextCarritoOut");
		superfoodCartText.color = new Color32 (255, 79, 88,255);
	}

	public bool itemsOnCart(){
		return superfoodCartList.Count > 0;
	}

	public void ClearCart(){
		// Empties the list without redrawing the panel or resetting any boxes.
		superfoodCartList.Clear();
	}
}
