using UnityEngine;

public class RightMaguMeteor : MonoBehaviour
{
    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves diagonally down and right at speed on both axes, about 1.41 times speed overall.
        transform.Translate(Vector2.right * speed * Time.deltaTime);
        transform.Translate(-Vector2.up * speed * Time.deltaTime);
    }
}
