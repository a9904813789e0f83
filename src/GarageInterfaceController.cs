/*
 * Drives the garage screen's NGUI widgets: the player info bar, the car's name, price and fill
 * bars, its stat and upgrade tables, the body-kit list, and a set of modal windows for social
 * links, rating, debt, protection and cheat codes. Other code pushes display strings in through
 * the Set and Visible methods, and this class keeps only the view state: the highlighted kit row,
 * the countdown for the music banner, and the callbacks of the rate and social windows. Each
 * window opens through OpenWindow, which hides the rest of the GUI and pauses the menu. Each one
 * closes through DestroyWindow, which turns the menu back on.
 */
using UnityEngine;
using System.Collections.Generic;

public class GarageInterfaceController : MonoBehaviour {

	public GameObject Root;
	public GameObject Tutorial;

	public GameObject UserInfoPanel;
	public GameObject SocialPanel;
	public GameObject MusicInfoPanel;

	public PaintInterfaceController PaintControl;
	public SpoilersInterfaceController SpoilersControl;
	public DiskInterfaceController DiskControl;
	public NeonInterfaceController NeonControl;
	public SuspensionInterface SuspensionControl;

	public GameObject SocialWindow;
	public GameObject RateWindow;
	public GameObject EndDebtWindow;

	//Car Info

	public GameObject CarInfoRectsParent;
	public UILabel CarNameLabel;
	public UILabel CarPriceLabel;
	public Transform[] CarInfoRectsFiled;

	public GameObject CarFeaturesParent;
	public UILabel[] CarFeaturesNames;
	public UILabel[] CarFeaturesValues;

	public GameObject CarUpgradesParent;
	public UILabel[] UpgradesLabels;
	public UILabel[] UpgradesFeatures;

	//Body Kits 
	public GameObject CarBodyKitsParent;
	public GameObject StalinLikeSprite;
	public GameObject StalinDislikeSprite;
	public UILabel[] KitsTopLabels;
	
	public UILabel[] KitsListLabels;
	public UISprite[] KitsListSprite;
	private int KitsCount;
	public UISprite UIPanelSprite;

	//Cheat Code Window

	public GameObject CheatCodeWindow;
	public UILabel CheatCodeInputLabel;
	public UILabel CheatCodeStatusLabel;
	public UILabel CheatCodesList;
	public UILabel CheatInfoUID;
	public UILabel CheatInfoIMEI;
	public UILabel CheatInfoAndroidID;
	public Color[] CheatStatusColors;

	//Stable Protection
	public GameObject StableProtectionWindow;
	public GameObject LaunchProtectionWindow;

	public UILabel CarName;
	public UILabel UserMoney;
	public UILabel UserDebt;

	public UILabel MusicTrackName;
	public UILabel MusicGroupName;

	private DelegateVoidOneBool RateWindowHandle;
	private DelegateVoidOneBool SocialWindowHandle;
	private float MusicPanelTime;
	private int ChangedKit;
	/// <summary>
	/// Index 0 is the normal colour of a kit row and index 1 is the highlight colour; both are set
	/// in Start.
	/// </summary>
	private Color[] KitPanelColors;
	private DelegateVoidOneInt KitsListHandler;

	private void Start(){
		VisibleUserInfoPanel(true);	
		MusicPanelTime = 0.0f;
		// -1 means no kit row is highlighted yet, so the first selection has nothing to reset.
		ChangedKit = -1;
	
		KitPanelColors = new Color[2]{new Color32(255,255,255,198),new Color32(6,182,0,198)};

		float WinW = Screen.width;
		float WinH = Screen.height;

		// Height over width; anything taller than 4:3 (0.75) narrows the panels. For example
		// 1280x1024 gives 0.8, so the panels are scaled to 0.9 width and the info bars to 0.8,
		// while 1024x768 gives exactly 0.75 and leaves them unchanged.
		float koef = WinH/WinW;
	
		if(koef > 0.75f){
			UserInfoPanel.transform.localScale = new Vector3(0.9f,1.0f,1.0f);
			CarFeaturesParent.transform.localScale = new Vector3(0.9f,1.0f,1.0f);
			CarUpgradesParent.transform.localScale = new Vector3(0.9f,1.0f,1.0f);
			CarBodyKitsParent.transform.localScale = new Vector3(0.9f,1.0f,1.0f);
			CarInfoRectsParent.transform.localScale = new Vector3(0.8f,0.8f,1.0f);
		}
	}

