/*
 * A spinning target. Init caches the renderer, lays the object flat, gives it an initial turn and
 * applies a random uniform scale. FixedUpdate then keeps it rotating about local y. It can disable
 * or destroy its sphere collider, forward OnDead to a child named player, and tween its material
 * colour unless it is marked dead.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;
using Sequence = DG.Tweening.Sequence;

public class Target : MonoBehaviour
{
    [SerializeField]
    float size;

    private const float MINSIZE = 1.2f;

    private const float MAXSIZE = 2.6f;

    bool isLand;
    bool isDead;
    Transform mesh;
    Renderer rend;
    private float minSize = 2.8f;
    private float maxSize = 4f;
    float sizeY = 1f;
    public float rotateSpeed = 30;
    float speedRange = 3;
    private float minRotateSpeed = 4.5f;
    private float maxRotateSpeed = 5.8f;

    public void Init()
    {
        rend = GetComponent<Renderer>();
        transform.DORotate(new Vector3(90, 0, 0), 0);
        transform.Rotate(new Vector3(0, rotateSpeed, 0));

        // Integer Random.Range(1, 8) returns 1 to 7, so the scale is 8 to 14.
        float scale = Random.Range(1, 8) + 7;
        transform.DOScale(new Vector3(scale, scale, scale), 0);
    }

    private void FixedUpdate()
    {
        // Scaling by Time.deltaTime makes rotateSpeed a rate in degrees per second.
        transform.Rotate(new Vector3(0, rotateSpeed, 0) * Time.deltaTime);
    }

    /// <summary>
    /// Disabling keeps the component so it can be re-enabled. RemoveCollider destroys it instead.
    /// </summary>
    public void UnactivingCollider()
    {
        GetComponent<SphereCollider>().enabled = false;
    }

    void RemoveCollider()
    {
        var sphereCollider = GetComponent<SphereCollider>();
        Destroy(sphereCollider);
    }

    void OnDead()
    {
        if (transform.Find("player") != null)
        {
            transform.Find("player").SendMessage("OnDead");
            Debug.Log("Destroy Player from Target");
        }
    }

    public void OnChangeColor(Color col, float dur = 0f)
    {
        if (isDead)
        {
            return;
        }

        // This tweens the shader property _MainColor over dur seconds. rend is set in Init, so
        // Init must run first.
        rend.material.DOColor(col, "_MainColor", dur);
    }

    private void OnChangeLandColor(float dur = 0.2f)
    {
        rend.material.DOComplete();
    }
}
