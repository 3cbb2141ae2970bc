/*
 * Coroutine that downloads an image with WWW and waits until it is done. It then wraps the whole
 * texture in a centre-pivot sprite and assigns that sprite to the given Image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public static class Tools
{
    public static IEnumerator LoadImage(string url,UnityEngine.UI.Image img)
    {
        WWW www = new WWW(url);
        while (!www.isDone)
        {
            yield return www;
        }
        Texture2D texture = www.texture;
        www.Dispose();
        Sprite sp = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        img.sprite = sp;
    }
}
