/*
 * Marks a checkpoint as reached when a Player-tagged collider enters its trigger. It stores its
 * own position in GameManager as the respawn point, tints its renderer, turns the HUD markers
 * green and records the checkpoint number in the static lastCheckPoint. Static fields keep their
 * values when instances go away, so lastCheckPoint is still set when later instances run Start.
 * After a respawn in level 20 or later, Start uses it to show the checkpoint already reached as
 * green and inert.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class Checkpoint : MonoBehaviour {
	
	public GameObject motorcyclePrefab;
    public Renderer objectToChangeColor;
	
	public Color activatedColor = Color.green;
	private AudioSource audioSource;
	string tagToCheck = "Player";

	//instance
	public static Checkpoint inst;
	static GameObject moto;
    /// <summary>
    /// Position of this checkpoint in the level, 1 to 5; 0 matches none of the blocks below.
    /// </summary>
    public int cp = 0;
    static int scoreAtLastPoint;
    public static int lastCheckPoint;
    void Awake()
	{
		 // Every checkpoint assigns itself here, so inst ends up as whichever instance ran Awake
		 // last.
		 inst = this;
	}

	void Start(){
		audioSource = GetComponent<AudioSource> ();
        // On respawn, only the checkpoint whose cp equals lastCheckPoint turns green and loses its
        // BoxCollider so it cannot fire again; with lastCheckPoint 0 none match.
        if (GameManager.isRespawn)
            if (MainMenu.CurrentLevel >= 20)
            {
                if (lastCheckPoint == 1 && cp == 1)
                {
                    objectToChangeColor.material.color = Color.green;
                    gameObject.GetComponent<BoxCollider>().enabled = false;
                }
                if (lastCheckPoint == 2 && cp == 2)
                {
                    objectToChangeColor.material.color = Color.green;
                    gameObject.GetComponent<BoxCollider>().enabled = false;

                }
                if (lastCheckPoint == 3 && cp == 3)
                {
                    objectToChangeColor.material.color = Color.green;
                    gameObject.GetComponent<BoxCollider>().enabled = false;

                }
                if (lastCheckPoint == 4 && cp == 4)
                {
                    objectToChangeColor.material.color = Color.green;
                    gameObject.GetComponent<BoxCollider>().enabled = false;

                }
                if (lastCheckPoint == 5 && cp == 5)
                {
                    objectToChangeColor.material.color = Color.green;
                    gameObject.GetComponent<BoxCollider>().enabled = false;

                }
            }
        // Caches the player bike in the static moto after 1.5 seconds, whether or not this is a
        // respawn.
        Invoke("motoEnable", 1.5f);
	}
    public void LevelStartFunnelInitilize()
    {
		

	}
	public void LevelCompleteFunnelInitilize() 
	{
		
	}

    private void motoEnable()
    {
        moto = GameManager.instance.playerBike.gameObject;
    }
    public void CheckPointColorChanger()
    {
        objectToChangeColor.material.color = activatedColor;
    }

	void OnTriggerEnter (Collider col){
		if(col.tag == tagToCheck){
            // The respawn position is saved before any marker lookup, so it is kept even if every
            // marker step below throws.
            GameManager.lastPointPosition = this.transform.position;
            objectToChangeColor.material.color = activatedColor;
            // The tests are cumulative, not exclusive: cp 3 runs the blocks for 1, 2 and 3, greens
            // three HUD markers and leaves lastCheckPoint at 3 and jungleFreeRevive at 0.
            if (cp>=1)
            {
                // Each marker is the Image on the first child of the marker's third child; if the
                // lookup throws, the exception is swallowed and the rest of that block is skipped,
                // but later blocks still run.
                try
                {
                    GameManager.instance.checkpoint1.transform.GetChild(2).GetChild(0).GetComponent<Image>().color = Color.green;
                    GameManager.jungleFreeRevive = 0;
                    lastCheckPoint = 1;

                }
                catch(Exception)
                {
                }
            }
            if (cp >= 2)
            {
                try
                {
                    GameManager.instance.checkpoint2.transform.GetChild(2).GetChild(0).GetComponent<Image>().color = Color.green;
                    lastCheckPoint=2;
                    GameManager.jungleFreeRevive = 0;

                }
                catch (Exception)
                {
                }
            }
            if (cp >= 3)
            {
                try
                {
                    GameManager.instance.checkpoint3.transform.GetChild(2).GetChild(0).GetComponent<Image>().color = Color.green;
                    GameManager.jungleFreeRevive = 0;
                    lastCheckPoint = 3;
                }
                catch (Exception)
                {
                }
            }
            if (cp >= 4)
            {
                try
                {
                    GameManager.instance.checkpoint4.transform.GetChild(2).GetChild(0).GetComponent<Image>().color = Color.green;
                    lastCheckPoint = 4;
                    GameManager.jungleFreeRevive = 0;

                }
                catch (Exception)
                {
                }
            }
            if (cp >= 5)
            {
                try
                {
                    GameManager.instance.checkpoint5.transform.GetChild(2).GetChild(0).GetComponent<Image>().color = Color.green;
                    lastCheckPoint = 5;
                    GameManager.jungleFreeRevive = 0;

                }
                catch (Exception)
                {
                }
            }
			// Plays on every Player entry, repeats included, because this trigger is never
			// disabled here.
			GameManager.instance.chechkpointsound.Play ();
		}
	}
}