	private void Update(){
		// Counts down the seven seconds set by ShowMusicInfoPanel, and hides the banner once, on
		// the frame the timer crosses zero.
		if(MusicPanelTime > 0.0f){
			MusicPanelTime -= Time.deltaTime;
			if(MusicPanelTime <= 0.0f){
				HideMusicInfoPanel();
			}
		}
	}

	#region Controlling User Info Panel

	/// <summary>
	/// The compact height of 105 leaves room for the social panel and shows it; the tall height of
	/// 585 hides it.
	/// </summary>
	public void StretchUIPanel(bool _compact){
		Vector3 toScale = UIPanelSprite.transform.localScale;
		if(_compact){toScale.y = 105;}
		else {toScale.y = 585;}
		UIPanelSprite.transform.localScale = toScale;
			VisibleSocialPanel(_compact);
	}

	/// <summary>
	/// Expects text of the form "track-group": the part before the first dash becomes the track
	/// name and the part after it becomes the group.
	/// </summary>
	public void ShowMusicInfoPanel(string _music_string){
		string[] splited_str = _music_string.Split('-');
		MusicTrackName.text = splited_str[0];
		MusicGroupName.text = splited_str[1];
		MusicInfoPanel.SetActiveRecursively(true);
		MusicPanelTime = 7.0f;
	}
	
	public void HideMusicInfoPanel(){
		MusicInfoPanel.SetActiveRecursively(false);
	}

	public void VisibleUserInfoPanel(bool _visible){
		UserInfoPanel.SetActiveRecursively(_visible);
		VisibleSocialPanel(_visible);
	}

	public void VisibleSocialPanel(bool _visible){
		// Showing is allowed only while the user info panel is active, so the social panel never
		// appears on its own; hiding always goes through.
		if(UserInfoPanel.active || _visible==false){
			SocialPanel.SetActiveRecursively(_visible);
		}
	}

	/// <summary>
	/// The tutorial and the user info panel are never shown together.
	/// </summary>
	public void VisibleTutorial(bool _visible){
		Tutorial.SetActiveRecursively(_visible);
		VisibleUserInfoPanel(!_visible);
	}
	
	/// <summary>
	/// The order is fixed: car name, money, debt.
	/// </summary>
	public void UpdateUserInfoText(string[] _labels){
		CarName.text = _labels[0];
		UserMoney.text = _labels[1];
		UserDebt.text = _labels[2];
	}

#endregion

	//--------------------------- Кузовные обвесы ----------------------------

	public void BodyKitsListFirstHandler(){KitsListCommonHandler(0);}
	public void BodyKitsListSecondHandler(){KitsListCommonHandler(1);}
	public void BodyKitsListThirdHandler(){KitsListCommonHandler(2);}
	public void BodyKitsListFourthHandler(){KitsListCommonHandler(3);}

	/// <summary>
	/// Resets the previously highlighted row to the normal colour, highlights the new one, then
	/// reports the 0-based row to the callback stored by SetKitsList, if there is one.
	/// </summary>
	public void KitsListCommonHandler(int _number){
		if(ChangedKit != -1){
			KitsListSprite[ChangedKit].color = KitPanelColors[0];
		}
		
		ChangedKit = _number;
		KitsListSprite[_number].color = KitPanelColors[1];
		
		if(KitsListHandler!=null){KitsListHandler(_number);}
	}

	// установить видимость списка кузовных обвесов
	public void VisibleBodyKits(bool _visible){
		this.StretchUIPanel(!_visible);
		CarBodyKitsParent.SetActiveRecursively(_visible);
		for(int i = 0; i < KitsListLabels.Length;i++){
			KitsListLabels[i].transform.parent.gameObject.SetActiveRecursively((i<KitsCount));
		}
	}
	
