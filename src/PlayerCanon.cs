/*
 * Moves a shot horizontally each frame in the direction ShipCanon.instance held when the shot
 * spawned: 1 moves it left, 2 moves it right, and any other value leaves it still.
 */
using UnityEngine;

public class PlayerCanon : MonoBehaviour
{
    public float speed;
    public int direction;

    void Start()
    {
        direction = ShipCanon.instance.direction;
    }
    void Update()
    {
        {
            if (direction == 1)
            {
                transform.Translate(-Vector2.right * speed * Time.deltaTime);
            }
            else if (direction == 2)
            {
                transform.Translate(Vector2.right * speed * Time.deltaTime);
            }
        }
    }
}
