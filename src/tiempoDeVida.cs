/*
 * Destroys its game object tiempoDeVida seconds after Start; 2 gives two seconds.
 */
using UnityEngine;

public class TiempoDeVida : MonoBehaviour
{
    public static TiempoDeVida instance;

    public float tiempoDeVida;

    void Start()
    {
        Destroy(gameObject, tiempoDeVida);  
    }

    void Update()
    {
        
    }

}
