/*
 * Controls the player ball. Start picks a skin, either a one-time try-out skin or the saved role,
 * and shows the matching trail. PlayUp launches the ball diagonally forward and flips the side for
 * the next tap, and FixedUpdate turns forward progress into score. A collision while running ends
 * the game with a death effect and a delayed E_GameOver event.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class playerScripts : MonoBehaviour
{
    public Material[] materials = new Material[7];     //储存皮肤
    public GameObject playDeath;

    private Rigidbody _rigidbody;
    private int directX = 1;        //水平方向
    private int speed = 15;         //角色速度
    private int lastPositionZ;      //上一次的Z坐标
    private int addPositionZ;       //分数增加量
    private int index = 1;          //皮肤下标
    private int rotateSpeed = 480;    //旋转速度


    void Start()
    {
        _rigidbody = GetComponent<Rigidbody>();
        transform.DORotate(new Vector3(90, 0, 0), 0, RotateMode.Fast);
        // A pending try-out skin is used for this run only; clearing the flag here means the next
        // Start falls back to the saved role.
        if (Saver.GetIsTryUseing())
        {
            index = Saver.GetTryoutId();
            Saver.SetIsTryUseing(0);
        }
        else
        {
            index = Saver.GetRole();
        }

        // Skin ids start at 1, so index 3 uses materials[2]; an id of 0 or above the array length
        // throws IndexOutOfRangeException.
        GetComponent<Renderer>().material = materials[index - 1];
        // Children named trail1 up to trailN, for N materials, must all exist; otherwise Find
        // returns null and SetActive throws.
        for (int i = 1; i <= materials.Length; i++)
        {
            if (i == index)
            {
                transform.Find("trail" + i).gameObject.SetActive(true);
            }
            else
            {
                transform.Find("trail" + i).gameObject.SetActive(false);
            }
        }
    }

    public void PlayUp()
    {
        Singleton<Game>.Instance.Sound.PlayEffect("ChangDir");
        // The velocity uses the current direction before it is flipped. For example, with directX
        // 1 the first tap moves at (15,0,15) and the second at (-15,0,15), giving a zigzag.
        _rigidbody.velocity = new Vector3(directX * speed, 0, speed);
        directX = -1 * directX;

    }


    void FixedUpdate()
    {
        // Only skins 2, 6 and 7 spin, and their spin follows directX, which already points to the
        // next tap's side.
        if (index == 2 || index == 6 || index == 7)
        {
            transform.Rotate(new Vector3(0, rotateSpeed * directX, 0) * Time.deltaTime);      //旋转
        }
        // Score grows by the change in whole z units, e.g. z going from 10.7 to 12.2 adds 12 - 10
        // = 2. lastPositionZ starts at 0, so the first step also adds the starting whole z.
        addPositionZ = (int)transform.position.z - lastPositionZ;

        lastPositionZ = (int)transform.position.z;

        Singleton<Utilities>.Instance.UpdateScore(addPositionZ);
    }

    void OnCollisionEnter(Collision collision)
    {
        if (Singleton<Game>.Instance.state == GameState.Run)
        {
            if (collision.collider.tag == "line_side"||collision.collider.tag=="target")
            {
                Singleton<Game>.Instance.Sound.PlayEffect("Collision");
                _rigidbody.velocity = new Vector3(0, 0, 0);     //速度为0
                // The state becomes GameOver at once, so the Run check above stops later
                // collisions from repeating this.
                Singleton<Game>.Instance.state = GameState.GameOver;
                transform.gameObject.SetActive(false);
                GameObject clone=Instantiate(playDeath);
                clone.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
                // The death effect is placed at the player's position and parented under the
                // object tagged BlockManager.
                clone.transform.parent = GameObject.FindGameObjectWithTag("BlockManager").transform;
                // E_GameOver is sent half a second later rather than at once.
                Invoke("gameDead", 0.5f);

            }

        }


    }

    private void gameDead()
    {
        MVC.SendEvent("E_GameOver");
    }




}