	// убрать подсветку выбранного обвеса
	public void DisabledSelectedKits(){
		// Only the colour is reset; ChangedKit keeps its index, so the next selection resets that
		// row again, which changes nothing.
		if(ChangedKit != -1){
			KitsListSprite[ChangedKit].color = KitPanelColors[0];
		}
	}

	// выставить текст заголовков для визуальной и механической частей 
	public void SetBodyKitsInfoLabels(string[] _labels){
		// _labels needs at least as many entries as there are header labels.
		for(int i = 0; i < KitsTopLabels.Length; i++){
			KitsTopLabels[i].text = _labels[i];
		}
	}

	// заполнение списка наборов обвесов. делегат для отслеживания 
	public void SetKitsList(string[] kits_strings, DelegateVoidOneInt _handler){
		// Rows past the number of kits are hidden. A list longer than the number of row labels is
		// cut off.
		KitsListHandler = _handler;
		KitsCount = kits_strings.Length;
		for(int i = 0; i < KitsListLabels.Length; i++){
			if(i < KitsCount){
				KitsListLabels[i].text = kits_strings[i];
			}
			else {
				KitsListLabels[i].transform.parent.gameObject.SetActiveRecursively(false);
			}
		}
	}

	//--------------------------- Апгрейды ----------------------------

	// заполнить таблицу апгрейдов
	public void SetUpgradesFeatures(string[] _text, string[] _features){
		// _text must have an entry for every upgrade label, while _features may be shorter. With
		// exactly two features the third feature row is hidden, so a stale third value never
		// shows.
		for(int i = 0; i < UpgradesLabels.Length; i++){
			UpgradesLabels[i].text = _text[i];
			if(i<_features.Length){UpgradesFeatures[i].text = _features[i];}
		}
		
		UpgradesFeatures[2].transform.parent.gameObject.SetActiveRecursively(!(_features.Length==2));
	}

	// установить видимость элементов апгрейдов
	public void VisibleCarUpgrades(bool _visible){
		CarUpgradesParent.SetActiveRecursively(_visible);
	}

	//--------------------------- Показатели ----------------------------

	// выставить начальные названия показателей
	public void InitializeCarFeatures()	{
		// A value label still reading "0" is taken to mean the table has not been filled yet, and
		// only then are the five names loaded from the language table.
		if(CarFeaturesValues[1].text == "0"){
			for(int i = 0; i < 5; i++){
				CarFeaturesNames[i].text = Configuration.LangStruct.CarFeatures[i];
			}
		}
	}

	// установить значения показателей
	public void SetCarFeatures(string[] _values){
		// Runs before the values are written, because once value 1 holds real text the names are
		// never loaded again.
		this.InitializeCarFeatures();
		for(int i = 0; i < _values.Length; i++){
			CarFeaturesValues[i].text = _values[i];
		}
	}

	// установить видимость списка значений характеристик
	public void VisibleCarFeatures(bool _visible){
		CarFeaturesParent.SetActiveRecursively(_visible);
	}
	
	//--------------------------- Инфо и цена ----------------------------

	// убрать цену 
	public void ClearPrice(){
		CarPriceLabel.text = string.Empty;
	}

	// выставить значения прямоугольников информации о машине
	public void SetCarInfoRects(string _car_name, string _car_price, float[] _rects_fil){
		CarNameLabel.text = _car_name;
		CarPriceLabel.text = _car_price;
		
		// Each of the three bars is stretched in x to 1.5 times its fill value at a fixed height
		// of 20; for example, a fill of 100 gives a width of 150.
		for(int i = 0; i < 3; i++){
			CarInfoRectsFiled[i].localScale = new Vector3(_rects_fil[i]*1.5f,20,1);
		}
	}
	
	// установить видимость прямоугольников характеристик машины
	public void VisibleCarInfoRects(bool _visible){
		Debug.Log("visibleInfoRects " + _visible);
		CarInfoRectsParent.SetActiveRecursively(_visible);
	}

	//--------------------------- Prefab Windows ----------------------------

	public void OpenWindow(){
		// Closes any window held by StaticWindowController first, so only one modal is up at a
		// time. Hints and menu updates stay off until DestroyWindow.
		StaticWindowController.DestroyWindow();
		StaticWindowController.HideAllGUIElements(false);
		CreateMenu.VisibleHints(false);
		CreateMenu.UpdateEnabled(false);
		VisibleUserInfoPanel(false);
	}

