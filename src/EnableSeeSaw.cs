/*
 * At start, registers itself as the static instance and hides the see-saw animator, three fly
 * objects and the final obstacle; EnableSeeSawFunction shows them all again 0.35 seconds later.
 * Callers reach it through ins, so only the instance that started last is addressed.
 */
using UnityEngine;
using System;

public class EnableSeeSaw : MonoBehaviour
{
    public Animator seeSaw;
    public GameObject[] flyObjects;
    public GameObject FinalObstacle;
    /// <summary>
    /// This is set in Start, so it stays null until this object has started.
    /// </summary>
    public static EnableSeeSaw ins;

    void Start()
    {
        try
        {
            ins = this;
            if (seeSaw != null){
                seeSaw.enabled = false;
            }
            // flyObjects must hold at least three entries; a shorter or null array throws, the
            // catch swallows the error, and the later entries and FinalObstacle are left as they
            // were.
            if (flyObjects[0] != null)
            {
                flyObjects[0].SetActive(false);
            }
            if (flyObjects[1] != null)
            {
                flyObjects[1].SetActive(false);
            }
            if (flyObjects[2] != null)
            {
                flyObjects[2].SetActive(false);
            }
            if(FinalObstacle != null)
            {
                FinalObstacle.SetActive(false);
            }
        }
        catch (Exception) { }
    }

    public void EnableSeeSawFunction()
    {
        // ShowSeeSawObjects is found by its name, so renaming it breaks the delayed enable.
        Invoke("ShowSeeSawObjects", 0.35f);
    }

    /// <summary>
    /// Mirrors Start with the values set to true, so the same three-entry rule applies.
    /// </summary>
    private void ShowSeeSawObjects()
    {
        try
        {
            if (seeSaw != null)
            {
                seeSaw.enabled = true;
            }
            if (flyObjects[0] != null)
            {
                flyObjects[0].SetActive(true);
            }
            if (flyObjects[1] != null)
            {
                flyObjects[1].SetActive(true);
            }
            if (flyObjects[2] != null)
            {
                flyObjects[2].SetActive(true);
            }
            if (FinalObstacle != null)
            {
                FinalObstacle.SetActive(true);
            }
        }
        catch (Exception) { }
    }
}
