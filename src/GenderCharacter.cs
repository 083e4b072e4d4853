/*
 * Spawns the chosen character prefab at Map's start position, then removes itself.
 */
using UnityEngine;

public class GenderCharacter : MonoBehaviour
{
    public static GenderCharacter Instance;
    public GameObject male;
    public GameObject female;
    public bool playerSelected;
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
    /// <summary>
    /// playerSelected is set just before Destroy, which Unity defers to the end of the frame, so
    /// readers through Instance see it only until then.
    /// </summary>
    public void MaleSummon()
    {
        Instantiate(male,Map.instance.startPosition.transform.position,Quaternion.identity);
        playerSelected = true;
        Destroy(gameObject); 
    }
    public void FemaleSummon()
    {
        Instantiate(female, Map.instance.startPosition.transform.position, Quaternion.identity);
        playerSelected = true;
        Destroy(gameObject);
    }
    public void PlayerSelected()
    {
        playerSelected = true;
    }
}
