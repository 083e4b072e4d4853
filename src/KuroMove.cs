/*
 * Places the Kuro boss: each frame it turns the boss toward the player, and its Move methods
 * teleport it to one of three points or under the player when KuroAnimation.RandomMove picks one.
 * The player transform is found by tag in every Update and cached. MoveStop and MovePlayer read
 * that cached field, so they need Update to have run at least once. Destroy pays the defeat reward
 * and removes the object.
 */
using UnityEngine;

public class KuroMove : MonoBehaviour
{
    public static KuroMove Instance;
    public int move;
    public Transform Kuro;
    public Transform point1;
    public Transform point2;
    public Transform point3;
    public GameObject salida;
    private Transform player;
    
    public void Awake()
    {
        Instance = this;
    }
    void Start()
    {

    }
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        if(Kuro.transform.position.x < player.transform.position.x)
        {
            // The x scale is 1 when the player is to the right and -1 otherwise, including when
            // both x values are equal.
            Kuro.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            Kuro.localScale = new Vector3(-1, 1, 1);
        }
    }
    public void Destroy()
    {
        // The one-argument Destroy call below resolves to UnityEngine.Object.Destroy rather than
        // this method, so there is no recursion; the object is removed at the end of the frame.
        PlayerStats.Instance.doriki += 250;
        PlayerStats.Instance.bounty += 40000000;

        Destroy(this.gameObject);
    }
    public void MoveStop()
    {
        // Exact vector equality, so this only fires when the boss sits exactly on a point, as the
        // teleports leave it (under the player: at the player's x and point2's height).
        if (Kuro.position == point1.position || Kuro.position == point2.position || Kuro.position == point3.position || Kuro.position == new Vector3(player.position.x, point2.position.y))
        {
            KuroAnimation.instance.StopIDL();
        }
    }
    public void Move1()
    {
        Kuro.position = new Vector3(point1.position.x, point1.position.y);
    }
    public void Move2()
    {
        Kuro.position = new Vector3(point2.position.x, point2.position.y);
    }
    public void Move3()
    {
        // Takes point3's x with point2's height, so MoveStop's exact match against point3 only
        // holds when point2 and point3 share a y.
        Kuro.position = new Vector3(point3.position.x, point2.position.y);
    }
    public void MovePlayer()
    {
        Kuro.position = new Vector3(player.position.x, point2.position.y);
    }
}
