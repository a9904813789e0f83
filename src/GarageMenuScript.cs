/*
 * Builds and tears down the row of garage menu buttons by cloning a template point under an NGUI
 * grid. Build sets each clone's icon, caption, size and collider, centres the grid, and optionally
 * plays an entry animation. Destroy plays the exit animation and removes the clones. ShowHint
 * switches between the menu title and the caption of the pressed button, and ControledHandlers
 * turns input on the whole menu on or off. Start must run before Build, because it finds the
 * background and sets the animation names.
 */
using UnityEngine;

public class GarageMenuScript : MonoBehaviour {

	public GameObject ExamplePointGO;
	public UIGrid MenuGrid;
	private GameObject BackgroundMenuGO;
	public UILabel MenuNameLabel;
	public UISprite BackButtonSprite;
	
	/// <summary>
	/// Clones in button order; the name of clone i is i+1, which GarageMenuPointHandler parses back
	/// into an index.
	/// </summary>
	private GameObject[] Points;
	private int ButtonsCount;
	/// <summary>
	/// Index of the button whose caption is showing, or -1 when the menu title is shown instead.
	/// </summary>
	private int Pushed;
	
	private string[] AnimationNames;
	
	private bool BuildedMenu;
	
	//--------------------- Built Menu --------------------------------------
	public void Build(string _name, 
	                  string[] _butts_names, 
	                  string[] _butts_textures, 
	                  int[] _widths, 
	                  bool _back_button){
		gameObject.SetActiveRecursively(true);
		// Rebuilding clears the earlier buttons first, so two sets of clones never sit in the grid
		// together.
		if(BuildedMenu){this.Destroy();}
		BuildedMenu = true;
		BackgroundMenuGO.SetActive(true);
		ButtonsCount = _butts_names.Length;
		Points = new GameObject[ButtonsCount];
		MenuNameLabel.text = _name;
		
		// Only the first width is used, as one scale factor for every button.
		float widthCoef = _widths[0]; 
		for(int i = 0; i < ButtonsCount; i++){
			GameObject point = (GameObject)Object.Instantiate(ExamplePointGO);
			point.transform.parent = ExamplePointGO.transform.parent;
			point.transform.localScale = ExamplePointGO.transform.localScale;
			point.name = (i+1).ToString();
			Points[i] = point;
			
			if(CreateMenu.AnimationEnabled){GetPointSprite(i).gameObject.animation.Play(AnimationNames[0]);}
			
			UILabel label = this.GetPointLabel(i);
			UISprite sprite = this.GetPointSprite(i);
			Vector3 scale = sprite.transform.localScale;
			scale.x *= widthCoef; scale.y *= widthCoef;
			sprite.transform.localScale = scale;
			label.text = _butts_names[i];
			// Captions start hidden; ShowHint shows one while its button is held.
			label.gameObject.active = false;
			sprite.spriteName = _butts_textures[i];
			
			// The collider is what lets the sprite receive presses.
			sprite.gameObject.AddComponent<BoxCollider>();
		}
		// The template is switched off only after cloning, so the clones start active while the
		// template itself never shows as a button.
		ExamplePointGO.SetActiveRecursively(false);
		MenuGrid.cellWidth = 90 * widthCoef;
		Vector3 mGridPos = MenuGrid.transform.localPosition;
		// Shifts the grid left by half its span to centre the buttons; for example, five buttons
		// with a factor of 1 give a cell width of 90 and an x of -(4)*45 = -180.
		mGridPos.x = -(ButtonsCount-1) * (MenuGrid.cellWidth/2.0f);
		MenuGrid.transform.localPosition = mGridPos;
		MenuGrid.repositionNow = true;
		
		BackButtonSprite.gameObject.active = _back_button;
	}
	
