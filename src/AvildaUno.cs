/*
 * Moves a marine group to the player's x position at a fixed interval; its child animation script
 * destroys it.
 */
using UnityEngine;

public class AvildaUno : MonoBehaviour
{
    public static AvildaUno instance;

    [Header("Animation")]
    public float LP;

    [Header("Moves")]
    Transform player;

    [Header("Enemy")]
    public float tiempo;
    public float tiempoMAX;
    public SpriteRenderer theSR;

    public void Awake()
    {
        instance = this;   
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;

        Counter();      
    }
    public void Destroy()
    {
        Destroy(this.gameObject);
    }

    public void Counter()
    {
        tiempo = tiempo + Time.deltaTime;
        if(tiempo > tiempoMAX)
        {
            tiempo = 0;
            // Every tiempoMAX seconds it snaps to the player's x with y and z at zero, then
            // restarts the count.
            transform.position = new Vector3(player.position.x, 0, 0);
        }
    }
}
