using UnityEngine;

/// <summary>
/// Follows the player along Z only, keeping the offset captured at Start.
/// </summary>
public class CameraScript : MonoBehaviour
{
    public Transform player;
    private Vector3 vec;

    // Use this for initialization
    void Start()
    {
        vec = transform.position - player.position;
    }

    // Update is called once per frame
    void Update()
    {
            // X and Y stay fixed, so sideways player movement does not move the camera.
            transform.position = new Vector3(transform.position.x, transform.position.y, player.position.z + vec.z);
    }
}
