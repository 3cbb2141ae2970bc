/*
 * Tests the role carousel on the end panel and the unlock panel: which roles are shown and locked,
 * how dragging changes the centred and saved role, buying for 2000 coins, random unlock and trying
 * a role for one round. Ownership and the chosen role are seeded as PlayerPrefs keys before Launch
 * and read back through Saver. Centre and Drag find and move the carousel through its Content
 * RectTransform.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoleTests : World
{
    static RectTransform Content { get { return (RectTransform) Ui("End/Role/Content").transform; } }

    /// <summary>The role box now at the centre of the carousel.</summary>
    static Transform Centre()
    {
        // Picks the box whose x plus Content's own offset is nearest zero; a box at x 160 with
        // Content at −160 is centred.
        return Content.Cast<RectTransform>().OrderBy(b => Math.Abs(b.anchoredPosition.x + Content.anchoredPosition.x)).First();
    }

    /// <summary>
    /// Presses, shifts Content by dx between two short frames, releases, then waits 1 s for the
    /// carousel to settle. Here −80 moves one role right, +80 one role left and 30 springs back.
    /// </summary>
    static void Drag(float dx)
    {
        Engine.Press();
        Run(0.04f);
        Content.anchoredPosition = Content.anchoredPosition + new Vector2(dx, 0);
        Run(0.04f);
        Engine.Release();
        Run(1f);
    }

    [Fact]
    public void CarouselShowsTheRolesAroundTheSavedOneAndDraggingMovesOneRole()
    {
        // Roles 3 and 4 are owned and role 3 is chosen. With role 1 also open, roles 2, 5, 6 and 7
        // are the four locked boxes checked below.
        PlayerPrefs.SetInt("Role_3_role3", 1);
        PlayerPrefs.SetInt("Role_4_role4", 1);
        PlayerPrefs.SetInt("S_Role", 3);
        Launch();
        PlayRound();
        Run(1f);
        var boxes = Content.Cast<Transform>().ToArray();
        Assert.Equal(7, boxes.Length);
        // The seven boxes, ordered by x, wrap around the saved role: role3 sits in the middle and
        // role7 sits left of role1.
        Assert.Equal(new[] { "role7", "role1", "role2", "role3", "role4", "role5", "role6" },
            boxes.OrderBy(b => b.localPosition.x).Select(b => b.GetComponent<Image>().sprite.name));
        Assert.Equal("role3", Centre().GetComponent<Image>().sprite.name);
        Assert.False(Centre().Find("lock").gameObject.activeSelf);
        Assert.True(boxes.Where(b => b != Centre()).Count(b => b.Find("lock").gameObject.activeSelf) == 4);
        Assert.False(Shown("End/Role/BtnBuy"));

        // Centring an owned role saves it. Centring a locked one offers buy and try but keeps the
        // saved role.
        Drag(-80);
        Assert.Equal("role4", Centre().GetComponent<Image>().sprite.name);
        Assert.False(Centre().Find("lock").gameObject.activeSelf);
        Assert.Equal(4, Saver.GetRole());

        Drag(-80);
        Assert.Equal("role5", Centre().GetComponent<Image>().sprite.name);
        Assert.True(Shown("End/Role/BtnBuy"));
        Assert.True(Shown("End/Role/BtnTry"));
        Assert.Equal(4, Saver.GetRole());

        Drag(30);
        Assert.Equal("role5", Centre().GetComponent<Image>().sprite.name);
        Drag(80);
        Drag(80);
        Assert.Equal("role3", Centre().GetComponent<Image>().sprite.name);
        Assert.Equal(3, Saver.GetRole());
    }

    [Fact]
    public void UnlockTakes2000CoinsAndRevealsTheCentredRoleAfterTheShake()
    {
        Launch(2100);
        PlayRound();
        Run(1f);
        Drag(-80);
        Assert.True(Shown("End/Role/BtnBuy"));
        Click("End/Role/BtnBuy");
        // 2100 − 2000 leaves 100, plus the one coin also seen after the round in
        // RandomUnlockOwnsAnUnownedRole.
        Assert.Equal(100 + 1, SavedCoins);
        Assert.True(Saver.GetRoleOwn(2, "role2"));
        Assert.Equal(2, Saver.GetRole());
        Assert.True(Shown("Unlock"));
        Assert.False(Shown("End/Role/BtnBuy"));
        Assert.False(Shown("Unlock/BtnPlay"));
        // The new role appears only after the shake: still empty at 1 s, then role2 and the play
        // button by 2.1 s.
        Run(1f);
        Assert.Null(Ui("Unlock/NewRole").GetComponent<Image>().sprite);
        Run(1.1f);
        Assert.Equal("role2", Ui("Unlock/NewRole").GetComponent<Image>().sprite.name);
        Assert.True(Shown("Unlock/BtnPlay"));

        Click("Unlock/BtnPlay");
        Drag(-80);
        Click("End/Role/BtnBuy");
        // With 101 coins the next buy is refused with a tip, and role 3 stays unowned.
        Assert.Contains("|金币不足，请前往商店购买", Tips());
        Assert.Equal(101, SavedCoins);
        Assert.False(Saver.GetRoleOwn(3, "role3"));
    }

    [Fact]
    public void RandomUnlockOwnsAnUnownedRole()
    {
        // Roles 2 to 6 are owned, so role 7 is the only one left. Dragging +80 from role1 centres
        // it.
        for (int id = 2; id <= 6; id++) PlayerPrefs.SetInt("Role_" + id + "_role" + id, 1);
        Launch(2000);
        PlayRound();
        Run(1f);
        Drag(80);
        // With isRandom set, the buy takes the one unowned role, 7, for 2000 of the 2001 coins.
        Ui("End/Role").GetComponent<UIRole>().isRandom = true;
        Click("End/Role/BtnBuy");
        Assert.True(Saver.GetRoleOwn(7, "role7"));
        Assert.Equal(7, Saver.GetRole());
        Assert.Equal(1, SavedCoins);

        // With every role owned, a random unlock leaves the coins untouched.
        Model.Coin = 2000;
        Canvas.GetComponent<Notification>().OnClickUnlock();
        Assert.Equal(2000, Model.Coin);
    }

    [Fact]
    public void TryingARoleWearsItForTheNextRoundOnly()
    {
        Launch();
        PlayRound();
        Run(1f);
        Drag(-80);
        Click("End/Role/BtnTry");
        Run(0.1f);
        // Trying asks for a "tryout" video and puts the game back in Wait, wearing role2's
        // material and trail, while the saved role stays 1.
        Assert.Equal(new object[] { "tryout" }, Asked("ShowVideo").Last());
        Assert.Equal(GameState.Wait, Game.state);
        Assert.Equal("role2", Player.GetComponent<Renderer>().material.name);
        Assert.True(Player.transform.Find("trail2").gameObject.activeSelf);
        Assert.Equal(1, Saver.GetRole());

        Tap();
        Run(1.5f);
        Click("End/BtnRestart");
        Run(0.1f);
        // After that round and a restart the player wears role1 again.
        Assert.Equal("role1", Player.GetComponent<Renderer>().material.name);
    }
}