	public void DestroyWindow(){
		CreateMenu.VisibleHints(true);
		CreateMenu.UpdateEnabled(true);
	}

	public void OpenAfterTutorialWindow(){Tutorial.SetActiveRecursively(true);}
	public void OpenSocialWindow(DelegateVoidOneBool _handler){
		this.OpenWindow();
		this.SocialWindowHandle = _handler;
		SocialWindow.SetActiveRecursively(true);
		}

	public void OpenRateWindow(DelegateVoidOneBool _handler){
		this.OpenWindow();
		this.RateWindowHandle = _handler;
		RateWindow.SetActiveRecursively(true);
		}
	
	public void OpenEndDebtWindow(){
		this.OpenWindow();
		EndDebtWindow.SetActiveRecursively(true);
		}

	public void OpenStableProtectWindow(){
		this.OpenWindow();
		StableProtectionWindow.SetActiveRecursively(true);
		}

	public void OpenLaunchProtectWindow(){
		this.OpenWindow();
		LaunchProtectionWindow.SetActiveRecursively(true);
		}

	public void CloseAfterTutorialWindow(){Tutorial.SetActiveRecursively(false);}
	public void CloseSocialWindow(){this.CloseSocialWindow(true);}
	/// <summary>
	/// _forced is true when the window is dismissed without following a link, and then the caller's
	/// callback receives false. The link handlers pass false here after reporting true themselves,
	/// so the callback runs once per close.
	/// </summary>
	public void CloseSocialWindow(bool _forced){
		SocialWindow.SetActiveRecursively(false);
		StaticWindowController.HideAllGUIElements(true);
		VisibleUserInfoPanel(true);
		if(_forced){this.SocialWindowHandle(false);}
		this.DestroyWindow();
		}
	
	public void CloseRateWindow(){this.CloseRateWindow(true);}
	/// <summary>
	/// Same contract as CloseSocialWindow: a plain close reports false, while GoRateWindow closes
	/// unforced and then reports true.
	/// </summary>
	public void CloseRateWindow(bool _forced){
		RateWindow.SetActiveRecursively(false);
		StaticWindowController.HideAllGUIElements(true);
		VisibleUserInfoPanel(true);
		if(_forced){this.RateWindowHandle(false);}
		this.DestroyWindow();
		}

	public void CloseEndDebtWindow(){
		EndDebtWindow.SetActiveRecursively(false);
		VisibleUserInfoPanel(true);
		this.DestroyWindow();
		}

	public void CloseStableProtectWindow(){
		StableProtectionWindow.SetActiveRecursively(false);
		VisibleUserInfoPanel(true);
		this.DestroyWindow();
		}

	public void CloseLaunchProtectWindow(){
		LaunchProtectionWindow.SetActiveRecursively(false);
		this.DestroyWindow();
		}
	
	/// <summary>
	/// Differs from OpenWindow in that menu updates are not switched off. It fills in the device
	/// labels and the list of active cheats before the window becomes visible.
	/// </summary>
	public void OpenCheatCodeWindow(){
		StaticWindowController.DestroyWindow();
	    StaticWindowController.HideAllGUIElements(false);
		CreateMenu.VisibleHints(false);
		VisibleUserInfoPanel(false);
        CheatWidnowSetDeviceInfo();
        CheatCodeWindow.SetActiveRecursively(true);
    }
	
	public void VisibleStalinLike(bool _vis){StalinLikeSprite.SetActiveRecursively(_vis);}
	public void VisibleStalinDisLike(bool _vis){StalinDislikeSprite.SetActiveRecursively(_vis);}

	public void CloseCheatCodeWindow(){this.CheatCodeWindow.SetActiveRecursively(false);}

