/*
 * Drives one clip card in the video editor. Init copies a ClipData and its card into the UI (name,
 * preview, skill icons and points, render cost) and keeps each side's rule string together with an
 * untouched original. The scoring methods compare this clip's out_val with the next clip's in_val
 * position by position. They add up points and recolour the labels, while the starting and ending
 * variants score the edges of the sequence. FixTransition rewrites one side so a position becomes
 * a "11" pair, and the reset methods restore the originals. The bonus methods change the shared
 * card's skill points, and isAvailable gates dragging on the manager's render points and clip
 * count.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClipMaker : MonoBehaviour
{
	/// <summary>
	/// Per-position scores read by getCombinationPoints: points_verde_11 when out and next in are
	/// both '1', points_rojo_10 for '1' then '0', points_plano_00 when both are '0'; a '0' then '1'
	/// pair adds zero there.
	/// </summary>
	private const int points_rojo_10 = -1;
	private const int points_verde_11 = 3;
	private const int points_plano_00 = 1;
	private const int points_mala_01 = 0;
	private int[] masks = new int[] { 1, 2, 4 };

	private static int numGeneratedClips = 0;

	public string id;

	public Color label_ok;
	public Color label_ko;
	public Color label_normal_in;
	public Color label_normal_out;
	public Color label_start_end;
	public Color label_transition;

	public Image[] labels_in = null;
	public Image[] labels_out = null;
	public Image video_preview = null;
	public Sprite[] video_previews = null;

	public Text cardText;
	public Sprite [] skillIcons;
	public Image skillIcon;
	public Text skillValue;
	public Image [] skillImageColor;
	public Color [] skillColor;

	public GameObject disabledImage = null;
	public Image skill2Icon;
	public Text skill2Value;
	public Text renderPoints;
	public int renderPointsCost;


	// current rule
	public string in_val;			// state of left rule
	/// <summary>
	/// in_val and out_val hold one '0' or '1' character per label position and must be at least
	/// labels_out.Length long; FixTransition rewrites them, and the _original copies taken in Init
	/// let the reset methods undo that.
	/// </summary>
	public string out_val ;			// state of right rule
	private  string in_val_original;			// original left rule
	private string out_val_original;			// original right rule


	public DAO.Action_card card;
	public VideoMaker.ClipData data;

	public Image situationIcon;

	public RectTransform backgroundTransform;
	public VideoEditManager videoManager;
	public Camera cameraUI;

	/// <summary>
	/// True while the pointer is outside backgroundTransform, so Update sets each cursor only once
	/// per crossing instead of every frame.
	/// </summary>
	bool hasChanged = false;

	/// <summary>
	/// Takes the UI camera from the first active TMonitor in the game's object list; if none is
	/// found, cameraUI keeps its previous value, which Update uses for its hit test.
	/// </summary>
	void OnEnable(){
		TMonitor monitor = Game.instance.tObjects.Find( o=> o is TMonitor && o.isActiveAndEnabled) as TMonitor;
		if(monitor != null){
			cameraUI = monitor.uiCam;
		}
	}

	public void setVideoManager(VideoEditManager _vManager){
		videoManager = _vManager;
	}

	/// <summary>
	/// n selects the skill (1 for Skill, 2 for Skill2). Both refs are zeroed first, and only on a
	/// situation match is the chosen skill's points raised by one, its label refreshed and 1
	/// reported through the matching ref.
	/// </summary>
	public void IncrementValuesMatch(int n, ref long incr1, ref long incr2){
		incr1 = 0;
		incr2 = 0;
		if(data.situation_match){
			// Increment Num Uses
			if(card.Skill > 0 && n == 1){
				card.Skill_points = card.Skill_points + 1;
				skillValue.text = "" + card.Skill_points;
				incr1 = 1;
			}

			if(card.Skill2 > 0  && n == 2){
				card.Skill2_points = card.Skill2_points + 1;
				skill2Value.text= "" + card.Skill2_points;
				incr2 = 1;
			}
		}
	}

	public void ChangeSituationIcon(Sprite icon){
		situationIcon.sprite = icon;
	}

	/// <summary>
	/// Only the labels change here, not the card's points. Each label shows points times
	/// value_multiplier and reports the difference, so 4 points with multiplier 3 show 12 and
	/// report 8. Skill is checked before Skill2.
	/// </summary>
	public void IncrementSkillMultiplier(ref long incr1, ref long incr2){
		incr1 = 0;
		incr2 = 0;
		// Increment Skill Multiplier
		if(data.skill_multiplier == card.Skill && card.Skill > 0 ){
			if(data.situation_match){
				skillValue.text = "" + ((card.Skill_points*data.value_multiplier));
				incr1 = ((card.Skill_points * data.value_multiplier) - card.Skill_points) ;
			}
			else{
				skillValue.text = "" + ((card.Skill_points*data.value_multiplier) );
				incr1 = ((card.Skill_points * data.value_multiplier) - card.Skill_points) ;
			}
		}
		else if(data.skill_multiplier == card.Skill2 && card.Skill2 > 0 ){
			if(data.situation_match){
				skill2Value.text= "" + ((card.Skill2_points*data.value_multiplier));
				incr2 = ((card.Skill2_points * data.value_multiplier) - card.Skill2_points) ;
			}
			else{
				skill2Value.text= "" + ((card.Skill2_points*data.value_multiplier)) ;
				incr2 = ((card.Skill2_points * data.value_multiplier) - card.Skill2_points) ;
			}
		}
	}


    /// <summary>
    /// Must run before any scoring or ShowLabels, because it fills card, data and both rule
    /// strings; dragging stays off until CheckCanBuy turns it on.
    /// </summary>
    public void Init(VideoMaker.ClipData _data)
    {
		this.data = _data;
		this.card = _data.card;

		cardText.text = CardsDAO.GetCardName(card.Id);

        video_preview.sprite = data.sprite;

		GetComponent<DragHandler>().enabled = false;

		if(card.Skill > 0){
			this.skillIcon.gameObject.SetActive(true);
			skillValue.text = "" + card.Skill_points;
			// Skill values are 1-based: Skill 1 uses skillIcons[0] and skillColor[0], while 0 or
			// less hides the icon and greys the swatch.
			this.skillIcon.sprite = skillIcons[card.Skill-1];
			this.skillImageColor[0].color = skillColor[card.Skill-1];
		}else{
			skillValue.text = "";
			this.skillIcon.gameObject.SetActive(false);
			this.skillImageColor[0].color = new Color32(231,231,231,255);
		}

		if(card.Skill2 > 0){
			this.skill2Icon.gameObject.SetActive(true);
			skill2Value.text= "" + card.Skill2_points;
			this.skill2Icon.sprite = skillIcons[card.Skill2-1];
			this.skillImageColor[1].color = skillColor[card.Skill2-1];
		}else{
			skill2Value.text = "";
			this.skill2Icon.gameObject.SetActive(false);
			this.skillImageColor[1].color = new Color32(231,231,231,255);
		}

		renderPointsCost = data.cost;
		renderPoints.text = "" + data.cost;

		this.in_val = data.in_val;
		this.out_val = data.out_val;

		// Snapshot of the rules as dealt, restored by resetLeftTransitions, resetRightTransitions
		// and resetColors and compared in getCombinationPoints.
		in_val_original = in_val;
		out_val_original = out_val;



		// The int overload of Random.Range excludes its upper bound, so the suffix is 1111 to
		// 9998; id is the Md5Sum of the joined string.
		id = Utils.Md5Sum(""+card.Skill_points + out_val + in_val + Random.Range(1111, 9999));

		ShowLabels();
	}

	public void ApplySkillBonus(){

		if(data.skill_multiplier == this.card.Skill && this.card.Skill > 0){
			// Unlike IncrementSkillMultiplier, this multiplies the stored points, so repeated
			// calls compound: 2 points with multiplier 3 become 6, then 18.
			this.card.Skill_points = this.card.Skill_points * data.value_multiplier;
		}else if(data.skill_multiplier == this.card.Skill2 && this.card.Skill2 > 0){
			this.card.Skill2_points = this.card.Skill2_points *  this.data.value_multiplier;
		}
		if(this.card.Skill > 0){
			skillValue.text = "" + card.Skill_points;
		}
		if(this.card.Skill2 > 0){
			skill2Value.text= "" + card.Skill2_points;
		}
	}

	// Apply bonus during initial drawing
	public void ApplyBonus(){

		// Increment Num Uses
		if(data.situation_match){
			// The +1 is applied before the multiplier below, so 2 points with a match and
			// multiplier 3 end at (2+1)×3 = 9.
			if(card.Skill > 0){
				card.Skill_points = card.Skill_points + 1;
			}

			if(card.Skill2 > 0){
				card.Skill2_points = card.Skill2_points + 1;
			}
		}

		// Increment Skill Multiplier
		if(data.skill_multiplier == this.card.Skill && this.card.Skill > 0){
			card.Skill_points = card.Skill_points * data.value_multiplier;
		}else if(data.skill_multiplier == this.card.Skill2 && this.card.Skill2 > 0){
			card.Skill2_points = card.Skill2_points *  this.data.value_multiplier;
		}
		if(this.card.Skill > 0){
			skillValue.text = "" + card.Skill_points;
		}
		if(this.card.Skill2 > 0){
			skill2Value.text= "" + card.Skill2_points;
		}
	}


	public void CheckCanBuy()
	{
		// Relies on videoManager having been set through setVideoManager; the overlay is optional
		// but the DragHandler component is required.
		if(isAvailable()){
			if(disabledImage != null)
				disabledImage.SetActive(false);
			this.GetComponent<DragHandler>().enabled = true;
		}else{
			if(disabledImage != null)
				disabledImage.SetActive(true);
			this.GetComponent<DragHandler>().enabled = false;
		}
	}

	public bool isAvailable(){
		// Available only when the cost fits the remaining render points and the manager holds
		// fewer than 7 clips.
		return renderPointsCost <= videoManager.GetRestingRenderPoints() && videoManager.GetClipCount() < 7 ;
	}

	public void HideLabels()
	{
		labels_out[0].transform.parent.gameObject.SetActive(false);
		labels_in[0].transform.parent.gameObject.SetActive(false);
	}

	public void ShowLabels()
	{
		// Each row is toggled through the parent of its first label, which HideLabels switches
		// off.
		labels_out[0].transform.parent.gameObject.SetActive(true);
		labels_in[0].transform.parent.gameObject.SetActive(true);

		// labels_in, in_val and out_val are indexed with the same i as labels_out, so all must be
		// at least as long. Shown in-labels are reset to label_normal_in, while out-labels keep
		// the colour from the last scoring.
		for (int i = 0; i < labels_out.Length; i++) {
			if (out_val [i] == '1') {
				labels_out[i].gameObject.SetActive(true);
			} else {
				labels_out[i].gameObject.SetActive(false);
			}


			if (in_val [i] == '1') {
				labels_in[i].gameObject.SetActive(true);
				labels_in[i].color = label_normal_in;
			} else {
				labels_in[i].gameObject.SetActive(false);
			}
		}
	}


	public void ChangeToBinCursor()
	{
		GameCursor.instance.SetCursor(GameCursor.CursorType.BIN);
	}

	public void ChangeToNormalCursor()
	{
		GameCursor.instance.SetCursor(GameCursor.CursorType.GRAB);
	}

	void Update()
	{
		// Returns the cursor to GRAB once when the pointer comes back over the card, and to NORMAL
		// once when it leaves.
		if (RectTransformUtility.RectangleContainsScreenPoint(backgroundTransform, Input.mousePosition, cameraUI) && hasChanged)
		{
			GameCursor.instance.SetCursor(GameCursor.CursorType.GRAB);
			hasChanged = false;
		}
		else if (!RectTransformUtility.RectangleContainsScreenPoint(backgroundTransform, Input.mousePosition, cameraUI) && !hasChanged)
		{
			GameCursor.instance.SetCursor(GameCursor.CursorType.NORMAL);
			hasChanged = true;
		}
	}




	/*******************************************************/
	// Video data calulation
	/*******************************************************/

	public int getCombinationPoints (ClipMaker next_clip)
	{
		int points = 0;

		// With three labels, out_val "110" and a next in_val "100" score 3 − 1 + 1 = 3. Characters
		// other than '0' or '1' add nothing.
		for (int i = 0; i < labels_out.Length; i++) {
			// ok ok : green +
			if (out_val[i] == '1' && next_clip.in_val[i] == '1') {
				points += points_verde_11; // green mask

				// if with correction
				if (out_val_original[i] != '1' || next_clip.in_val_original[i] != '1') { 
					labels_out [i].color = label_transition; 
					next_clip.labels_in [i].color = label_transition; 
				} else {
					labels_out [i].color = label_normal_out; 
					next_clip.labels_in [i].color = label_ok;
				}
			} 

			// ko 10 : red -
			else if (out_val[i] == '1' && next_clip.in_val[i] == '0') {
				points += points_rojo_10; // red mask			
				labels_out [i].color = label_ko;
			} 

			// plano 00 : white
			else if (out_val[i] == '0' && next_clip.in_val[i] == '0') {
				points += points_plano_00; // white mask

			} 

			// plano 01 : blue
			else if (out_val[i] == '0' && next_clip.in_val[i] == '1') {
				points = points + 0; //blue mask
				next_clip.labels_in [i].color = label_normal_in;
			}
		}
		
		return points;
	}


	public int getStartingClipPoints ()
	{
		int points = 0;

		// Each '1' in in_val scores 0 and turns label_start_end, and any other character scores 1,
		// so "100" gives 2.
		for (int i = 0; i < labels_out.Length; i++) {
			// discard label left 1 with white
			if (in_val [i] == '1') { 
				points = points; // blue mask
				labels_in [i].color = label_start_end; 
			} else {
				points += 1;
				labels_in [i].color = label_normal_in;	
			}
		}
		
		return points;
	}

	public int getEndingClipPoints ()
	{
		int points = 0;

		// Each '1' in out_val costs one point and turns label_start_end, and any other character
		// scores 1, so "110" gives −1.
		for (int i = 0; i < labels_out.Length; i++) {
			// discard label right 1 with red (does not exist as is not possible)
			if (out_val [i] == '1') { 
				points += -1; // red mask
				labels_out [i].color = label_start_end;
			} else {
				points += 1;
				labels_out [i].color = label_normal_out;	
			}
		}
		
		return points;
	}


	/*******************************************************/
	// Revert transitions
	/*******************************************************/
	public void resetLeftTransitions()
	{
		// Restores only the left rule; label colours stay as they are until the next scoring or
		// resetColors.
		in_val = in_val_original;
		ShowLabels ();
	}
	public void resetRightTransitions()
	{
		out_val = out_val_original;
		ShowLabels ();
	}

	public void resetColors()
	{
		in_val = in_val_original;
		out_val = out_val_original;
		for (int i = 0; i < labels_out.Length; i++) {
			this.labels_out[i].color = label_normal_out;
			this.labels_in[i].color =label_normal_in;
		}
		ShowLabels ();
		// After restoring both rules and base colours, the editor's publish button is refreshed.
		videoManager.ui_video_editor.UpdatePublishButton();
	}

	/*******************************************************/
	// Fix transitions
	/*******************************************************/
	public void FixTransition(ClipMaker nextclip,int pos, long bulb_price){
		// Turns a mismatched position into a "11" pair by setting the '0' side to '1': this clip's
		// out_val for "01", the next clip's in_val for "10". Other pairs are left alone, and a pos
		// beyond either string throws. The rebuilt string keeps only labels_out.Length characters.
		if(out_val[pos] == '0' && nextclip.in_val[pos] == '1' ){
			string new_out_val = "";
			for (int i = 0; i < labels_out.Length; i++) {
				if ( i == pos) {
					new_out_val += "" + '1';
				} else {
					new_out_val += this.out_val.Substring(i, 1);
				}
			}

			out_val = new_out_val;
			ShowLabels ();
		}else if(out_val[pos] == '1' && nextclip.in_val[pos] == '0' ){
			string new_in_val = "";
			for (int i = 0; i < labels_out.Length; i++) {
				if ( i == pos) {
					new_in_val += "" + '1';
				} else {
					new_in_val += nextclip.in_val.Substring(i, 1);
				}
			}
			nextclip.in_val = new_in_val;
			nextclip.ShowLabels();
		}
	}




	
}
