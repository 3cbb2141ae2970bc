/*
 * Floating popup for a resource gain. Init shows the object and fills the count and tip labels,
 * hiding whichever part is null, and Update then drifts it upward every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetResAnim : MonoBehaviour
{
    [SerializeField]
    GameObject resItem;
    [SerializeField]
    Text txt_renCount;
    [SerializeField]
    Text txt_tipsInfo;

    public void Init(GetResAnimArgs e)
    {
        gameObject.SetActive(true);
        if (e.resCount != null)
        {
            resItem.gameObject.SetActive(true);
            txt_renCount.text = e.resCount;
        }
        else
        {
            resItem.gameObject.SetActive(false);
        }
        if (e.tipsInfo != null)
        {
            txt_tipsInfo.gameObject.SetActive(true);
            txt_tipsInfo.text = e.tipsInfo;
        }
        else
        {
            txt_tipsInfo.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        // Moves 15 times 4, that is 60 units per second, along the local y axis, scaled by frame
        // time.
        transform.Translate(new Vector2(0, 15)*Time.deltaTime*4);
    }
}
