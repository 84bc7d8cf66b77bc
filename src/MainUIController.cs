/*
 * Runs the main menu: each button handler plays the click sound through SoundManager.Instance,
 * then shows or hides a panel, requests the level selection scene, opens a store page or quits.
 * Start shows the rating prompt on alternate launches using a counter kept in PlayerPrefs, then
 * restores music from the stored "sound" preference. The sound toggles keep sound_on and sound_off
 * in opposite states and save the choice that SetGamePlaySound reads on the next start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainUIController : MonoBehaviour
{

	public GameObject LoadingScreen, ExitScreen, RateUsScreen, sound_on, sound_off;
	public GameObject _ExitMenu;

	AudioSource _AudioSource;


	// Use this for initialization
	void Start()
	{

        // GetInt yields 0 when RateValue was never stored, so the very first launch shows the
        // prompt.
        CheckRateUsDiloge (PlayerPrefs.GetInt("RateValue"));
		_AudioSource = GetComponent<AudioSource>();
		// This uses SoundManager.Instance, which SoundManager.Awake assigns before any Start runs.
		SetGamePlaySound();



	}

	public void PlayGame() {
		SoundManager.Instance.ButtonSound ();
        AdsManager.Instance.showInterstatial();
        LoadingScreen.SetActive (true);
		SceneManager.LoadScene ("LevelSelection");	
	}
	public void ExitGame(){
		SoundManager.Instance.ButtonSound ();
		AdsManager.Instance.showInterstatial ();
		ExitScreen.SetActive (true);

	}
	public void GameCredits(){
		SoundManager.Instance.ButtonSound ();

	}
	public void RateGame() {
		SoundManager.Instance.ButtonSound ();

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.zenvobex.police.bike.chase");	
	}
	public void RateGameFromDialog() {
		SoundManager.Instance.ButtonSound ();

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.zenvobex.police.bike.chase");
		RateUsScreen.SetActive (false);
	}
	public void onLater(){
		SoundManager.Instance.ButtonSound ();

		RateUsScreen.SetActive (false);
	}
    public void Game1() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.zenvobex.hillclimbracingtuktukautorikshawtaxi20173d");
    }

    public void Game2()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.zenvobex.cartransportertrailerdrivertrucksimulator");
    }

    public void Game3()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.offroad.suv.jeep.adventure");
    }

    public void Game4()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.zenvobex.AmbulanceRescue1122");
    }
    public void OnExitYes(){
		SoundManager.Instance.ButtonSound ();

		Application.Quit();

	}
	public void OnExitNO() {
		SoundManager.Instance.ButtonSound ();

		_ExitMenu.SetActive(false);
	}

	public void onMoreGames(){
		
		SoundManager.Instance.ButtonSound ();

		Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
	}

	#region CheckRateDialog
	/// <summary>
	/// Shows the prompt only for even counts and always stores Value + 1: stored 0 shows it and
	/// saves 1, 1 skips it and saves 2, 2 shows it again, so the prompt appears every other launch.
	/// </summary>
	public void CheckRateUsDiloge(int Value){
		if (Value % 2 == 0)
		{
			RateUsScreen.SetActive(true);
		}
		PlayerPrefs.SetInt("RateValue", Value + 1);
	}
	#endregion

	public void DaillyBonusDialogue(){
	}
	public void soundoff(){
		SoundManager.Instance.ButtonSound ();

		sound_off.SetActive (true);
		sound_on.SetActive (false);
		// Restarts the first gameplay clip and stores "on", which SetGamePlaySound treats as its
		// first branch on the next start.
		SoundManager.Instance.StartGamePlaySound ();
		PlayerPrefs.SetString ("sound", "on");
	}
	public void soundon(){
		SoundManager.Instance.ButtonSound ();

		sound_off.SetActive (false);
		sound_on.SetActive (true);
		SoundManager.Instance.StopGamePlaySound ();
		PlayerPrefs.SetString ("sound", "off");
	}
	public void onBack(){

	}
	public void onExit(){
	}
	public void SetGamePlaySound(){
		// A missing key defaults to "on", so music starts unless soundon has stored "off"; each
		// branch leaves exactly one of the two toggle objects active.
		if (PlayerPrefs.GetString ("sound","on") == "on") {
			SoundManager.Instance.StartGamePlaySound ();
			sound_off.SetActive (true);
			sound_on.SetActive (false);
		} else {
			sound_off.SetActive (false);
			sound_on.SetActive (true);
		}
	}


}
