using UnityEngine;

/// <summary>
/// Shows a news panel for 5 money when E is pressed while in range and the panel is closed; the
/// charge has no balance check, so money can go below zero.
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
        if (collision.tag == "Player" && Input.GetKey(KeyCode.E) && !news.activeSelf)
        {
            PlayerStats.Instance.money -= 5;
            news.SetActive(true);
        }
    }

    /// <summary>
    /// E is read as held, since physics steps and frames don't line up one to one; while the panel is
    /// open nothing more is charged.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player" && Input.GetKey(KeyCode.E) && !news.activeSelf)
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