	public void CheatWidnowSetDeviceInfo(){				
        string uid_s = string.Empty;
        string android_id_s = string.Empty;
        string imei_s = string.Empty;
		
        // The three values come from Configuration and are only shown with a prefix; nothing else
        // reads them here.
        uid_s = Configuration.mh();
        imei_s = Configuration.ai();
        android_id_s = Configuration.im();
        
        CheatInfoUID.text = "UID: " + uid_s;
        CheatInfoIMEI.text = "IMEI: " + imei_s;
        CheatInfoAndroidID.text = "AndroidID: " + android_id_s;
        
        this.RefreshCheatsLists();
    }
	
    public void CheatWindowCheckCode(){
        string code = CheatCodeInputLabel.text;
        // TC_CCC returns -1 for an unknown code. Colour index 0 marks an accepted code and index 1
        // a rejected one.
        int id = Configuration.TC_CCC(code);
        CheatCodeStatusLabel.enabled = true;
        CheatCodeStatusLabel.text = Configuration.TC_CCTYPE(id);
        CheatCodeStatusLabel.color = CheatStatusColors[(id == -1 ? 1 : 0)];
        
        if(id != -1){
			Dictionary<string, string> active_cheats = Configuration.ke();
			// Active cheats are matched on the dictionary's values, so entering a code that is
			// already active neither stores it twice nor raises CheatsCount.
			if(!active_cheats.ContainsValue(code)){
				this.SaveCheat(code);
				this.RefreshCheatsLists();
			}
			else {
				CheatCodeStatusLabel.text = "this cheat already active";
				CheatCodeStatusLabel.color = CheatStatusColors[1];
			}
		}
    }

    public void RefreshCheatsLists(){
        Dictionary<string, string> actived_cs = Configuration.ke();
        int cs_count = actived_cs.Count;
        string str = string.Empty;
        
        // Each active cheat becomes a line "value - key"; with none active the list label is
        // emptied.
        if(cs_count != 0){
            foreach(KeyValuePair<string, string> i in actived_cs){
                str += (i.Value + " - " + i.Key + "\n");
            }
        }
		
        CheatCodesList.text = str;
    }

    public void CheatWindowDeleteAll(){
        // Wipes the stored codes and saves them, then switches to car 1 and hides it.
        Configuration.Data.CheatsCount = 0;
        Configuration.Data.CheatCodes = new string[]{};
        Configuration.SaveData();
        this.RefreshCheatsLists();
		StaticCarsController.ChangeCar(1);
		StaticCarsController.VisibleCar(false);
    }

    public void SaveCheat(string _cheat){
        // The array is rebuilt through a List because arrays cannot grow; the count and the array
        // change together and are saved at once.
        Configuration.Data.CheatsCount++;
        List<string> list_t = new List<string>(Configuration.Data.CheatCodes);
        list_t.Add(_cheat);
        Configuration.Data.CheatCodes = list_t.ToArray();
        Configuration.SaveData();
    }
	
	public void LaunchProtectionWindowReset(){
		Configuration.ResetGameProgress();
	}

	public void GoRateWindow(){
		this.CloseRateWindow(false);
		this.RateWindowHandle(true);
		}

	// Переключение на окно социальных ссылок при нажатии на соотвестствующую кнопку
	public void SocialPanelClick(){
		Configuration.ShowSocialWindow();
		}

	public void SocialFacebookClick(){
		// Every link button follows the same order: open the page, report true to the caller, then
		// close without reporting again.
		Application.OpenURL("https://www.facebook.com/examplegame");
		this.SocialWindowHandle(true);
		this.CloseSocialWindow(false);
	}

	public void SocialYoutubeClick(){
		Application.OpenURL("http://www.youtube.com/user/examplegame/videos?view_as=public");
		this.SocialWindowHandle(true);
		this.CloseSocialWindow(false);
	}
	
	public void SocialGoogleClick(){
		Application.OpenURL("https://plus.google.com/communities/000000000000000000000");
		this.SocialWindowHandle(true);
		this.CloseSocialWindow(false);
	}

	public void SocialVKClick(){
		Application.OpenURL("http://vk.com/examplegame");
		this.SocialWindowHandle(true);
		this.CloseSocialWindow(false);
	}

	public void SocialTwitterClick(){
		Application.OpenURL("https://twitter.com/examplegame");
		this.SocialWindowHandle(true);
		this.CloseSocialWindow(false);
	}

}
