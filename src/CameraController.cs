using UnityEngine;

/// <summary>
/// Keeps the camera on the object tagged "Player", held back along z.
/// </summary>
public class CameraController : MonoBehaviour
{
    GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Looked up every frame so a replaced or respawned player is still followed.
        player = GameObject.FindGameObjectWithTag("Player");
        // The z offset of -10 keeps the player in front of the camera.
        transform.position = new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z - 10);
        
    }
}
