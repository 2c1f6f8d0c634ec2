/*
 * On the level complete panel: when enabled, shows as many of its stars as the level earned.
 */
using UnityEngine;

public class starFxController : MonoBehaviour
{
    public GameObject[] stars;

    void OnEnable()
    {
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].SetActive(i < GameManager.star);
        }
    }
}
