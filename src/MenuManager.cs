/*
 * Runs the main menu scene: it switches between the menu, settings, store, theme, shark selection
 * and underwater display screens by calling MoveInGUI/MoveOutGUI on UIparent objects and animating
 * GUI objects with iTween, and it keeps cash, shark purchases, open count, rating flag and
 * remaining reward videos in PlayerPrefs. Start picks the first screen from
 * StaticVariables._goToMenu, and button handlers then move between screens. The static
 * _sharkNumber (1 to 5) is the shared state of the selection screen: NextButton/PrevButton change
 * it, ChangeShark slides _skarkPlayer[_sharkNumber - 1] in and its replaced neighbour out, and
 * CheckLockUI shows the lock or the select button from the purchase flags. iTween completion
 * callbacks (TitlePosiReset, SetSharkPosi, PopUpClose) finish each animation by snapping objects
 * to fixed positions or fading pop-ups out, and shark 2 can be bought either with cash in BuyShark
 * or by reaching zero remaining videos in watchSuccess.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{	//Menu Script Main Manager
	/// <summary>
	/// Static handle to the live instance; OnEnable sets it only when it is empty and OnDisable
	/// clears it, so it is null while no manager is enabled.
	/// </summary>
	public static MenuManager _menuMgr;
	/// <summary>
	/// Shown shark, 1 to 5; _skarkPlayer is indexed with _sharkNumber - 1 and _sharkBought with
	/// _sharkNumber - 2, because shark 1 needs no purchase.
	/// </summary>
	public static int _sharkNumber;//Your shark number
	public GameObject _bubblePanel;//Bubble clouds under the sea
	public GameObject _underWaterShark;//Shark display player under the sea
	public GameObject _prevBtn;
	public GameObject _nextBtn;
	public GameObject _mainCamera;
	public GameObject[] _skarkPlayer;//Array of sharks
	public GameObject[] _sharkVisible;
	public GameObject[] _sharkTeeth;
	public UIparent _settingsPage;
	public UIparent _playGame;
	public UIparent _storePage;
	public UIparent _menuPage;
	public UIparent _sharkDisplay;
	public UIparent _sharkSelection;
	public UIparent _shark1;
	public UIparent _shark2;
	public UIparent _shark3;
	public UIparent _shark4;
	public UIparent _shark5;
	/// <summary>
	/// Set by NextButton/PrevButton and reset in Start; only ChangeShark's shark-1 branch reads it.
	/// </summary>
	public bool _buttonPressed = false;
	/// <summary>
	/// True while the selection screen is shown; BackToTheme reads and clears it to decide whether
	/// to slide the current shark away.
	/// </summary>
	public static bool _surface = false;
	public static bool _underSea = false;
	public GUIText _cashText;
	public GUIText _shark2Price;
	public GUIText _shark3Price;
	public GUIText _shark4Price;
	public GUIText _shark5Price;
	/// <summary>
	/// PlayerPrefs key for the number of reward videos still needed to unlock shark 2;
	/// CheckForVideoAvailablity seeds it with 5.
	/// </summary>
	public static string videosKey = "videosWatched";
	/// <summary>
	/// Type argument last passed to WatchVideo.
	/// </summary>
	public static int selectedVideoType;
	public GUITexture _sharkBougt;
	public GUITexture _notEnoughMoney;
	public GUITexture buy1;
	public GUITexture buy2;
	public GUITexture buy3;
	public GUITexture buy4;
	public GUITexture _shark2Bubble;
	public GUITexture _shark3Bubble;
	public GUITexture _shark4Bubble;
	public GUITexture _shark5Bubble;
	public GUITexture _lock;
	public GUITexture _menuTitle;
	public GUITexture _menuBubble;
	public GameObject StorePanel;
	public GameObject MenuPanel;
	public GameObject ThemePanel;
	public GameObject SharkSelectionPanel;
	public GameObject MenuTitle;
	public GameObject mg_showSharkBuy;
	public GameObject mg_showRateMe;
	public GameObject Panel_BuyShark2;
	public HideWhenUnlocked mscript_checkSharks;
	/// <summary>
	/// Set to 1 when XmlLoad starts; nothing in this class sets it back.
	/// </summary>
	public int _xmlLoadState;
	public GameObject CanvasSelectBtn;
	public GameObject Btn_VideoInStore;
	public GameObject Btn_Video;
	public UnityEngine.UI.Text Text_5Video;

	/// <summary>
	/// Counts app opens in PlayerPrefs, but only while StaticVariables.sv_gameStarted is still
	/// false, so re-entering the menu scene after it is set does not count again. A missing key
	/// starts the count at 1; Start uses its parity for the rate prompt.
	/// </summary>
	void OnEnable(){
		if(_menuMgr == null)
		{
			_menuMgr = this;
		}
		if (!StaticVariables.sv_gameStarted) {
			StaticVariables.sv_gameStarted=true;
			if(! PlayerPrefs.HasKey(SharkGameEnum._noOfOpen)){
				PlayerPrefs.SetInt(SharkGameEnum._noOfOpen,1);
			}else
			{
				PlayerPrefs.SetInt(SharkGameEnum._noOfOpen,PlayerPrefs.GetInt(SharkGameEnum._noOfOpen)+1); 
			}
		}
	}

	void OnDisable(){
		if(_menuMgr != null)
		{
			_menuMgr = null;
		}
	}

	/// <summary>
	/// Zero-time tweens make both pop-ups and the menu bubble fully transparent and shrink the
	/// bubble panel to zero scale before the first frame, so later screens can fade or scale them
	/// in from nothing.
	/// </summary>
	void Awake()
	{
		// The fade carries PopUpClose as its completion callback, which fades the already
		// transparent pop-ups to 0 again.
		iTween.FadeTo(_notEnoughMoney.gameObject,iTween.Hash("alpha",0f,"time",0f,"delay",0f,"easetype",iTween.EaseType.easeInOutQuad,"Oncomplete","PopUpClose","OnCompleteTarget",this.gameObject)); 
		iTween.FadeTo(_sharkBougt.gameObject,iTween.Hash("alpha",0f,"time",0f,"delay",0f,"easetype",iTween.EaseType.easeInOutQuad,"Oncomplete","PopUpClose","OnCompleteTarget",this.gameObject)); 
		iTween.FadeTo(_menuBubble.gameObject,iTween.Hash("alpha",0f,"time",0f,"delay",0f,"easetype",iTween.EaseType.easeInOutQuad));  
		iTween.ScaleTo(_bubblePanel.gameObject,iTween.Hash("x",0f,"y",0f,"time",0f,"delay",0f,"easetype",iTween.EaseType.easeInOutQuad)); 
	}

	void Start()
	{
		// All three canvas panels start hidden; the screen chosen below turns on the one it needs.
		StorePanel.SetActive (false);
		ThemePanel.gameObject.SetActive (false);
		SharkSelectionPanel.gameObject.SetActive (false);
		StaticVariables._presentKillTask = 1;
		Input.multiTouchEnabled = false;
		// _sharkTeeth is indexed with the same i, so it must be at least as long as _sharkVisible.
		for(int i =0;i< _sharkVisible.Length;i++)
		{
			_sharkVisible[i].GetComponent<Renderer>().enabled = false;
			_sharkTeeth[i].gameObject.SetActive(false);
		}
		_cashText.text = PlayerPrefs.GetInt(SharkGameEnum._inGameCash).ToString();
		// A scene that set _goToMenu to "SharkSelection" returns straight to shark selection
		// instead of the main menu; the flag is then rewritten so the next entry takes the other
		// path unless set again.
		if(StaticVariables._goToMenu =="SharkSelection"){
			iTween.ScaleTo(_bubblePanel.gameObject,iTween.Hash("x",0.000f,"y",0f,"time",0.0f,"delay",0.0f,"easetype",iTween.EaseType.easeInOutQuad));
			SharkSelection();
			StaticVariables._goToMenu ="LevelSelection";		
		}
		else{
			MenuUI();
		}
		_buttonPressed = false;
		_underSea = false;
		// Forces shark 1 after either screen has been set up, so the shared static index never
		// carries over from an earlier visit.
		_sharkNumber = 1;
		// Invoke delays and iTween tweens run on scaled time, so a scene that left timeScale at 0
		// would otherwise freeze the menu animations.
		Time.timeScale = 1;

		// The rate pop-up appears 2 s after start on even open counts until RateYes stores "true";
		// for example count 4 gives 4 % 2 = 0 and shows it, count 5 does not.
		if(PlayerPrefs.GetInt(SharkGameEnum._noOfOpen)%2 == 0)
		{
			if(PlayerPrefs.GetString(SharkGameEnum._ratedGame) != "true")
			{
				Invoke("RateGameNow",2f);
			}
		}
		CheckForVideoAvailablity();

		// The menu ad call is skipped when AdsManager has no instance.
		if (AdsManager.myScript != null) {
			AdsManager.myScript.MenuAd(PlayerPrefs.GetInt (MyGamePrefs.SelectedLevel));
		}
	}

	void FirstTimeAuthentication(){
		AdsManager.myScript.GP_Authentication ();	
	}

	void CheckSignInDelay(){
	}

	public void CheckSignInText(){
	}

	void Update()
	{
		// Cash is re-read every frame, so BuyShark deductions and rewards from other code show up
		// without an explicit refresh.
		_cashText.text = PlayerPrefs.GetInt(SharkGameEnum._inGameCash).ToString();
	}

	public void PlayButton()
	{ 
		// The bubble panel shrinks over 1 s; SettingsButton is the only handler here that grows it
		// back.
		iTween.ScaleTo(_bubblePanel.gameObject,iTween.Hash("x",0.000f,"y",0f,"time",1f,"delay",0.0f,"easetype",iTween.EaseType.easeInOutQuad));
		iTween.FadeTo(_menuBubble.gameObject,iTween.Hash("alpha",0f,"time",0.5f,"delay",0.0f,"easetype",iTween.EaseType.easeInOutQuad));
		// The title slides out over 2 s and its completion runs TitlePosiReset, which snaps the
		// title back and repositions sharks next to the current _sharkNumber.
		iTween.MoveTo(_menuTitle.gameObject,iTween.Hash("x",-20.648106f,"time",2,"delay",0,"easetype",iTween.EaseType.easeInOutQuad,"OnComplete","TitlePosiReset","OnCompleteTarget",this.gameObject)); 
		ThemePanel.SetActive(true);
		_sharkSelection.MoveOutGUI();
		_menuPage.MoveOutGUI();
		_settingsPage.MoveOutGUI();
		_playGame.MoveInGUI();
		_storePage.MoveOutGUI();
		if (AdsManager.myScript != null) {
			AdsManager.HideGPlusBtn ();
		}
		// The config download starts only while gameConfigs load state is 0; XmlLoad sets it to 1
		// before yielding, so repeated presses do not start another request.
		if (gameConfigs.instance._loadState == 0) {
			StartCoroutine (XmlLoad ());
		}
	}

	public void SettingsButton()
	{
		iTween.FadeTo(_menuBubble.gameObject,iTween.Hash("alpha",0f,"time",0.5f,"delay",0.0f,"easetype",iTween.EaseType.easeInOutQuad));
		iTween.MoveTo(_menuTitle.gameObject,iTween.Hash("x",-20.648106f,"time",2,"delay",0,"easetype",iTween.EaseType.easeInOutQuad,"OnComplete","TitlePosiReset","OnCompleteTarget",this.gameObject)); 
		_menuPage.MoveOutGUI();
		_settingsPage.MoveInGUI();
		_playGame.MoveOutGUI();
		_storePage.MoveOutGUI();
		// Grows the bubble panel to full scale after a 0.2 s delay, the reverse of the zero scale
		// set in Awake and MenuUI.
		iTween.ScaleTo(_bubblePanel.gameObject,iTween.Hash("x",1f,"y",1f,"time",1f,"delay",0.2f,"easetype",iTween.EaseType.easeInOutQuad));
		if (AdsManager.myScript != null) {
			AdsManager.HideGPlusBtn ();
		}
	}

	public void StoreButton()
	{
		// Scales the in-store video button up; MenuUI shrinks it back to zero when returning.
		iTween.ScaleTo(Btn_VideoInStore.gameObject,iTween.Hash("x",1f,"y",1f,"time",1f,"delay",0.2f,"easetype",iTween.EaseType.easeInOutQuad));
		iTween.MoveTo(_menuTitle.gameObject,iTween.Hash("x",-20.648106f,"time",2,"delay",0,"easetype",iTween.EaseType.easeInOutQuad,"OnComplete","TitlePosiReset","OnCompleteTarget",this.gameObject)); 
		iTween.FadeTo(_menuBubble.gameObject,iTween.Hash("alpha",0f,"time",0.5f,"delay",0.0f,"easetype",iTween.EaseType.easeInOutQuad));  
		StorePanel.SetActive(true);
		MenuPanel.SetActive(false);
		MenuTitle.SetActive(false);
		_menuPage.MoveOutGUI();
		_settingsPage.MoveOutGUI();
		_playGame.MoveOutGUI();
		_storePage.MoveInGUI();
		if (AdsManager.myScript != null) {
			AdsManager.HideGPlusBtn ();
		}
	}

	public void MenuUI()
	{
		StorePanel.SetActive (false);
		MenuPanel.SetActive (true);
		MenuTitle.SetActive (true);
		// SharkOff runs 1 s later and turns off every shark renderer and teeth object.
		Invoke("SharkOff",1f);
		// These only re-enable drawing; each texture keeps the alpha it was last tweened to, so
		// the pop-ups stay invisible until a fade raises them.
		_notEnoughMoney.GetComponent<GUITexture>().enabled = true;
		_sharkBougt.GetComponent<GUITexture>().enabled = true;
		_menuBubble.GetComponent<GUITexture>().enabled = true;
		_bubblePanel.gameObject.GetComponent<Renderer>().enabled = true;
		Time.timeScale = 1;
		// The bubble panel snaps to zero scale with no animation, then the menu bubble fades to
		// half alpha after 0.8 s.
		iTween.ScaleTo(_bubblePanel.gameObject,iTween.Hash("x",0.000f,"y",0f,"time",0.0f,"delay",0.0f,"easetype",iTween.EaseType.easeInOutQuad));
		iTween.FadeTo(_menuBubble.gameObject,iTween.Hash("alpha",0.5f,"time",1f,"delay",0.8f,"easetype",iTween.EaseType.easeInOutQuad));
		iTween.MoveTo(_menuTitle.gameObject,iTween.Hash("x",0.04f,"time",1,"delay",0,"easetype",iTween.EaseType.easeInOutQuad)); 
		_menuPage.MoveInGUI();
		_settingsPage.MoveOutGUI();
		_playGame.MoveOutGUI();
		_storePage.MoveOutGUI();
		iTween.ScaleTo(Btn_VideoInStore.gameObject,iTween.Hash("x",0f,"y",0f,"time",0.2f,"delay",0f,"easetype",iTween.EaseType.easeInOutQuad));
		if (AdsManager.myScript != null) {
			AdsManager.ShowGPlusBtn ();
		}
	}

	/// <summary>
	/// Completion callback of the title and shark slide-out tweens. It snaps the title to a fixed
	/// x, then moves the neighbours of the current shark, _skarkPlayer[_sharkNumber - 2] and
	/// _skarkPlayer[_sharkNumber] where they exist, to a fixed x using _underWaterShark's y and z;
	/// for example _sharkNumber 3 moves indices 1 and 3, _sharkNumber 5 only index 3.
	/// </summary>
	public void TitlePosiReset ()
	{
		_menuTitle.gameObject.transform.position = new Vector3 (3.710352f, _menuTitle.gameObject.transform.position.y, _menuTitle.gameObject.transform.position.z);
		if (_sharkNumber==1) {
			_skarkPlayer [1].gameObject.transform.position = new Vector3 (-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
		} else if (_sharkNumber==2) {
			_skarkPlayer [0].gameObject.transform.position = new Vector3 (-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
			_skarkPlayer [2].gameObject.transform.position = new Vector3 (-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
		} else if (_sharkNumber==3) {
			_skarkPlayer [1].gameObject.transform.position = new Vector3 (-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
			_skarkPlayer [3].gameObject.transform.position = new Vector3 (-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
		} else if (_sharkNumber==4) {
			_skarkPlayer [4].gameObject.transform.position = new Vector3 (-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
			_skarkPlayer [2].gameObject.transform.position = new Vector3 (-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
		} else if (_sharkNumber==5) {
			_skarkPlayer [3].gameObject.transform.position = new Vector3 (-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
		}
	}


	/// <summary>
	/// Opens shark selection on shark 1. Unlock state and price labels are refreshed before
	/// anything is shown, and ChangeShark(2) is passed a value matching neither the Next (1) nor
	/// the Prev (0) case, so no neighbouring shark is slid out.
	/// </summary>
	public void SharkSelection()
	{
		SharkSelectionPanel.gameObject.SetActive (true);
		MenuTitle.SetActive (false);
		CheckShark ();
		SharkCheck ();
		_sharkNumber=1;
		_prevBtn.gameObject.SetActive (false);
		_surface = true;
		StaticVariables._goToMenu = "LevelSelection";
		_sharkSelection.MoveInGUI();
		_playGame.MoveOutGUI();
		ChangeShark (2);
		// Shark models become visible 0.2 s later, after ChangeShark has started the slide-in.
		Invoke ("SharkOn", 0.2f);
		StaticVariables.sv_showShark += 1;
		// All four purchase flags must be 1 for sv_allSharksUnlocked; this method only ever sets
		// it true.
		if (PlayerPrefs.GetInt (SharkGameEnum._sharkBought [0]) == 1 && PlayerPrefs.GetInt (SharkGameEnum._sharkBought [1])==1 && PlayerPrefs.GetInt (SharkGameEnum._sharkBought [2])==1 && PlayerPrefs.GetInt (SharkGameEnum._sharkBought [3])==1) {
			StaticVariables.sv_allSharksUnlocked = true;
		}

		Btn_Video.gameObject.SetActive (true);
	}
	/// <summary>
	/// Opens the underwater display: the shark snaps to a start x, keeping y and z, then slides
	/// over 1 s to the same x ChangeShark uses for the current shark.
	/// </summary>
	public void SharkDisplay()
	{
		_underSea = true;
		StaticVariables._goToMenu = "UnderWaterScene";
		_underWaterShark.gameObject.transform.position = new Vector3 (-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
		_playGame.MoveOutGUI();
		_sharkDisplay.MoveInGUI();
		iTween.MoveTo(_underWaterShark.gameObject,iTween.Hash("x",-4.425316	,"time",1,"delay",0,"easetype",iTween.EaseType.easeInOutQuad)); 
	}

	public void BackToTheme()
	{
		// Returns to the theme screen from either selection or display, hiding the select button
		// and lock and moving every per-shark UI out.
		ThemePanel.SetActive (true);
		Invoke("SharkOff",1f);
		CanvasSelectBtn.SetActive (false);
		_lock.GetComponent<GUITexture>().enabled = false;
		print ("back surface: " + _surface);
		_sharkSelection.MoveOutGUI();
		_sharkDisplay.MoveOutGUI();
		_playGame.MoveInGUI();
		_shark1.MoveOutGUI();
		_shark2.MoveOutGUI();
		_shark3.MoveOutGUI();
		_shark4.MoveOutGUI();
		_shark5.MoveOutGUI();
		// Only when leaving the selection screen does the current shark (_skarkPlayer[_sharkNumber
		// - 1]) slide to x 100; its completion runs SetSharkPosi, which resets all five sharks.
		// With _surface false no shark is moved.
		if (_surface==true) {
			_surface = false;
			if (_sharkNumber==1) {
				iTween.MoveTo (_skarkPlayer [0].gameObject, iTween.Hash ("x", 100, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutQuad,"OnComplete","SetSharkPosi","OnCompleteTarget",this.gameObject));
			} else if (_sharkNumber==2) {
				iTween.MoveTo (_skarkPlayer [1].gameObject, iTween.Hash ("x", 100, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutQuad,"OnComplete","SetSharkPosi","OnCompleteTarget",this.gameObject));
			} else if (_sharkNumber==3) {
				iTween.MoveTo (_skarkPlayer [2].gameObject, iTween.Hash ("x", 100, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutQuad,"OnComplete","SetSharkPosi","OnCompleteTarget",this.gameObject));
			} else if (_sharkNumber==4) {
				iTween.MoveTo (_skarkPlayer [3].gameObject, iTween.Hash ("x", 100, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutQuad,"OnComplete","SetSharkPosi","OnCompleteTarget",this.gameObject));
			} else if (_sharkNumber==5) {
				iTween.MoveTo (_skarkPlayer [4].gameObject, iTween.Hash ("x", 100, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutQuad,"OnComplete","SetSharkPosi","OnCompleteTarget",this.gameObject));
			}
		} 
		Btn_Video.gameObject.SetActive (false);

	}

	/// <summary>
	/// Shows the shark for the current _sharkNumber; _nextButton is 1 after Next, 0 after Prev, and
	/// any other value means there is no previous shark to remove. The current shark slides to x
	/// -4.425316 while the replaced one (index _sharkNumber - 2 after Next, _sharkNumber after
	/// Prev) slides to x 100 with TitlePosiReset on completion. For example Next from 2 to 3 passes
	/// 1, so _skarkPlayer[1] slides out and _shark2 UI moves out.
	/// </summary>
	public void ChangeShark(int _nextButton)
	{
		// Lock state is evaluated now and again 1 s later in each branch, once the slide has
		// finished.
		CheckLockUI ();
		// Prev is hidden at shark 1 and Next at shark 5, which is what keeps _sharkNumber inside 1
		// to 5.
		if (_sharkNumber >1) {
			_prevBtn.gameObject.SetActive (true);
		} else {
			_prevBtn.gameObject.SetActive (false);
		}
		if (_sharkNumber < 5) {
			_nextBtn.gameObject.SetActive (true);
		} else {
			_nextBtn.gameObject.SetActive (false);
		}
		if (_sharkNumber ==1) {
			iTween.MoveTo (_skarkPlayer [0].gameObject, iTween.Hash ("x", -4.425316, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutQuad)); 
			Invoke ("CheckLockUI", 1f);
			_shark1.MoveInGUI();
			_shark2.MoveOutGUI();
			_shark3.MoveOutGUI();
			_shark4.MoveOutGUI();
			_shark5.MoveOutGUI();
			// Panel_BuyShark2 is placed by local x: 372 while shark 2 is shown, 1500 for the other
			// sharks.
			iTween.MoveTo (Panel_BuyShark2.gameObject, iTween.Hash ("x", 1500, "time", 1, "delay", 0, "islocal", true, "easetype", iTween.EaseType.easeInOutQuad)); 
			// The neighbour is only moved once Next or Prev has been pressed, so the first entry
			// from SharkSelection leaves other sharks alone.
			if (_buttonPressed == true) {
				if (_nextButton==1) {
					iTween.MoveTo (_skarkPlayer[0].gameObject, iTween.Hash ("x", 100 ,"time" ,1, "delay" ,0 ,  "easetype" , iTween.EaseType.easeInOutQuad,"OnComplete","TitlePosiReset","OnCompleteTarget",this.gameObject)); 
				} else if (_nextButton==0) {
					iTween.MoveTo (_skarkPlayer[1].gameObject, iTween.Hash ("x", 100 ,"time" ,1, "delay" ,0 ,  "easetype" , iTween.EaseType.easeInOutQuad,"OnComplete","TitlePosiReset","OnCompleteTarget",this.gameObject)); 
				}
			}
		} else if (_sharkNumber==2) {
			iTween.MoveTo (_skarkPlayer [1].gameObject, iTween.Hash ("x", -4.425316, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutQuad)); 
			Invoke ("CheckLockUI", 1f);
			// Brings the shark 2 buy panel to its visible local x.
			iTween.MoveTo (Panel_BuyShark2.gameObject, iTween.Hash ("x", 372 , "time", 1, "delay", 0, "islocal", true, "easetype", iTween.EaseType.easeInOutQuad)); 
			_shark2.MoveInGUI();
			_shark4.MoveOutGUI();
			_shark5.MoveOutGUI();
			if (_nextButton==1) {
				iTween.MoveTo (_skarkPlayer[0].gameObject, iTween.Hash ("x", 100 ,"time" ,1, "delay" ,0 ,  "easetype" , iTween.EaseType.easeInOutQuad,"OnComplete","TitlePosiReset","OnCompleteTarget",this.gameObject)); 
				_shark1.MoveOutGUI();
			} else if (_nextButton==0) {
				iTween.MoveTo (_skarkPlayer[2].gameObject, iTween.Hash ("x", 100 ,"time" ,1, "delay" ,0 ,  "easetype" , iTween.EaseType.easeInOutQuad,"OnComplete","TitlePosiReset","OnCompleteTarget",this.gameObject)); 
				_shark3.MoveOutGUI();
			}
		} else if (_sharkNumber==3) {
			iTween.MoveTo (_skarkPlayer [2].gameObject, iTween.Hash ("x", -4.425316, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutQuad)); 
			Invoke ("CheckLockUI", 1f);
			_shark1.MoveOutGUI();
			_shark3.MoveInGUI();
			_shark5.MoveOutGUI();
			if (_nextButton==1) {
				iTween.MoveTo (_skarkPlayer[1].gameObject, iTween.Hash ("x", 100 ,"time" ,1, "delay" ,0 ,  "easetype" , iTween.EaseType.easeInOutQuad,"OnComplete","TitlePosiReset","OnCompleteTarget",this.gameObject)); 
				_shark2.MoveOutGUI();
				iTween.MoveTo (Panel_BuyShark2.gameObject, iTween.Hash ("x", 1500, "time", 1, "delay", 0, "islocal", true, "easetype", iTween.EaseType.easeInOutQuad)); 
			} else if (_nextButton==0) {
				iTween.MoveTo (_skarkPlayer[3].gameObject, iTween.Hash ("x", 100 ,"time" ,1, "delay" ,0 ,  "easetype" , iTween.EaseType.easeInOutQuad,"OnComplete","TitlePosiReset","OnCompleteTarget",this.gameObject)); 
				_shark4.MoveOutGUI();
			}
		} else if (_sharkNumber==4) {
			iTween.MoveTo (_skarkPlayer [3].gameObject, iTween.Hash ("x", -4.425316, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutQuad)); 
			Invoke ("CheckLockUI", 1f);
			_shark1.MoveOutGUI();
			_shark2.MoveOutGUI();
			_shark4.MoveInGUI();
			iTween.MoveTo (Panel_BuyShark2.gameObject, iTween.Hash ("x", 1500, "time", 1, "delay", 0, "islocal", true, "easetype", iTween.EaseType.easeInOutQuad)); 
			if (_nextButton==1) {
				iTween.MoveTo (_skarkPlayer[2].gameObject, iTween.Hash ("x", 100 ,"time" ,1, "delay" ,0 ,  "easetype" , iTween.EaseType.easeInOutQuad,"OnComplete","TitlePosiReset","OnCompleteTarget",this.gameObject)); 
				_shark3.MoveOutGUI();
			} else if (_nextButton==0) {
				iTween.MoveTo (_skarkPlayer[4].gameObject, iTween.Hash ("x", 100 ,"time" ,1, "delay" ,0 ,  "easetype" , iTween.EaseType.easeInOutQuad,"OnComplete","TitlePosiReset","OnCompleteTarget",this.gameObject)); 
				_shark5.MoveOutGUI();
			}
		} else if (_sharkNumber==5) {
			iTween.MoveTo (_skarkPlayer [4].gameObject, iTween.Hash ("x", -4.425316, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutQuad)); 
			Invoke ("CheckLockUI", 1f);
			_shark1.MoveOutGUI();
			_shark2.MoveOutGUI();
			_shark3.MoveOutGUI();
			iTween.MoveTo (Panel_BuyShark2.gameObject, iTween.Hash ("x", 1500, "time", 1, "delay", 0, "islocal", true, "easetype", iTween.EaseType.easeInOutQuad)); 
			_shark5.MoveInGUI();
				// Shark 5 can only be reached by Next, so only the Next case is handled.
				if (_nextButton==1) {
					iTween.MoveTo (_skarkPlayer[3].gameObject, iTween.Hash ("x", 100 ,"time" ,1, "delay" ,0 ,  "easetype" , iTween.EaseType.easeInOutQuad,"OnComplete","TitlePosiReset","OnCompleteTarget",this.gameObject)); 
					_shark4.MoveOutGUI();
				}
		}

	}

	/// <summary>
	/// No upper bound is checked here; it relies on ChangeShark hiding _nextBtn at shark 5.
	/// </summary>
	public void NextButton()
	{
		_sharkNumber++;
		_buttonPressed = true;
		// Both buttons set the same StaticVariables._nextButtonTap flag.
		StaticVariables._nextButtonTap = true;
		ChangeShark (1);
	}

	/// <summary>
	/// No lower bound is checked here; it relies on ChangeShark hiding _prevBtn at shark 1.
	/// </summary>
	public void PrevButton()
	{
		_sharkNumber--;
		_buttonPressed = true;
		StaticVariables._nextButtonTap = true;
		ChangeShark (0);
	}

	/// <summary>
	/// Completion callback of BackToTheme's slide-out: snaps all five sharks to one fixed x with
	/// _underWaterShark's y and z, so _skarkPlayer needs at least five entries.
	/// </summary>
	void SetSharkPosi(){
		print ("SetSharkPosi Called");
		_skarkPlayer [0].gameObject.transform.position = new Vector3 (-63.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
		_skarkPlayer [1].gameObject.transform.position = new Vector3 (-63.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
		_skarkPlayer [2].gameObject.transform.position = new Vector3 (-63.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
		_skarkPlayer [3].gameObject.transform.position = new Vector3 (-63.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
		_skarkPlayer [4].gameObject.transform.position = new Vector3 (-63.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
	}


	/// <summary>
	/// Buys shark 2 to 5: each maps to _sharkBought[sharkbuy - 2] and costs 5000 × (sharkbuy - 1),
	/// that is 5000, 10000, 15000 or 20000. The check is &gt;=, so exactly 5000 cash buys shark 2
	/// and leaves 0. Any other sharkbuy does nothing, and price labels are only cleared by
	/// SharkCheck on the next SharkSelection.
	/// </summary>
	public void BuyShark(int sharkbuy)
	{
		if (sharkbuy == 2) {
			if (PlayerPrefs.GetInt (SharkGameEnum._inGameCash) >= 5000) {
				PlayerPrefs.SetInt (SharkGameEnum._inGameCash, PlayerPrefs.GetInt (SharkGameEnum._inGameCash) - 5000);
				PlayerPrefs.SetInt (SharkGameEnum._sharkBought [0], 1);
				// Fades the bought pop-up in; PopUpClose on completion fades it out again.
				iTween.FadeTo(_sharkBougt.gameObject,iTween.Hash("alpha",1f,"time",0.5f,"delay",0f,"easetype",iTween.EaseType.easeInOutQuad,"Oncomplete","PopUpClose","OnCompleteTarget",this.gameObject));
				_lock.GetComponent<GUITexture>().enabled = false;
				// Unlocking here bypasses CheckLockUI, so the Panel_BuyShark2 deactivation it does
				// for shark 2 waits until CheckLockUI next runs.
				CanvasSelectBtn.SetActive (true);
			} else {
				// Failure changes no prefs, only fades in the not-enough-money pop-up.
				iTween.FadeTo(_notEnoughMoney.gameObject,iTween.Hash("alpha",1f,"time",0.5f,"delay",0f,"easetype",iTween.EaseType.easeInOutQuad,"Oncomplete","PopUpClose","OnCompleteTarget",this.gameObject)); 
			}
		} else if (sharkbuy == 3) {
			if (PlayerPrefs.GetInt (SharkGameEnum._inGameCash) >= 10000) {
				PlayerPrefs.SetInt (SharkGameEnum._inGameCash, PlayerPrefs.GetInt (SharkGameEnum._inGameCash) - 10000);
				PlayerPrefs.SetInt (SharkGameEnum._sharkBought [1], 1);
				iTween.FadeTo(_sharkBougt.gameObject,iTween.Hash("alpha",1f,"time",0.5f,"delay",0f,"easetype",iTween.EaseType.easeInOutQuad,"Oncomplete","PopUpClose","OnCompleteTarget",this.gameObject));
				_lock.GetComponent<GUITexture>().enabled = false;
				CanvasSelectBtn.SetActive (true);
			} else {
				iTween.FadeTo(_notEnoughMoney.gameObject,iTween.Hash("alpha",1f,"time",0.5f,"delay",0f,"easetype",iTween.EaseType.easeInOutQuad,"Oncomplete","PopUpClose","OnCompleteTarget",this.gameObject)); 
			}
		} else if (sharkbuy == 4) {
			if (PlayerPrefs.GetInt (SharkGameEnum._inGameCash) >= 15000) {
				PlayerPrefs.SetInt (SharkGameEnum._inGameCash, PlayerPrefs.GetInt (SharkGameEnum._inGameCash) - 15000);
				PlayerPrefs.SetInt (SharkGameEnum._sharkBought [2], 1);
				iTween.FadeTo(_sharkBougt.gameObject,iTween.Hash("alpha",1f,"time",0.5f,"delay",0f,"easetype",iTween.EaseType.easeInOutQuad,"Oncomplete","PopUpClose","OnCompleteTarget",this.gameObject));
				_lock.GetComponent<GUITexture>().enabled = false;
				CanvasSelectBtn.SetActive (true);
			} else {
				iTween.FadeTo(_notEnoughMoney.gameObject,iTween.Hash("alpha",1f,"time",0.5f,"delay",0f,"easetype",iTween.EaseType.easeInOutQuad,"Oncomplete","PopUpClose","OnCompleteTarget",this.gameObject)); 
			}
		} else if (sharkbuy == 5) {
			if (PlayerPrefs.GetInt (SharkGameEnum._inGameCash) >= 20000) {
				PlayerPrefs.SetInt (SharkGameEnum._inGameCash, PlayerPrefs.GetInt (SharkGameEnum._inGameCash) - 20000);
				PlayerPrefs.SetInt (SharkGameEnum._sharkBought [3], 1);
				iTween.FadeTo(_sharkBougt.gameObject,iTween.Hash("alpha",1f,"time",0.5f,"delay",0f,"easetype",iTween.EaseType.easeInOutQuad,"Oncomplete","PopUpClose","OnCompleteTarget",this.gameObject));
				_lock.GetComponent<GUITexture>().enabled = false;
				CanvasSelectBtn.SetActive (true);
			} else {
				iTween.FadeTo(_notEnoughMoney.gameObject,iTween.Hash("alpha",1f,"time",0.5f,"delay",0f,"easetype",iTween.EaseType.easeInOutQuad,"Oncomplete","PopUpClose","OnCompleteTarget",this.gameObject)); 
			}
		}
	}

	/// <summary>
	/// Both pop-ups fade out after a 0.2 s pause.
	/// </summary>
	void PopUpClose()
	{
		// As the fade-in's completion callback, this leaves each pop-up fully visible for the 0.2
		// s delay before its 0.5 s fade.
		iTween.FadeTo(_notEnoughMoney.gameObject,iTween.Hash("alpha",0f,"time",0.5f,"delay",0.2f,"easetype",iTween.EaseType.easeInOutQuad)); 
		iTween.FadeTo(_sharkBougt.gameObject,iTween.Hash("alpha",0f,"time",0.5f,"delay",0.2f,"easetype",iTween.EaseType.easeInOutQuad)); 
	}

	/// <summary>
	/// For each bought shark, clears its price label and hides its buy button and bubble; nothing
	/// here shows them again.
	/// </summary>
	public void SharkCheck()
	{
		if (PlayerPrefs.GetInt (SharkGameEnum._sharkBought [0]) == 1) {
			_shark2Price.text = string.Empty;
			buy1.GetComponent<GUITexture> ().enabled = false;
			_shark2Bubble.GetComponent<GUITexture> ().enabled = false;
		} 
		if (PlayerPrefs.GetInt (SharkGameEnum._sharkBought [1]) == 1) {
			_shark3Price.text = string.Empty;
			buy2.GetComponent<GUITexture> ().enabled = false;
			_shark3Bubble.GetComponent<GUITexture> ().enabled = false;
		}
		if (PlayerPrefs.GetInt (SharkGameEnum._sharkBought [2]) == 1) {
			_shark4Price.text = string.Empty;
			buy3.GetComponent<GUITexture> ().enabled = false;
			_shark4Bubble.GetComponent<GUITexture> ().enabled = false;
		}
		if (PlayerPrefs.GetInt (SharkGameEnum._sharkBought [3]) == 1) {
			_shark5Price.text = string.Empty;
			buy4.GetComponent<GUITexture> ().enabled = false;
			_shark5Bubble.GetComponent<GUITexture> ().enabled = false;
		}
	}

	/// <summary>
	/// Shark 1 is always selectable; sharks 2 to 5 check _sharkBought[_sharkNumber - 2], and the
	/// lock texture and select button are always set opposite to each other.
	/// </summary>
	public void CheckLockUI()
	{
		if (_sharkNumber ==1) {
				//Shark 1
				_lock.GetComponent<GUITexture> ().enabled = false;
				CanvasSelectBtn.SetActive (true);
		} else if (_sharkNumber ==2) {
				if (PlayerPrefs.GetInt (SharkGameEnum._sharkBought [0]) == 1) {
					_lock.GetComponent<GUITexture> ().enabled = false;
					CanvasSelectBtn.SetActive (true);
				// Only shark 2 also deactivates Panel_BuyShark2 once owned.
				Panel_BuyShark2.gameObject.SetActive (false);
				} else {
					_lock.GetComponent<GUITexture> ().enabled = true;
					CanvasSelectBtn.SetActive (false);
				}
		} else if (_sharkNumber ==3) {
				if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]) ==1) {
					_lock.GetComponent<GUITexture> ().enabled = false;
					CanvasSelectBtn.SetActive (true);
				} else {
					_lock.GetComponent<GUITexture> ().enabled = true;
					CanvasSelectBtn.SetActive (false);
				}
		} else if (_sharkNumber ==4) {
				if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2]) ==1) {
					_lock.GetComponent<GUITexture> ().enabled = false;
					CanvasSelectBtn.SetActive (true);
				} else {
					_lock.GetComponent<GUITexture> ().enabled = true;
					CanvasSelectBtn.SetActive (false);
				}
		} else if (_sharkNumber ==5) {
				if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3]) ==1) {
					_lock.GetComponent<GUITexture> ().enabled = false;
					CanvasSelectBtn.SetActive (true);
				} else {
					_lock.GetComponent<GUITexture> ().enabled = true;
					CanvasSelectBtn.SetActive (false);
				}
		}
	}
	/// <summary>
	/// Same indexing as Start: _sharkTeeth must be at least as long as _sharkVisible.
	/// </summary>
	void SharkOff(){
		for(int i =0;i< _sharkVisible.Length;i++)
		{
			_sharkVisible[i].GetComponent<Renderer>().enabled = false;
			_sharkTeeth[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Counterpart of SharkOff, invoked with a delay from SharkSelection.
	/// </summary>
	void SharkOn(){
		for(int i =0;i< _sharkVisible.Length;i++)
		{
			_sharkVisible[i].GetComponent<Renderer>().enabled = true;
			_sharkTeeth[i].gameObject.SetActive(true);
		}
	}

	public void ShowSharkPopup() {
		// StaticVariables.popUpEnabled follows the pop-up's active state in both methods.
		mg_showSharkBuy.SetActive (true);
		StaticVariables.popUpEnabled = true;
	}

	public void RemovePopUp() {
		mg_showSharkBuy.SetActive (false);
		StaticVariables.popUpEnabled = false;
	}

	public void RateGameNow()
	{
		mg_showRateMe.SetActive (true);
	}

	public void RateYes()
	{
		// Start compares this exact "true" string to stop showing the rate pop-up.
		PlayerPrefs.SetString (SharkGameEnum._ratedGame, "true");
		mg_showRateMe.SetActive (false);
	}

	/// <summary>
	/// Closes without storing anything, so the prompt returns on the next even open count.
	/// </summary>
	public void RateNo()
	{
		mg_showRateMe.SetActive (false);
	}

	public void CheckShark()
	{
		mscript_checkSharks.UnlockCheck ();
	}


	#region VIDEO LOGIC

	/// <summary>
	/// The first run seeds the remaining-video count with 5 before the label is set.
	/// </summary>
	void CheckForVideoAvailablity(){
		if (!PlayerPrefs.HasKey (videosKey)) {
			PlayerPrefs.SetInt(videosKey, 5);
		}
		SetVideoCount();
	}

	void SetVideoCount(){
		// At 0 or below the label keeps its last text.
		if (PlayerPrefs.GetInt (videosKey) > 0) {
			Text_5Video.text = "Watch " + PlayerPrefs.GetInt (videosKey, 5) + " Videos to\nUnlock the Shark";
		}
	}
	/// <summary>
	/// Remembers the type and asks the reward video script to show a video; watchSuccess handles a
	/// completed view.
	/// </summary>
	public void WatchVideo(int type){
		selectedVideoType = type;
		GoogleMobileAdsDemoScript.myScript.ShowRewardBasedVideo();
	}
		
	/// <summary>
	/// Decrements the persisted video count, refreshes the label and returns the new count as a
	/// string. When it reaches 0 or less shark 2 (_sharkBought[0]) is unlocked; for example count 1
	/// becomes 0, shark 2 unlocks and "0" is returned. Further calls go to -1, -2 and so on and
	/// repeat the unlock.
	/// </summary>
	public string watchSuccess(){
	Debug.Log ("watchSuccess::");
		int videosLeft = PlayerPrefs.GetInt(videosKey, 5);
		videosLeft--;
		PlayerPrefs.SetInt (videosKey, videosLeft);

		SetVideoCount ();
		Debug.Log ("Videos To watch:: " + PlayerPrefs.GetInt (videosKey, 5));

		if (PlayerPrefs.GetInt (videosKey, 5) <= 0) {
			PlayerPrefs.SetInt (SharkGameEnum._sharkBought [0], 1);
			iTween.FadeTo(_sharkBougt.gameObject,iTween.Hash("alpha",1f,"time",0.5f,"delay",0f,"easetype",iTween.EaseType.easeInOutQuad,"Oncomplete","PopUpClose","OnCompleteTarget",this.gameObject));
			_lock.GetComponent<GUITexture>().enabled = false;
			// The select button is cleared first and CheckLockUI then rebuilds it from
			// _sharkNumber, so it ends up shown only if the currently displayed shark is owned.
			CanvasSelectBtn.SetActive (false);
			CheckLockUI ();

		}
		return "" + PlayerPrefs.GetInt (videosKey, 5);
	}



	#endregion XML Load
	/// <summary>
	/// Both load states are set to 1 before yielding, so the request is not started twice while in
	/// flight.
	/// </summary>
	IEnumerator XmlLoad(){
		_xmlLoadState = 1;
		gameConfigs.instance._loadState = 1;
		WWW www = new WWW("https://configs.example/newgames2/SharkAttactSimulator3D.xml");
		yield return www;
		if (www.error == null)
		{			
			gameConfigs.instance.xmlparseNSetData(www.text);
		}
	}


}
