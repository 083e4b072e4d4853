using UnityEngine;

/// <summary>
/// Shows a news panel for 5 money each time E is pressed while in range; the charge has no balance
/// check, so money can go below zero.
/// </summary>
public class News : MonoBehaviour
{
    public GameObject news;

    void Start()
    {
        news.SetActive(false);
    }

    void Update()
    {

    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player" && Input.GetKeyDown(KeyCode.E))
        {
            PlayerStats.Instance.money -= 5;
            news.SetActive(true);
        }
    }

    /// <summary>
    /// Each E press re-charges, even while the panel is already open.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player" && Input.GetKeyDown(KeyCode.E))
        {
            PlayerStats.Instance.money -= 5;
            news.SetActive(true);
        }
    }

    public void CloseNews()
    {
        news.SetActive(false);
    }
}
