using DG.Tweening;
using UnityEngine;

public class coinScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        // Counts only trigger contacts from the object tagged Player.
        if (other.tag == "Player")
        {
            Game.Instance.Sound.PlayEffect("Coin");
           Utilities.Instance.UptateCoin(1);
            // Destroying the coin prevents a second pickup.
            Destroy(transform.gameObject);
        }

    }

}