	//--------------------- Destroy Menu --------------------------------------
	public void Destroy(){
		if(BuildedMenu == true){
			Debug.Log("destroy menu");
			for(int i = 0; i < ButtonsCount; i++){
				if(Points[i]==null){return;}
				// Each point is moved up out of the grid, so the grid no longer lays it out while
				// its exit animation plays.
				Points[i].transform.parent = Points[i].transform.parent.parent;
				Object.Destroy(GetPointLabel(i).gameObject);
				if(CreateMenu.AnimationEnabled){GetPointSprite(i).gameObject.animation.Play(AnimationNames[1]);}
				// With animation the object lives one more second so the exit animation can
				// finish; without it, the object is destroyed at once and the background is hidden
				// right away.
				Object.Destroy(Points[i],(CreateMenu.AnimationEnabled?1.0f:0.0f));
			}
			
			if(!CreateMenu.AnimationEnabled){BackgroundMenuGO.SetActive(false);}
			
			BuildedMenu = false;
		}
	}
	
	//--------------------------- Прячем элементы по отдельности  -----------------------
	
	// прячем именна меню и фон
	public void HideAll(){
		if(BackgroundMenuGO!=null){BackgroundMenuGO.SetActiveRecursively(false);}
		if(MenuNameLabel!=null){MenuNameLabel.active = false;}
	}
	
	public void ChangeButton(int _index, string _tex_name, string _name){
		UILabel pLabel = this.GetPointLabel(_index);
		UISprite pSpr = this.GetPointSprite(_index);
		pLabel.text = _name;
		pSpr.spriteName = _tex_name;
	}
	
	public UILabel GetPointLabel(int _num){
		return Points[_num].transform.FindChild("Label").GetComponent<UILabel>();
	}
	
	public UISprite GetPointSprite(int _num){
		return Points[_num].transform.FindChild("Sprite").GetComponent<UISprite>();
	}
	
	public void ShowAllHints(bool _visible){
		MenuNameLabel.active = _visible;
	}
	
	/// <summary>
	/// Each button sprite must carry a UIButtonColor, a UIButtonScale and at least two
	/// UIButtonMessage components; the first two messages are switched together.
	/// </summary>
	public void ControledHandlers(bool _enabled){
		for(int i = 0; i < Points.Length; i++){
			GameObject spriteGO = this.GetPointSprite(i).gameObject;
			UIButtonMessage[] messages = spriteGO.GetComponents<UIButtonMessage>();
			UIButtonColor color = spriteGO.GetComponent<UIButtonColor>();
			UIButtonScale scale = spriteGO.GetComponent<UIButtonScale>();
			
			color.enabled = _enabled;
			scale.enabled = _enabled;
			messages[0].enabled = _enabled;
			messages[1].enabled = _enabled;	
		}
		
		BackButtonSprite.gameObject.GetComponent<UIButtonColor>().enabled = _enabled;
		BackButtonSprite.gameObject.GetComponent<UIButtonMessage>().enabled = _enabled;
		
		MenuNameLabel.active = _enabled;
	}
	
	public void ShowHint(int _button_num){
		// -1 restores the title and hides the caption that was showing; any other index hides the
		// title and shows that button's caption.
		if(_button_num == -1){
			MenuNameLabel.active = true;
			if(Pushed != -1){this.GetPointLabel(Pushed).active = false;}
			Pushed = _button_num;
			return;	
		}
		
		MenuNameLabel.active = false;
		this.GetPointLabel(_button_num).active = true;
		Pushed = _button_num;
		return;
	}
	
	public void BackButtonHandler(){
		CreateMenu.BackButtonHandler();
	}
	
	private void Start(){
		// An empty array lets ControledHandlers run before the first Build without touching
		// anything.
		Points = new GameObject[0];
		Pushed = -1;
		BuildedMenu = false;
		AnimationNames = new string[]{"ngui_menu_from_left", "ngui_menu_to_right"};
		BackgroundMenuGO = this.transform.FindChild("Background").gameObject;
	}
	
	private void Update(){}
}
