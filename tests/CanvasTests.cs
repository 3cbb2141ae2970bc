/*
 * Checks the canvas effects that answer MVC events: tip texts that rise and vanish, coins that fly
 * to the Coin counter, the guide and share-award planes, and Tools.LoadImage filling an Image from
 * a file URI. Events go straight through MVC.SendEvent, time moves with Run, and results are read
 * from the UI tree.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CanvasTests : World
{
    [Fact]
    public void TipsRiseAndGoCoinsFlyAndPlanesShowAndHide()
    {
        Launch();
        MVC.SendEvent("E_TipsAnim", new GetResAnimArgs { resCount = "5", tipsInfo = "好" });
        MVC.SendEvent("E_TipsAnim", new GetResAnimArgs { tipsInfo = "只有文字" });
        // Each tip reads "count|text"; an empty count leaves just the bar and the text.
        Assert.Equal(new[] { "5|好", "|只有文字" }, Tips());
        var tip = Canvas.Cast<Transform>().First(t => t.GetComponent<GetResAnim>() != null);
        Run(1f);
        // After 1 s the tip has risen above y 250, and it is gone 1.1 s later.
        Assert.True(tip.localPosition.y > 250);
        Run(1.1f);
        Assert.Empty(Tips());

        MVC.SendEvent("E_GoldFly", 15);
        var coins = Ui("MovingCoins").transform;
        // Asking for 15 coins makes 10 flying coins. The first one's distance to the counter
        // halves between 1.1 s and 1.5 s, and all are removed by 2.7 s.
        Assert.Equal(10, coins.childCount);
        var coin = coins.GetChild(0);
        Run(1.1f);
        float far = Vector3.Distance(coin.position, Ui("Coin").transform.position);
        Run(0.4f);
        Assert.True(Vector3.Distance(coin.position, Ui("Coin").transform.position) < far / 2);
        Run(1.2f);
        Assert.Equal(0, coins.childCount);

        MVC.SendEvent("E_ShowGuide");
        Assert.True(Shown("Guide"));
        MVC.SendEvent("E_CloseGuide");
        Assert.False(Shown("Guide"));

        MVC.SendEvent("E_ShareAwardPlane");
        Assert.True(Shown("ShareAward"));
        Click("ShareAward/BtnClose");
        Assert.False(Shown("ShareAward"));
        // Closing the share award pays 100 coins with a tip that shows only the count.
        Assert.Equal(100, SavedCoins);
        Assert.Equal(new[] { "100|" }, Tips());
    }

    [Fact]
    public void LoadImageSetsAFullSizeCentredSpriteOfTheLoadedTexture()
    {
        Launch();
        var file = Path.Combine(Path.GetTempPath(), "load-image-test.png");
        // Only a PNG header is written. The assertions below expect it to load as a 37 by 21
        // texture.
        var header = new byte[] { 0x89, (byte) 'P', (byte) 'N', (byte) 'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte) 'I', (byte) 'H', (byte) 'D', (byte) 'R',
            0, 0, 0, 37, 0, 0, 0, 21, 8, 6, 0, 0, 0 };
        File.WriteAllBytes(file, header);
        var image = Ui("Coin").GetComponent<Image>();
        // Clears the sprite so the wait sees only the new load, then runs up to 100 short frames
        // until the coroutine sets one.
        void Load(string path)
        {
            image.sprite = null;
            Canvas.GetComponent<UICanvas>().StartCoroutine(Tools.LoadImage(new System.Uri(path).AbsoluteUri, image));
            for (int i = 0; i < 100 && image.sprite == null; i++)
            {
                System.Threading.Thread.Sleep(5);
                Run(0.02f);
            }
        }
        Load(file);
        Assert.Equal(37, image.sprite.texture.width);
        Assert.Equal(21, image.sprite.texture.height);
        Assert.Equal(new Rect(0, 0, 37, 21).size, image.sprite.rect.size);
        // The sprite covers the whole texture with its pivot at the centre: 37 / 2 = 18.5 and 21 /
        // 2 = 10.5.
        Assert.Equal(new Vector2(18.5f, 10.5f), image.sprite.pivot);

        // A missing file still gives an 8 by 8 sprite centred at 4,4.
        Load(file + ".missing");
        Assert.Equal(new Rect(0, 0, 8, 8), image.sprite.rect);
        Assert.Equal(new Vector2(4, 4), image.sprite.pivot);
    }
}
