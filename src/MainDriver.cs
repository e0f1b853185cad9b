/*
 * Keeps one persistent driver object that runs the startup splash and then loads scene 1. After
 * that it offers audio, sign-in and sharing methods through the static Instance. Awake claims the
 * singleton. Start reads sound, notification and counter values from PlayerPrefs and cancels
 * pending reminders, then two one-second Invoke delays show and hide the logo before the async
 * scene load. Pausing or quitting schedules seven local reminders when notifications are on.
 * Sharing writes a message into the shared appUrl and body fields, and a coroutine then hands an
 * Android send intent to the current activity.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using Newtonsoft.Json;
using Apxor;
using com.ralsabex.common;

public class MainDriver: MonoBehaviour {
	/// <summary>
	/// Set by the first driver to reach Awake. Any later copy destroys itself, so Instance keeps
	/// pointing at the object kept alive by DontDestroyOnLoad.
	/// </summary>
	private static MainDriver instance = null;
	private const float splashHoldTime1 = 1f;
	private const float splashHoldTime2 = 1f;
	private const int videoWait = 180;
	private int _fourHrNotificationId;
	private int _eightHrNotificationId;
	private int _oneDayNotificationId;
	private int _threeDayNotificationId;
	private int _sevenDayNotificationId;
	private int _fourteenDayNotificationId;
	private int _thirtyDayNotificationId;
	public AudioSource audioSourceOneShot;
	public AudioSource audioSourceBgMusic;
	public AudioClip buttonSound;
	public AudioClip menuMusic;
	public AudioClip gameMusic;
	public AudioClip gameovermusic;
	public GameObject GLlogo;

	/// <summary>
	/// Reminder delays in seconds, built from 3600 per hour: 3 × 3600 = 10800, 24 × 3600 = 86400,
	/// and 30 × 86400 = 2592000.
	/// </summary>
	long threeHr = 10800;
	long eightHr = 28800;
	long oneDay = 86400;
	long threeDay = 259200;
	long sevenDay = 604800;
	long fourteenDay = 1209600;
	long thirtyDay = 2592000;

	string msg_h3 = "Help out Mowgli and Friends! Play Jungle Book Runner!";
	string msg_h8 = "Can you keep up with the jungle? Find out in Jungle Book Runner!";
	string msg_d1 = "Run as your favorite characters! Play Jungle Book Runner";
	string msg_d3 = "Can you beat your last high score? Come play Jungle Book Runner!";
	string msg_d7 = "Fast paced gameplay with Mowgli and Friends! Play now!";
	string msg_d14 = "Shere Khan awaits! Beat him at his own game now!";
	string msg_d30 = "Get ready for a Jungle Feast! Have fun with Jungle Book Runner!";

	public int analyticsPlay;
	public int analyticsWatchVideo;
	public int analyticsCoins;

	//Sharing Stuff
	public Texture2D MyImage;
	public int analyticsTotalPlayed;
	String[] achievementIds = new String[6];
	string subject = "Come & Play this Awesome Game with Me!";
	string appUrl = "https://play.google.com/store/apps/details?id=com.example.games.junglebookrunner";
	string body = "Can you Beat My Highest Distance?";

	public static MainDriver Instance {
		get {
			return instance;
		}
	}
	string TextDataJson;
	[HideInInspector]
	public EGameMode gameMode;
	public LocalizationModel LocalizedData;

	void Awake () {

		// This runs before the singleton check, so a duplicate driver still parses the localized
		// text before it is destroyed. Only the surviving instance's LocalizedData is reachable
		// through Instance.
		LocalizedData = LoadLocalizedData (LocalizedData);
		if (instance != null && instance != this) {
			Destroy(gameObject);
			return;
		}

		instance = this;
		//Achievements ID
			achievementIds[0] = "ACHIEVEMENT_ID_1";
			achievementIds[1] = "ACHIEVEMENT_ID_2";
			achievementIds[2] = "ACHIEVEMENT_ID_3";
			achievementIds[3] = "ACHIEVEMENT_ID_4";
			achievementIds[4] = "ACHIEVEMENT_ID_5";
			achievementIds[5] = "ACHIEVEMENT_ID_6";

	}

	/// <summary>
	/// The argument's value is never read; it is overwritten by the deserialized model, and the raw
	/// JSON stays in TextDataJson.
	/// </summary>
	LocalizationModel LoadLocalizedData (LocalizationModel localizedData)
	{
		TextDataJson = FileIO.GetJSON ("LocalizedText");
		localizedData = JsonConvert.DeserializeObject<LocalizationModel> (TextDataJson);
		return localizedData;
	}


	// Use this for initialization
	void Start () {
		Application.targetFrameRate = 60;

		// A missing key defaults to 1, so sound and notifications are on at first launch. Only a
		// stored value other than 1 turns them off.
		GameData.IsSoundOn = (PlayerPrefs.GetInt("Sound", 1) == 1) ? true : false;
		Instance.audioSourceBgMusic.mute = !GameData.IsSoundOn;
		GameData.isNotifcationON = PlayerPrefs.GetInt("Notif", 1);
		// Replaces any AudioSource assigned in the Inspector with the first AudioSource on this
		// GameObject, which PauseMusic later plays.
		audioSourceOneShot  = GetComponent<AudioSource>();

		// Each counter falls back to its current field value, so the Inspector value is the
		// default until a key is saved.
		Instance.analyticsWatchVideo = PlayerPrefs.GetInt("Watch Video", Instance.analyticsWatchVideo);
		Instance.analyticsCoins = PlayerPrefs.GetInt("Coins", Instance.analyticsCoins);
		Instance.analyticsTotalPlayed = PlayerPrefs.GetInt("Total Played", Instance.analyticsTotalPlayed);

		// Clears reminders scheduled by the last pause or quit, so a new session starts with none
		// pending until the next pause schedules the set again.
		EtceteraAndroid.cancelNotification (Constants.H4);
		EtceteraAndroid.cancelNotification (Constants.H8);
		EtceteraAndroid.cancelNotification (Constants.D1);
		EtceteraAndroid.cancelNotification (Constants.D3);
		EtceteraAndroid.cancelNotification (Constants.D7);
		EtceteraAndroid.cancelNotification (Constants.D14);
		EtceteraAndroid.cancelNotification (Constants.D30);
		EtceteraAndroid.cancelAllNotifications();


		// Both fire one second after Start, and ShowLogo1 adds another second. The logo is
		// therefore shown from about second 1 to second 2, and then scene 1 starts loading.
		Invoke ("SignIn", splashHoldTime1);
		Invoke ("ShowLogo1", splashHoldTime1);
		// Start runs before Play increments sessionCount, so this reads the count from before this
		// launch's increment. Values 0 to 3 log nothing; 4 and above send the event.
		if (GameData.sessionCount > 3)
		{
			ApxorBinding.LogAppEvent ("StaticAdEvent");
		}
		// Keeps the driver and its audio sources alive through the scene load started in Play.
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// Splash step one: it shows the logo and schedules ShowLogo2 one second later, and ShowLogo2
	/// hides it and starts loading scene 1.
	/// </summary>
	public void ShowLogo1()
	{
		GLlogo.SetActive (true);
		Invoke ("ShowLogo2", splashHoldTime2);
	}
	public void ShowLogo2()
	{
		GLlogo.SetActive (false);
		Play ();
	}
 
	/// <summary>
	/// A zero time scale makes Time.deltaTime 0, so every movement scaled by it, such as obstacle
	/// and platform motion, freezes until scale 1 returns.
	/// </summary>
	void OnHideUnity(bool isGameShown)
	{
		if (!isGameShown) {
			// Pause the game - we will need to hide
			Time.timeScale = 0;
		} else {
			// Resume the game - we're getting focus again
			Time.timeScale = 1;
		}
	}

	/// <summary>
	/// The asynchronous load of build index 1 is not awaited, so sessionCount increments before the
	/// new scene is ready.
	/// </summary>
	void Play()
	{
		Application.LoadLevelAsync (1);
		GameData.sessionCount++;
	}
	/// <summary>
	/// Unity calls this with true on pause and false on resume. Reminders are scheduled only on
	/// pause, but PlayerPrefs are flushed in both cases.
	/// </summary>
	void OnApplicationPause(bool pauseStatus){
		if(pauseStatus)
		{
			if (GameData.isNotifcationON == 1) {
				// Each call passes the delay in seconds and a Constants key. Start cancels by
				// those same keys, so each reminder needs its own key.
				_fourHrNotificationId = EtceteraAndroid.scheduleNotification(threeHr, "Jungle Book Runner", msg_h3, "Jungle Book Runner", "four-hour-note", "small_icon", "large_icon", Constants.H4);
				_eightHrNotificationId = EtceteraAndroid.scheduleNotification(eightHr, "Jungle Book Runner", msg_h8, "Jungle Book Runner", "eight-hour-note", "small_icon", "large_icon", Constants.H8);
				_oneDayNotificationId = EtceteraAndroid.scheduleNotification(oneDay, "Jungle Book Runner", msg_d1, "Jungle Book Runner", "one-day-note", "small_icon", "large_icon", Constants.D1);
				_threeDayNotificationId = EtceteraAndroid.scheduleNotification(threeDay, "Jungle Book Runner", msg_d3, "Jungle Book Runner", "three-day-note", "small_icon", "large_icon", Constants.D3);
				_sevenDayNotificationId = EtceteraAndroid.scheduleNotification(sevenDay, "Jungle Book Runner", msg_d7, "Jungle Book Runner", "seven-day-note", "small_icon", "large_icon", Constants.D7);
				_fourteenDayNotificationId = EtceteraAndroid.scheduleNotification(fourteenDay, "Jungle Book Runner", msg_d14, "Jungle Book Runner", "fourteen-day-note", "small_icon", "large_icon", Constants.D14);
				_thirtyDayNotificationId = EtceteraAndroid.scheduleNotification(thirtyDay, "Jungle Book Runner", msg_d30, "Jungle Book Runner", "thirty-day-note", "small_icon", "large_icon", Constants.D30);
			}
		}
		PlayerPrefs.Save();
	}


	void OnApplicationQuit()
	{
		if (GameData.isNotifcationON == 1) 
		{
			_fourHrNotificationId = EtceteraAndroid.scheduleNotification(threeHr, "Jungle Book Runner", msg_h3, "Jungle Book Runner", "four-hour-note", "small_icon", "large_icon", Constants.H4);
			_eightHrNotificationId = EtceteraAndroid.scheduleNotification(eightHr, "Jungle Book Runner", msg_h8, "Jungle Book Runner", "eight-hour-note", "small_icon", "large_icon", Constants.H8);
			_oneDayNotificationId = EtceteraAndroid.scheduleNotification(oneDay, "Jungle Book Runner", msg_d1, "Jungle Book Runner", "one-day-note", "small_icon", "large_icon", Constants.D1);
			_threeDayNotificationId = EtceteraAndroid.scheduleNotification(threeDay, "Jungle Book Runner", msg_d3, "Jungle Book Runner", "three-day-note", "small_icon", "large_icon", Constants.D3);
			_sevenDayNotificationId = EtceteraAndroid.scheduleNotification(sevenDay, "Jungle Book Runner", msg_d7, "Jungle Book Runner", "seven-day-note", "small_icon", "large_icon", Constants.D7);
			_fourteenDayNotificationId = EtceteraAndroid.scheduleNotification(fourteenDay, "Jungle Book Runner", msg_d14, "Jungle Book Runner", "fourteen-day-note", "small_icon", "large_icon", Constants.D14);
			_thirtyDayNotificationId = EtceteraAndroid.scheduleNotification(thirtyDay, "Jungle Book Runner", msg_d30, "Jungle Book Runner", "thirty-day-note", "small_icon", "large_icon", Constants.D30);

		}
		PlayerPrefs.Save();

	}

	
	public void SignIn() {
		// Authentication runs asynchronously through Unity's Social API. The callback only logs
		// the outcome, so nothing here waits for or reacts to success.
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				Debug.Log("LOG_IN  Play Service Google");
			} else {
				Debug.Log("LOG_IN FALED Play Service Google");
			}
		});
	}
	
	public void PostScoreToLeaderBoard(int score, String LeaderBoardID)
	{
		if (Social.localUser.authenticated)
		{
		}
	}
	
	public void PostAchievement (String ID){
	}
	
	public void ShowLeaderBoard()
	{
		if (!Social.localUser.authenticated)
		{
			Debug.Log("Not signed so login");
			SignIn();
		}
	}

	public void ShowAcheivementsUI()
	{
		Social.ShowAchievementsUI();
	}

	public void ShareUniversal(int score)
	{
		Instance.appUrl = "https://www.facebook.com/ExampleGamePage/?ref=bookmarks";
		Instance.body = "I survived "+score+" meters in #Jungle Book Runner! - Can You Beat Me? @examplestudio ";
		Instance.body = Instance.body + Instance.appUrl;
		StartCoroutine(Instance.ShareAndroidMedia());
	}


	public void ShareSetting()
	{
		
		Instance.appUrl = "https://play.google.com/store/apps/details?id=com.ralsabex.Junglebookrunner";
		// Takes the score from GameData.actualScore rather than a parameter and sends text only,
		// with no screenshot.
		Instance.body = "I survived "+GameData.actualScore+" meters in #Jungle Book Runner! - Can You Beat Me? ";
		Instance.body = Instance.body + Instance.appUrl;
		StartCoroutine(Instance.ShareAndroidText());

			}


	private IEnumerator ShareAndroidText()
	{
		yield return new WaitForEndOfFrame();

		// Builds an ACTION_SEND intent through JNI. Each putExtra returns the intent, hence
		// Call<AndroidJavaObject>, and the result is discarded. The intent is started from Unity's
		// current activity.
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), Instance.subject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), "Jungle Book Runner");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), Instance.body);
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("startActivity", intentObject);
	}

	private IEnumerator ShareAndroidMedia()
	{
		// ReadPixels copies from what has been rendered, so the capture happens only after the
		// second end-of-frame wait.
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		// The texture matches the screen size. For example, 1920 × 1080 in RGB24 is 6,220,800
		// bytes before mipmaps, so Destroy frees it right after encoding.
		Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
		screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		screenTexture.Apply();
		yield return new WaitForEndOfFrame();

		byte[] bytes = screenTexture.EncodeToPNG();
		Destroy(screenTexture);
		// The same file name is reused, so each share overwrites the previous screenshot.
		string path = Application.persistentDataPath + "/MyImage.png";
		File.WriteAllBytes(path, bytes);

		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "image/*");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), Instance.subject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), "Jungle Book Runner");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), Instance.body);

		AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
		AndroidJavaClass fileClass = new AndroidJavaClass("java.io.File");
		AndroidJavaObject fileObject = new AndroidJavaObject("java.io.File", path);
		AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("fromFile", fileObject);
		// The image is attached only if the file exists; otherwise the intent still goes out with
		// the image MIME type and the text alone.
		bool fileExist = fileObject.Call<bool>("exists");
		
		if (fileExist) {
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
		}

		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("startActivity", intentObject);
	}
	private void ShareIosText()
	{
		string url = Instance.body;
	}

	public void FBConnect()
	{
	}

	public void PlayButtonSound()
	{
		// Reading the preference on every click picks up a sound setting saved by other code.
		GameData.IsSoundOn = (PlayerPrefs.GetInt("Sound", 1) == 1) ? true : false;
		if (GameData.IsSoundOn)
		{
			AudioManager.instance.PlayOneShot("buttonClick");
		}
	}

	public void PlayMenuBgMusic()
	{
		// The clip check makes repeated calls a no-op while this clip is already set. With sound
		// off the clip is still swapped but not played, so a later PauseMusic(false) starts the
		// right track.
		if (Instance.audioSourceBgMusic != null && audioSourceBgMusic.clip != menuMusic)
		{
			audioSourceBgMusic.Stop();
			audioSourceBgMusic.clip = menuMusic;
			if (GameData.IsSoundOn) {
				Instance.audioSourceBgMusic.Play ();
			}

		}
	}
	public void PlayGameOverMusic()
	{
		if (Instance.audioSourceBgMusic != null && audioSourceBgMusic.clip != gameovermusic )
		{
			audioSourceBgMusic.Stop();
			audioSourceBgMusic.clip = gameovermusic;
			if (GameData.IsSoundOn) {
				Instance.audioSourceBgMusic.Play ();
			}

		}
	}


	public void PlayGameBgMusic()
	{
		if (Instance.audioSourceBgMusic != null && audioSourceBgMusic.clip != gameMusic)
		{
			audioSourceBgMusic.Stop();
			audioSourceBgMusic.clip = gameMusic;
			if (GameData.IsSoundOn) {
				Instance.audioSourceBgMusic.Play ();
			}
		}
	}

	public void PauseMusic(bool isPause)
	{
		// Muting does not stop playback. On unmute, a source that is not playing, such as one
		// never started because sound was off, is started.
		Instance.audioSourceBgMusic.mute = isPause;
		if (!Instance.audioSourceBgMusic.mute && !Instance.audioSourceBgMusic.isPlaying) {
			Instance.audioSourceBgMusic.Play ();
		} 
		// Plays whatever clip the one-shot source holds, on both pause and resume, unless that
		// source is muted.
		if (!Instance.audioSourceOneShot.mute) {
			Instance.audioSourceOneShot.Play ();
		}
	}

	void InterstitialAdShowSucceededEvent()
	{
	}

	void InterstitialAdClickedEvent()
	{
	}

	void InterstitialAdClosedEvent()
	{
	}

	void InterstitialAdReadyEvent()
	{
	}

	void InterstitialAdOpenedEvent()
	{
	}

	void RewardedVideoAdOpenedEvent()
	{
	}

	void RewardedVideoAdClosedEvent()
	{
	}

	void RewardedVideoAvailabilityChangedEvent(bool available)
	{
	}

	void RewardedVideoAdStartedEvent()
	{
	}

	void RewardedVideoAdEndedEvent()
	{
	}
	
}
