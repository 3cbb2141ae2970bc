using UnityEngine;

public class LineDownScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Needs non-trigger colliders and at least one Rigidbody to fire.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        // Tag comparison is case-sensitive, so only "target" objects are removed.
        if (collision.collider.tag == "target")
        {
            Debug.Log("Destroy  Target 22222222");
            Destroy(collision.gameObject);
        }
    }
}
