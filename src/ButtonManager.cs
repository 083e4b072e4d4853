/*
 * Each frame, picks this button's sprite by comparing its character index with VSMode's
 * characterID: higher shows locked, and lower or equal shows unlocked, since the second check runs
 * last.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ButtonManager : MonoBehaviour
{
    public int character;
    public Image image;
    public Sprite unlockedSPR;
    public Sprite lockedSPR;
 
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(character >= VSMode.vSMode.characterID)
        {
            image.sprite = lockedSPR;
        }
        if(character <= VSMode.vSMode.characterID)
        {
            image.sprite = unlockedSPR;
        }
    }
}
