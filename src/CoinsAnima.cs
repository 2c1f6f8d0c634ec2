/*
 * The coins that fly to the menu's coin counter when a reward is added.
 */
using UnityEngine;

public class CoinsAnima : MonoBehaviour
{
    public static CoinsAnima instance;
    public GameObject coin;

    void Awake()
    {
        instance = this;
    }

    public static void LaunchCoinAnimation()
    {
        instance.coin.SetActive(true);
        instance.GetComponent<Animator>().SetTrigger("play");
        MainMenu.Instance.CoinsSounds.Play();
    }
}
