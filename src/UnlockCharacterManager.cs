using UnityEngine;

/// <summary>
/// Holds the unlock count in a static field, so it outlives any single manager.
/// </summary>
public class UnlockCharacterManager : MonoBehaviour
{
    public static UnlockCharacterManager instance;

    public static int charactersIDList;

    public void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void AddCharacter()
    {
        // Each pickup raises the highest selectable character index by one.
        charactersIDList++;
    }

    public void InvokePlayer()
    {
        
    }

    public void InvekeEnemy()
    {
    
    }

}
