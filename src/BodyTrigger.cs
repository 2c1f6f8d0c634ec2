/*
 * Sits on the rider's body under the bike. The first time the rider enters the trigger tagged
 * Complete, the level is finished and GameManager shows the level complete panel. It also holds
 * the crash sounds that player plays, and the brake training's change of the bike's weight.
 */
using UnityEngine;

public class BodyTrigger : MonoBehaviour
{
    public static BodyTrigger ins;
    public static bool finish = false;
    public AudioSource bonesCrackSC, hitSC, oohCrowdSC;

    void Awake()
    {
        ins = this;
        finish = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (!finish && other.CompareTag("Complete"))
        {
            finish = true;
            GameManager.instance.isFinished = true;
            GameManager.instance.isCompleted = true;
            GameManager.instance.levelComplete();
        }
    }

    public void Level8DownTraining()
    {
        Motorcycle_Controller.instance.StopBikeeeOnBlock();
    }

    public void NormilizeWait()
    {
        Motorcycle_Controller.instance.MoveeeBikeeeOnBlock();
    }
}
