/*
 * Spawns pairs of left and right meteor prefabs as special attacks and can remove the caster
 * itself. Update does nothing, so these public methods run only when other code calls them.
 */
using UnityEngine;

public class SpecialMagu : MonoBehaviour
{
    public GameObject leftMeteor;
    public GameObject rightMeteor;

    public Transform up;

    public float speed;
    public Animator animator;

    void Start()
    {
        // The Animator is fetched again at Start, replacing any reference set in the Inspector.
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        
    }

    public void SummonMeteors()
    {
        Instantiate(leftMeteor, transform.position, Quaternion.identity);
        Instantiate(rightMeteor, transform.position, Quaternion.identity);
    }

    public void YamiLiberation()
    {
        GameObject liberance1 = Instantiate(leftMeteor, up.position, Quaternion.identity);
        // The pair is spread 3 units left and right of the up point and keeps the caster's z.
        liberance1.transform.position = new Vector3(up.transform.position.x - 3, up.transform.position.y, transform.position.z);

        GameObject liberance2 = Instantiate(rightMeteor, up.position, Quaternion.identity);
        liberance2.transform.position = new Vector3(up.transform.position.x + 3, up.transform.position.y, transform.position.z);
    }

    public void AshuraCut()
    {
        GameObject liberance1 = Instantiate(leftMeteor, up.position, Quaternion.identity);
        // This Translate runs once, at spawn: at speed 10 and 60 fps it shifts the meteor about
        // 0.17 units.
        liberance1.transform.Translate(-Vector2.right * speed * Time.deltaTime);

        GameObject liberance2 = Instantiate(rightMeteor, up.position, Quaternion.identity);
        liberance2.transform.Translate(Vector2.right * speed * Time.deltaTime);
    }

    public void Destroy()
    {
        // Removes the whole caster object, not only this component.
        Destroy(gameObject);
    }
}
