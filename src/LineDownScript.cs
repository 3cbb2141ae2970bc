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
            // The target's manager is its parent; it makes a new target ahead for this one.
            collision.transform.parent.SendMessage("DisposeTarget", collision.gameObject);
            Destroy(collision.gameObject);
        }
    }
}
