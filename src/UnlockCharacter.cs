using UnityEngine;

/// <summary>
/// Pickup token that counts as one unlocked character when the player touches it.
/// </summary>
public class UnlockCharacter : MonoBehaviour
{
    public static UnlockCharacter Instance;

    public static int numberCharacter;

    public bool unLocked;

    public void Awake()
    {
        Instance = this;
    }
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            UnlockCharacterManager.instance.AddCharacter();
            // Destroying right away keeps OnTriggerStay2D from adding more than once.
            Destroy(gameObject);
        }
    }

}
