/*
 * Starts a level chosen on the menu, either through NewLevelSeecltion or by clicking a 3D object
 * tagged Level1 whose name is the level number. Both paths record that level's coin value, show
 * the loading panel, reset the star count to 3 and load the next scene after two seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayScript : MonoBehaviour
{
	public static PlayScript ins;

	// Use this for initialization
	void Start ()
	{
		ins = this;

		// Physics.gravity is a global physics setting, so this sets a downward pull of 10 for all
		// physics from here on.
		Physics.gravity = new Vector3 (0, -10, 0);
	}

	/// <summary>
	/// Relies on MainMenu.CurrentLevel having been set before the call, since it indexes Coins with
	/// it.
	/// </summary>
	public void NewLevelSeecltion()
	{

		MainMenu.currentLevelCoins= MainMenu.Instance.Coins[MainMenu.CurrentLevel-1];
		MainMenu.Instance.LoadingPanel.SetActive (true);
		MainMenu.Instance.LevelSelectionPanel.SetActive (false);
		Invoke ("Load", 2.0f);
		GameManager.star = 3;
		MainMenu.Instance.buttonsounds.Play ();
		
		
	}

	// Update is called once per frame
	void Update ()
	{
		try
		{
			
			Ray ray;
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			
			if (Input.GetMouseButtonUp (0)) {
				
				
				if (Physics.Raycast (ray, out hit)) {
					try
					{
						
						if(hit.collider.tag=="Level1"){
							try
							{
								// The collider name must parse as an integer: a name of 7 selects
								// index 6 of Coins. A non-numeric name throws here and is caught
								// before any panel changes.
								MainMenu.CurrentLevel = int.Parse (hit.collider.name);
								MainMenu.currentLevelCoins= MainMenu.Instance.Coins[MainMenu.CurrentLevel-1];
								MainMenu.Instance.LoadingPanel.SetActive (true);
								MainMenu.Instance.LevelSelectionPanel.SetActive (false);
								Invoke ("Load", 2.0f);
								GameManager.star = 3;
								MainMenu.Instance.buttonsounds.Play ();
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
					}
					catch(System.Exception ex)
					{
						
					}
				}
			}
		}
		catch(System.Exception ex)
		{
			
		}
		
		
	}










	/// <summary>
	/// Loads the scene that follows the active one in build order, so the gameplay scene must sit
	/// right after the menu.
	/// </summary>
	void Load ()
	{

		MainMenu.Instance.mainmenumusic.Stop ();

		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex + 1);


		try
		{

		}
		catch(System.Exception ex)
		{
		
		}



	}
}
