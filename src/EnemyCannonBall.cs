using UnityEngine;

public class EnemyCannonBall : MonoBehaviour
{
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The ball always moves in the object's local +x; it never reads the enemy direction.
        transform.Translate(Vector2.right * speed * Time.deltaTime);
    }

    public void Destroy()
    {
        Destroy(this.gameObject);
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "PlayerAtk")
        {
            Destroy();
        }
    }


}
