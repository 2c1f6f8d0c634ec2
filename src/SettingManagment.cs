/*
 * Drives the settings and reward screens. Start restores the control scheme, the sound and music
 * state, the slider volumes and the quality tick from PlayerPrefs, and the button handlers save
 * each change at once. A social reward takes three calls: FB or TW picks the platform,
 * InitilizeTwitterTimer notes when the player left, and FinalTwitterTimer grants coins only if
 * enough time passed. The social arrays use index 0 for YouTube, 1 for Facebook and 2 for Twitter.
 * The audio arrays use 0 for music and 1 for sound.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class SettingManagment : MonoBehaviour
{
	public Button[] socialMediaIcons;

	public Button[] socialMediaButtons;

	public	GameObject[] controler;

	public	GameObject[] rewardPanals;

	public	GameObject[] coinsIcons;


	public GameObject[] qualityObjects;

	public GameObject[] audioObjectsTickS;

	public static SettingManagment ins;

	public Text[] socialMediaTexts;

	public Slider[] audioSliders;


	public DateTime endTime;
	public DateTime startTime;

	public bool isFBSharing;

	public bool isTwitterSharing;


	/// <summary>
	/// The selected quality tier, from 0 to 2, which GameQuality reads after the Invoke delay.
	/// </summary>
	int qualityCount;





	/// <summary>
	/// The minimum time away from the game for a Facebook or Twitter visit to earn the reward.
	/// </summary>
	TimeSpan minimumTimeAway= TimeSpan.FromSeconds(5);

	// Use this for initialization
	void Start ()
	{
		ins = this;

		ControlInitilize ();


		OnStartChecking ();

		qualityCount = PlayerPrefs.GetInt ("qualityLevel");

		InitilizeSocialMedia ();

	}

	/// <summary>
	/// Shows only the tick that matches the saved tier. A missing key reads as 0, and any value
	/// outside 0 to 2 leaves every tick as it was.
	/// </summary>
	void OnStartChecking()
	{
		try
		{

			if(PlayerPrefs.GetInt("qualityLevel")==0)
			{
				qualityObjects[0].SetActive(true);
				qualityObjects[1].SetActive(false);
				qualityObjects[2].SetActive(false);

			}
			else if(PlayerPrefs.GetInt("qualityLevel")==1)
			{
				qualityObjects[1].SetActive(true);
				qualityObjects[0].SetActive(false);
				qualityObjects[2].SetActive(false);
			}
			else if(PlayerPrefs.GetInt("qualityLevel")==2)
			{
				qualityObjects[2].SetActive(true);
				qualityObjects[0].SetActive(false);
				qualityObjects[1].SetActive(false);
			}
		}
		catch(System.Exception ex)
		{
			
		}

	}




	/// <summary>
	/// A platform counts as claimed once its ...Clicked key is non-zero. A claimed entry is
	/// disabled, loses its coin icon and reads CLAIMED.
	/// </summary>
	void InitilizeSocialMedia()
	{

		if(PlayerPrefs.GetInt ("YouTubeClicked", 0)==0)
		{
			socialMediaButtons [0].interactable = true;
		}
		else
		{
			
			socialMediaButtons [0].interactable = false;
			socialMediaTexts[0].text="CLAIMED"; 
			coinsIcons[0].SetActive(false);
		}

		
		if(PlayerPrefs.GetInt("TwitterClicked",0)==0)
		{
			socialMediaButtons [2].interactable = true;
		}
		else
		{
			socialMediaButtons [2].interactable = false;

			coinsIcons[2].SetActive(false);
			socialMediaTexts[2].text="CLAIMED"; 
		}

		
		if(PlayerPrefs.GetInt("FacebookClicked",0)==0)
		{
			socialMediaButtons [1].interactable = true;
		}
		else
		{
			socialMediaButtons [1].interactable = false;

			coinsIcons[1].SetActive(false);
			socialMediaTexts[1].text="CLAIMED"; 
		}

		
		
		try
		{

		}
		catch(System.Exception ex)
		{
			
		}

		try
		{
			
		}
		catch(System.Exception ex)
		{
			
		}
	}

	void PauseAdSettings()
	{
	}

	public void EnableLargeBanner()
	{
		try
		{
			
		}
		catch(System.Exception ex)
		{
			
		}
		
		
		try
		{
			
		}
		catch(System.Exception ex)
		{
			
		}
	}




	/// <summary>
	/// Saves the tier at once but applies it half a second later through GameQuality, which reads
	/// the field rather than the argument.
	/// </summary>
	public void IncreaseQuality(int count)
	{
		qualityCount= count;
		PlayerPrefs.SetInt("qualityLevel",qualityCount);


		Invoke("GameQuality",0.5f);
	}



	/// <summary>
	/// Maps the three tiers onto Unity quality levels 2, 3 and 5. Passing true also applies the
	/// costly settings changes.
	/// </summary>
	void GameQuality ()
	{


		if(qualityCount==0)
		{
			QualitySettings.SetQualityLevel (2, true);
			

		}
		else if(qualityCount==1)
		{
			QualitySettings.SetQualityLevel (3, true);

			
		}
		else if(qualityCount==2)
		{
			QualitySettings.SetQualityLevel (5, true);

			
		}



	}


	void ControlInitilize ()
	{
		if (PlayerPrefs.GetInt ("control") == 0) {
			controler [0].SetActive (true);
			controler [1].SetActive (false);
		} else {
			controler [0].SetActive (false);
			controler [1].SetActive (true);
		}


		InitilizeSoundsss ();

	}


	public void SocialMediaLinks(string links)
	{
		Application.OpenURL(links);
	}
	/// <summary>
	/// Shows the success panel, marks YouTube as claimed on screen and clears both sharing flags.
	/// </summary>
	public void YT()
	{
		rewardPanals [0].SetActive (true);

		isFBSharing = false;
		isTwitterSharing = false;
		coinsIcons[0].SetActive(false);
		socialMediaTexts[0].text="CLAIMED"; 
	}
	/// <summary>
	/// FB and TW each set exactly one of the two flags, which tells FinalTwitterTimer which
	/// platform to credit.
	/// </summary>
	public void FB()
	{
		isTwitterSharing = false;
		isFBSharing = true;

	}
	public void TW()
	{

		isTwitterSharing = true;
		isFBSharing = false;
	}




	/// <summary>
	/// Must run before the player leaves for the platform, because FinalTwitterTimer measures the
	/// time away from this start.
	/// </summary>
	public void InitilizeTwitterTimer()
	{
		try
		{
			startTime= DateTime.Now;
		}
		catch(System.Exception ex)
		{
			
		}
	}

	public void FinalTwitterTimer()
	{

		endTime =DateTime.Now;

		// For example, a player who returns 7 seconds after the start has been away at least the 5
		// seconds in minimumTimeAway, so 1000 coins are added and the chosen platform is saved as
		// claimed. A return after 3 seconds shows the second reward panel instead.
		TimeSpan time = endTime - startTime;


		if (time >= minimumTimeAway) {

			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 1000);

			rewardPanals [0].SetActive (true);

			if(isTwitterSharing)
			{
				PlayerPrefs.SetInt ("TwitterClicked", 1);

				socialMediaButtons [2].interactable = false;
				coinsIcons[2].SetActive(false);
				isTwitterSharing = false;
				socialMediaTexts[2].text="CLAIMED"; 
			}
			else if(isFBSharing)
			{
				PlayerPrefs.SetInt ("FacebookClicked", 1);
				socialMediaButtons [1].interactable = false;
				coinsIcons[1].SetActive(false);
				isFBSharing = false;
				socialMediaTexts[1].text="CLAIMED"; 
			}
		} else 
		{
			rewardPanals [1].SetActive (true);


			if(isFBSharing)
			{
				// The first child of the second panel holds two alternatives, and exactly one is
				// shown, picked by the platform being shared.
				rewardPanals [1].transform.GetChild (0).transform.GetChild (1).gameObject.SetActive (true);
				rewardPanals [1].transform.GetChild (0).transform.GetChild (0).gameObject.SetActive (false);
			}
			else if(isTwitterSharing)
			{
				rewardPanals [1].transform.GetChild (0).transform.GetChild (0).gameObject.SetActive (true);
				rewardPanals [1].transform.GetChild (0).transform.GetChild (1).gameObject.SetActive (false);

			}

			// Both flags are cleared either way, so a new FB or TW call is needed before the next
			// attempt.
			isFBSharing = false;
			isTwitterSharing = false;

			


		}
	}








	/// <summary>
	/// Flips the shared sound flag and pauses or resumes all audio through AudioListener.pause. The
	/// tick at index 1 follows the new state.
	/// </summary>
	public void EnableDisableSound ()
	{
		MainMenu.soundonoff=!MainMenu.soundonoff;

		if(MainMenu.soundonoff)
		{
			AudioListener.pause= false;
			AudioListener.volume=1;
			GameManager.instance.buttonsound.Play();
			audioObjectsTickS[1].SetActive(true);

		}
		else
		{
			AudioListener.pause= true;
			audioObjectsTickS[1].SetActive(false);
			AudioListener.volume=0;
		}




	}


	/// <summary>
	/// Music means only GameManager's gamePlayeAudio source. It is paused or resumed rather than
	/// stopped, so it carries on from the same point.
	/// </summary>
	public void EnableDisableMusic ()
	{
		MainMenu.musiconoff=!MainMenu.musiconoff;
		if(MainMenu.musiconoff==true)
		{
			

			GameManager.instance. gamePlayeAudio.UnPause();
			GameManager.instance.buttonsound.Play();
			audioObjectsTickS[0].SetActive(true);
		}
		else
		{
			GameManager.instance. gamePlayeAudio.Pause();

			audioObjectsTickS[0].SetActive(false);
		}

	}






	public void InitilizeSoundsss()
	{

			try
			{
				if(MainMenu.soundonoff==true)
				{
					AudioListener.pause= false;
					audioObjectsTickS[1].SetActive(true);

				}
				else
				{
					AudioListener.pause= true;
					audioObjectsTickS[1].SetActive(false);

				}
				
				if(MainMenu.musiconoff==true)
				{

					audioObjectsTickS[0].SetActive(true);
					
				}
				else
				{

					audioObjectsTickS[0].SetActive(false);
					
				}
				
				
				// GetFloat falls back to the slider's own value, so with no saved key the two
				// match and the slider value is applied and saved. A stored 0.4 against a slider
				// at 1 moves the slider to 0.4 instead.
				if(PlayerPrefs.GetFloat("setSoundVolume",audioSliders[1].value)==audioSliders[1].value)
				{
					AudioListener.volume=audioSliders[1].value;
					PlayerPrefs.SetFloat("setSoundVolume",audioSliders[1].value);
				}
				else
				{
					audioSliders[1].value=PlayerPrefs.GetFloat("setSoundVolume");
					AudioListener.volume=audioSliders[1].value;
					
				}

			}
			catch(System.Exception ex)
			{
				
			}


		
		// This sits in its own try, so a failure in the sound half does not skip the music volume.
		try
		{
			
			if(PlayerPrefs.GetFloat("setMusicVolume",audioSliders[0].value)==audioSliders[0].value)
			{
				GameManager.instance.gamePlayeAudio.volume=audioSliders[0].value;
				PlayerPrefs.SetFloat("setMusicVolume",audioSliders[0].value);
			}
			else
			{
				audioSliders[0].value=PlayerPrefs.GetFloat("setMusicVolume");
				GameManager.instance.gamePlayeAudio.volume=audioSliders[0].value;
				
			}
			
		}
		catch(System.Exception ex)
		{
			
		}
		

	}


	/// <summary>
	/// Applies the slider value and saves it at once, so InitilizeSoundsss finds it on the next
	/// start.
	/// </summary>
	public void VolumeFunctionMusic()
	{
		try
		{			

			GameManager.instance.gamePlayeAudio.volume=audioSliders[0].value;
			PlayerPrefs.SetFloat("setMusicVolume",audioSliders[0].value);
			
		}
		catch(System.Exception ex)
		{
			
		}

	}
	public void VolumeFunctionSound()
	{
		try
		{			
			
			AudioListener.volume=audioSliders[1].value;
			PlayerPrefs.SetFloat("setSoundVolume",audioSliders[1].value);
			
		}
		catch(System.Exception ex)
		{
			
		}
		
	}



	/// <summary>
	/// Both names report control to GameManager.Buttonsargs and show one scheme: control shows the
	/// first, control1 the second. Any other name does nothing.
	/// </summary>
	public void OnControl (string btnName)
	{


		if (btnName == "control") {
			int info = PlayerPrefs.GetInt ("control");

			GameManager.instance.Buttonsargs ("control");

			controler [1].SetActive (false);
			controler [0].SetActive (true);

		} else if (btnName == "control1") {
			GameManager.instance.Buttonsargs ("control");

			controler [0].SetActive (false);
			
			controler [1].SetActive (true);
		}
		
	
	}















	/// <summary>
	/// Disables the icons of platforms already claimed, then swaps the pause panel for the settings
	/// panel. DisableSettings swaps them back.
	/// </summary>
	public	void InitilizeSettings ()
	{
		
		if (PlayerPrefs.GetInt ("YouTubeClicked", 0)==0)
		{
			socialMediaIcons [0].interactable = true;
		}
		else
		{
			socialMediaIcons [0].interactable = false;
		}

		

		if (PlayerPrefs.GetInt ("TwitterClicked", 0)==0)
		{
			socialMediaIcons [2].interactable = true;
		}
		else
		{
			socialMediaIcons [2].interactable = false;
		}

		

		if (PlayerPrefs.GetInt ("FacebookClicked", 0)==0)
		{
			socialMediaIcons [1].interactable = true;
		}
		else
		{
			socialMediaIcons [1].interactable = false;
		}
		
		GameManager.instance.LevelPausePanel.SetActive (false);
		GameManager.instance.settings.SetActive (true);

		

		try
		{
			
		}
		catch(System.Exception ex)
		{
			
		}

		try
		{
			
			
			
		}
		catch(System.Exception ex)
		{
			
		}
		
	}




	public void DisableSettings ()
	{
		
		GameManager.instance.LevelPausePanel.SetActive (true);
		GameManager.instance.settings.SetActive (false);

		
		EnableLargeBanner ();
		
	}


}
