/*
 * Keeps a weapon attached to the player's arm by finding the GunArm-tagged object every frame and
 * making it this object's parent.
 */
using UnityEngine;

public class PlayerGunAndSword : MonoBehaviour
{
    public static PlayerGunAndSword instance;
    GameObject rightArm;
    public SpriteRenderer spr;


    public void Awake()
    {
        instance = this;
    }

    void Start()
    {

    }
    void Update()
    {
        rightArm = GameObject.FindGameObjectWithTag("GunArm");

        transform.parent = rightArm.transform;
    }
}
