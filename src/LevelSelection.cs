/*
 * Lets the player pick a level. Start clears the second child of the first UnlockLevels buttons.
 * OnLevelSelect accepts a button only while that child is inactive, greys it and calls OnPlay,
 * which saves the choice as LevelNo and loads GamePlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
	int lastno;
	public GameObject Levels;
	public GameObject Loading;
	public Sprite[] HoverImgs;
	Sprite NormelImg;

	void Start ()
	{
		lastno = 0;
		int unlocked = PlayerPrefs.GetInt ("UnlockLevels");
		NormelImg = Levels.transform.GetChild(0).gameObject.GetComponent<Image>().sprite;

		// An unset key reads as 0, so level 1 is always opened and saved.
		if (unlocked == 0) 
		{
			unlocked = 1;
			PlayerPrefs.SetInt ("UnlockLevels", 1);
		}

		for (int i = 0; i < unlocked; i++) 
		{
			Levels.transform.GetChild(i).GetChild(1).gameObject.SetActive (false);
		}
	}

	public void OnLevelSelect(int no)
	{
		
		if (!Levels.transform.GetChild(no-1).GetChild(1).gameObject.activeInHierarchy) 
		{
			
			// lastno is 1-based, with 0 meaning none; after picking level 3 it holds 3, and this
			// turns it back into child index 2.
			if (lastno != 0) {
				
				lastno -= 1;
			}

			Levels.transform.GetChild(lastno).gameObject.GetComponent<Image>().color  = Color.white;
			Levels.transform.GetChild(no-1).gameObject.GetComponent<Image>().color  = Color.grey;

			lastno = no;


			OnPlay();
		}

	}



	public void OnPlay()
	{
		if (lastno != 0) {
			
			SoundManager.Instance.ButtonSound ();
			AdsManager.Instance.showAdOnMainMenuPlayButton(2);
			Loading.SetActive (true);
			SoundManager.Instance.StopGamePlaySound ();
			PlayerPrefs.SetInt ("LevelNo", lastno);
			Time.timeScale = 1;
			Application.LoadLevel ("GamePlay");
		}
	}

	public void OnBack()
	{
		SoundManager.Instance.ButtonSound ();
		Loading.SetActive (true);
		Application.LoadLevel ("MainMenu");
	}
}
