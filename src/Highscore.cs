/*
 * Drives the Android side of the game's ads and social features: it creates a bottom smart banner
 * and interstitial ads through the AdMob controller, shows a native three-button quit dialog
 * through a Java helper object, and connects to Google Play Games to submit Global.score_all_game
 * and display the top leaderboard entry. Update calls GameApiAndroid every frame. Off Android that
 * method does nothing; on Android it shows or hides the banner by Global.typeGame, steps the
 * pre_game ad cycle and watches the Escape key. The three pressed* methods handle the dialog's
 * buttons by saving, submitting, quitting or opening the leaderboard. Play Games listeners are
 * added by the first ConnectSubmitScore call and removed in OnDestroy.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using TMPro;

using UnionAssets.FLE;



public class Highscore : MonoBehaviour {

	const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID"; // Replace with your leaderboard id

	
		const string MY_BANNERS_AD_UNIT_ID = "YOUR_BANNER_AD_UNIT_ID";
		const string MY_INTERSTISIALS_AD_UNIT_ID = "YOUR_INTERSTITIAL_AD_UNIT_ID";



	bool ConnectGooglePlay = false;
	bool init_google_play = false;
	/// <summary>
	/// Latches while Escape is held, so the quit dialog opens only once per press; it is cleared on
	/// key release or by pressedNegative.
	/// </summary>
	bool quit_one_send;
	float Time_AD = 0f;

	GoogleMobileAdBanner banner1;
	GoogleMobileAdBanner banner2;

	GUIStyle style;
	GUIStyle style2;

	/// <summary>
	/// True between an interstitial's loaded event and its opened event; both places that call
	/// ShowInterstitialAd check it first.
	/// </summary>
	private bool IsInterstisialsAdReady = false;
	
	string playerLabel = "";
	string TplayerLabel = "";

	public static event Action<string> pressedPositiveEvent;
	public static event Action<string> pressedNegativeEvent;
	public static event Action<string> pressedNeutralEvent;
	/// <summary>
	/// Java helper instance fetched in Start; it stays null in the editor, which is why every
	/// jo.Call wrapper below skips the editor.
	/// </summary>
	private static AndroidJavaObject jo;
	private static AndroidJavaClass jc;

	Texture defaulttexture;
	public GameObject[] avatar_leader;	

	GPBoardTimeSpan displayTime = GPBoardTimeSpan.ALL_TIME;
	private GPLeaderBoard loadedLeaderBoard;
	private GPCollectionType displayCollection;
	
	/// <summary>
	/// Ad cycle state: 10 from Start, 1 once a mode below 5 is seen, 2 after the mode-5
	/// interstitial. For example, modes 2, 5, 3, 5 give 1, 2, 1, 2, so there is one interstitial
	/// attempt per entry into mode 5 from a lower mode.
	/// </summary>
	int pre_game;

	void Start(){
		// Registers this object's name with the Java helper instance; in the editor this is
		// skipped and jo stays null.
		if(gameObject!=null && gameObject.name!=null && !Application.isEditor){
			jc = new AndroidJavaClass("com.werplay.androidutilities.CallActivity");
			jo = jc.CallStatic<AndroidJavaObject>("getInstance");
			jo.Call("setObjectName", gameObject.name);
		}

		// Leaderboard slots start hidden; ActionScoreRequestReceived reveals the first one once
		// scores arrive.
		for(int i=0;i<avatar_leader.Length;i++){
			avatar_leader[i].SetActive(false);
		}

		AndroidAdMobController.instance.Init(MY_BANNERS_AD_UNIT_ID);
		AndroidAdMobController.instance.SetInterstisialsUnitID(MY_INTERSTISIALS_AD_UNIT_ID);

		AndroidAdMobController.instance.addEventListener("on_interstitial_ad_loaded", OnInterstisialsLoaded);
		AndroidAdMobController.instance.addEventListener("on_interstitial_ad_opened", OnInterstisialsOpen);

		AndroidAdMobController.instance.addEventListener("on_ad_purchase_request", OnInAppRequest);

		// Creates banner2, which GameApiAndroid shows or hides every frame, so it must exist
		// before the first Update.
		SmartBottom();
		pre_game = 10;
		Global.social_game = 2;

	}


	/// <summary>
	/// Waits 3 seconds before quitting; pressedPositive starts it by name, so renaming it breaks
	/// that call.
	/// </summary>
	IEnumerator QuitGame(){
		yield return new WaitForSeconds(3.0f);
		Application.Quit();
	}

	/// <summary>
	/// The IsDestroyed checks keep these removals from reaching singletons that are already
	/// destroyed.
	/// </summary>
	void OnDestroy() {
		GooglePlayManager.ActionScoreRequestReceived -= ActionScoreRequestReceived;
		if(!GooglePlayConnection.IsDestroyed) {
			GooglePlayConnection.instance.removeEventListener("player_connected", OnPlayerConnected);
			GooglePlayConnection.instance.removeEventListener("player_disconnected", OnPlayerDisconnected);
			
			GooglePlayManager.instance.removeEventListener("score_submited", OnScoreSubmited);
		}
		if(!AndroidAdMobController.IsDestroyed) {
			AndroidAdMobController.instance.removeEventListener("on_interstitial_ad_loaded", OnInterstisialsLoaded);
			AndroidAdMobController.instance.removeEventListener("on_interstitial_ad_opened", OnInterstisialsOpen);
			AndroidAdMobController.instance.removeEventListener("on_ad_purchase_request", OnInAppRequest);
		}
	}

	/// <summary>
	/// Returns false at once off Android, so none of the ad, score or Escape handling runs in the
	/// editor or on other platforms.
	/// </summary>
	bool GameApiAndroid(){
		if(Application.platform!=RuntimePlatform.Android)return(false);
		
		Global.social_game = 2;

		// The banner is hidden in modes 5 and 6 and shown in every other mode; this runs every
		// frame, not only when the mode changes.
		if(Global.typeGame==6 || Global.typeGame==5){
			B2Hide();
		} else {
			B2Show ();
		}

		if(Global.typeGame<5 && pre_game!=1){			// включение на 5 уровней показывается реклама 1 раз
			pre_game = 1;

			if(!IsInterstisialsAdReady)LoadInterstitialAd();
		}
		// If no ad has loaded yet, StartInterstitialAd is called instead, and pre_game still moves
		// to 2, so this entry into mode 5 gets no second attempt.
		if(Global.typeGame==5 && pre_game==1){
			if(IsInterstisialsAdReady) ShowInterstitialAd();
			else StartInterstitialAd();
			pre_game = 2;

			ConnectSubmitScore();

		}


		// Global.star_send works as a one-shot request: once connected, the total score is
		// submitted and the flag cleared. While disconnected the flag stays set and is checked
		// again every frame.
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED && Global.star_send) 
		{
			SubmitScore(Global.score_all_game);
			Global.star_send = false;
		}



		// The dialog passes quit text as the positive button, return as the negative button and
		// leaderboard as the neutral button, matching what pressedPositive, pressedNegative and
		// pressedNeutral do.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			
			if(!quit_one_send){
				dialogBoxWithThreeButtons(Global.str_alert[Global.Select_Language], Global.str_you_sure[Global.Select_Language], Global.str_quit[Global.Select_Language], Global.str_return[Global.Select_Language], Global.str_lider[Global.Select_Language], string.Empty, "Tag 002");

				quit_one_send = true;
			}


			// Preloads an interstitial so pressedPositive can show it if the player confirms; this
			// is skipped in mode 6, where confirming quits instead.
			if(transform.GetComponent<maincontrol>().type_game!=6 && !IsInterstisialsAdReady)LoadInterstitialAd();
		}
			
		if (Input.GetKeyUp(KeyCode.Escape)) {
			quit_one_send = false;
		}

		return(true);
	}
	
	void Update () {
		if(GameApiAndroid())return;

	}

	

	
	/// <summary>
	/// Produces 32 uppercase hex digits, two per byte of the 16-byte MD5 hash; ASCII encoding turns
	/// any non-ASCII character into '?' before hashing.
	/// </summary>
	public string Md5Sum(string input)
	{
		
		// Use input string to calculate MD5 hash
		MD5 md5 = System.Security.Cryptography.MD5.Create();
		byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
		byte[] hash = md5.ComputeHash(inputBytes);

		// Convert the byte array to hexadecimal string
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < hash.Length; i++)
		{
			sb.Append(hash[i].ToString("X2"));
		}
		return sb.ToString();
	}












	
	/// <summary>
	/// Casts the event data straight to a product id string, reports it in a popup, and records a
	/// successful resolution every time.
	/// </summary>
	void OnInAppRequest(CEvent e) {
		string skuID = (string) e.data;			
		
		
		AN_PoupsProxy.showMessage("In App Request", "In App Request for product Id: " + skuID + " received");
		AndroidAdMobController.instance.RecordInAppResolution(GADInAppResolution.RESOLUTION_SUCCESS);
	}












	
	void StartInterstitialAd() {
		AndroidAdMobController.instance.StartInterstitialAd();
	}
	
	void LoadInterstitialAd() {
		AndroidAdMobController.instance.LoadInterstitialAd();
	}
		
	void ShowInterstitialAd() {
		AndroidAdMobController.instance.ShowInterstitialAd();
	}


	/// <summary>
	/// Each CreateBanner* method replaces banner1 with a new banner; the B1* methods need one of
	/// them called first, because banner1 starts null.
	/// </summary>
	void CreateBannerCustomPos() {
		banner1 = AndroidAdMobController.instance.CreateAdBanner(300, 100, GADBannerSize.BANNER);	
	}

	void CreateBannerUpperRight() {
		banner1 = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.UpperRight, GADBannerSize.BANNER);
		
	}
	
	void CreateBannerUpperCneter() {
		banner1 = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.BANNER);
		
	}
	
	void CreateBannerBottomLeft() {
		banner1 = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.LowerLeft, GADBannerSize.BANNER);
		
	}
	
	void CreateBannerBottomCenter() {
		banner1 = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.BANNER);
		
	}
	
	void CreateBannerBottomRight() {
		banner1 = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.LowerRight, GADBannerSize.BANNER);
		
	}




	void B1Hide() {
		banner1.Hide();
	}
	
	void B1Show() {
		banner1.Show();
	}
	
	void B1Refresh() {
		banner1.Refresh();
	}
	
	/// <summary>
	/// Destroys the banner by id through the controller and clears the field, so later B1* calls
	/// need a new CreateBanner* call first.
	/// </summary>
	void B1Destrouy() {
		AndroidAdMobController.instance.DestroyBanner(banner1.id);
		banner1 = null;
	}




	/// <summary>
	/// Both Smart* methods overwrite banner2, which Start fills through SmartBottom and
	/// GameApiAndroid toggles every frame.
	/// </summary>
	void  SmartTOP() {
		banner2 = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.UpperCenter,  GADBannerSize.SMART_BANNER);
	}
	void  SmartBottom() {
		banner2 = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.LowerCenter,  GADBannerSize.SMART_BANNER);
	}
	void B2Hide() {
		banner2.Hide();
	}
	
	void B2Show() {
		banner2.Show();
	}
	
	void B2Refresh() {
		banner2.Refresh();
	}
	
	void B2Destrouy() {
		
		
		AndroidAdMobController.instance.DestroyBanner(banner2.id);
		
		banner2 = null;
	}




	void ChnagePostToMiddle() {
		banner1.SetBannerPosition(TextAnchor.MiddleCenter);
	}














	//--------------------------------------
	//  SCORES
	//--------------------------------------


	void SubmitScore(int score) {
		// Does nothing when not connected; the only shown retry is the star_send check in
		// GameApiAndroid.
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) 
		{
			GooglePlayManager.instance.SubmitScoreById(LEADERBOARD_ID, score);
		}
	}

	//--------------------------------------
	//  EVENTS
	//--------------------------------------

	void OnPlayerDisconnected() {
		SA_StatusBar.text = "Player Disconnected";
		playerLabel = "Player Disconnected";
	} 
	
	/// <summary>
	/// Loads one top score using displayTime ALL_TIME and displayCollection, which is never
	/// assigned here and so holds its enum default.
	/// </summary>
	void OnPlayerConnected() {
		SA_StatusBar.text = "Player Connected";
		playerLabel = GooglePlayManager.instance.player.name;
		GooglePlayManager.instance.LoadTopScores(LEADERBOARD_ID, displayTime, displayCollection, 1);
	}
	
	void OnConnectionResult(CEvent e) {
		GooglePlayConnectionResult result = e.data as GooglePlayConnectionResult;
		SA_StatusBar.text =  "Connection Resul:  " + result.code.ToString();
		Debug.Log(result.code.ToString());
	}
	/// <summary>
	/// After every submit result, reloads the top 10 all-time global scores and the top 10 all-time
	/// friends scores.
	/// </summary>
	void OnScoreSubmited(CEvent e) {
		
		GooglePlayResult result = e.data as GooglePlayResult;
		SA_StatusBar.text =  "Score Submit Resul:  " + result.message;
		//load all scores for all time
		
		GooglePlayManager.instance.LoadTopScores(LEADERBOARD_ID, GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL, 10);
		//load all the social scores for all time
		GooglePlayManager.instance.LoadTopScores(LEADERBOARD_ID, GPBoardTimeSpan.ALL_TIME, GPCollectionType.FRIENDS, 10);
	}

	void OnInterstisialsLoaded() {		
		IsInterstisialsAdReady = true;
	}

	void OnInterstisialsOpen() {
		IsInterstisialsAdReady = false;
	}



	
	/// <summary>
	/// Forwards to the Java helper's method of the same name and passes the Tag through unchanged;
	/// the pressed* handlers below also take a Tag string.
	/// </summary>
	public void dialogBoxWithThreeButtons(string title, string message, string positiveButtonText, string negativeButtonText, string neutralButtonText, string iconName, string Tag)
	{
		if(!Application.isEditor){
			jo.Call("dialogBoxWithThreeButtons", title, message, positiveButtonText, negativeButtonText, neutralButtonText, iconName, Tag);
		}
	}
	
	public void dialogBoxWithTwoButtons(string title, string message, string positiveButtonText, string negativeButtonText, string iconName, string Tag)
	{
		if(!Application.isEditor){
			jo.Call("dialogBoxWithTwoButtons", title, message, positiveButtonText, negativeButtonText, iconName, Tag);
		}
	}

	public void dialogBoxWithOneButton(string title, string message, string positiveButtonText, string iconName, string Tag)
	{
		if(!Application.isEditor){
			jo.Call("dialogBoxWithOneButton", title, message, positiveButtonText, iconName, Tag);
		}
	}

	public void toastLong(string message) {
		if(!Application.isEditor){
			jo.Call("toastLong", message);
		}
	}
	
	public void toastShort(string message) {
		if(!Application.isEditor){
			jo.Call("toastShort", message);
		}
	}

	/// <summary>
	/// Fills only the first avatar slot. After setting the label, it takes the first global
	/// all-time score whose player record is known and shows that score, name and icon, the icon as
	/// a centred sprite at 200 pixels per unit, then stops. If no player matches, the slot is shown
	/// with only the label set.
	/// </summary>
	void ActionScoreRequestReceived (GooglePlayResult obj) {
		
		loadedLeaderBoard = GooglePlayManager.instance.GetLeaderBoard(LEADERBOARD_ID);
		if(loadedLeaderBoard == null) {
			return;
		}
		
		avatar_leader[0].SetActive(true);
		avatar_leader[0].transform.FindChild("txtleader").GetComponent<TextMeshPro>().text = Global.str_inter_lider[Global.Select_Language];

		List<GPScore> scores = loadedLeaderBoard.GetScoresList(GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL);	
	
		foreach(GPScore s in scores) {		
			GooglePlayerTemplate player = GooglePlayManager.instance.GetPlayerById(s.playerId);	
			if(player != null) {

				avatar_leader[0].transform.FindChild("txtscore").GetComponent<TextMeshPro>().text = s.score.ToString ();
				avatar_leader[0].transform.FindChild("txtname").GetComponent<TextMeshPro>().text = player.name;

				if(player.hasIconImage){
					Texture2D texture = player.icon;
					Rect rect = new Rect(0, 0, texture.width, texture.height);
					avatar_leader[0].GetComponent<SpriteRenderer>().sprite = Sprite.Create (texture, rect, new Vector2 (0.5f, 0.5f), 200);
				}

				break;
			}
		}
	}

	public void ConnectSubmitScore(){


	
		// Listeners are added only on the first call made while disconnected. ConnectGooglePlay
		// stays true afterwards, so later calls only sign in again while disconnected, and submit.
		if(!ConnectGooglePlay && GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED) {

			// Enables the Games API setting before connecting and then registers handlers;
			// OnPlayerConnected runs directly if the connection is already up by the time the
			// listeners are added.
			AndroidNativeSettings.Instance.EnableGamesAPI = true;
			GooglePlayConnection.instance.connect();
			GooglePlayConnection.instance.addEventListener("player_connected", OnPlayerConnected);
			GooglePlayConnection.instance.addEventListener("player_disconnected", OnPlayerDisconnected);
			GooglePlayManager.instance.addEventListener("score_submited", OnScoreSubmited);
			GooglePlayManager.ActionScoreRequestReceived += ActionScoreRequestReceived;

			if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
				OnPlayerConnected();
			}
		}
		else if(GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED) {
			GooglePlayConnection.instance.connect();
		}
		
		
		// Submits on every call, but SubmitScore does nothing until the connection is established.
		ConnectGooglePlay = true;
		SubmitScore(Global.score_all_game);
	}

	/// <summary>
	/// The first confirmation saves, submits, shows a loaded interstitial and sets type_game to 6;
	/// a confirmation while already in mode 6 saves again and quits after the QuitGame wait. For
	/// example, type_game 2 becomes 6 on the first press and the game quits on the second.
	/// </summary>
	public void pressedPositive(string Tag) {
		if (pressedPositiveEvent != null)
			pressedPositiveEvent(Tag);
		gameObject.GetComponent<maincontrol>().save_game ();
		if(transform.GetComponent<maincontrol>().type_game!=6){
			ConnectSubmitScore();
			if(IsInterstisialsAdReady)ShowInterstitialAd();
			transform.GetComponent<maincontrol>().type_game=6;		// квит
		}
		else{
			StartCoroutine("QuitGame");
		}
	}

	/// <summary>
	/// Clears the Escape latch so the quit dialog can open again.
	/// </summary>
	public void pressedNegative(string Tag) {
		if (pressedNegativeEvent != null)
			pressedNegativeEvent(Tag);
		quit_one_send = false;
	}

	/// <summary>
	/// Connects and submits first; the leaderboard UI opens only if the connection is already up at
	/// this point, so a press while disconnected only starts sign-in.
	/// </summary>
	public void showLeaderBoard() {
		ConnectSubmitScore();
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
			GooglePlayManager.instance.showLeaderBoardsUI();			
		}
	}

	public void pressedNeutral(string Tag) {
		if (pressedNeutralEvent != null)
			pressedNeutralEvent(Tag);
		showLeaderBoard();
	}


}
