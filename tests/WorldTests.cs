/*
 * Checks the world rather than the round flow: blocks and scenery recycled ahead of the player,
 * target layout and the Target and TargetManager calls, the camera follow, the saved role's look
 * and the debug buttons. Zs gives the z of a tagged object's children in sorted order. Fly lifts
 * the player high above the road, so a test can jump it forward without collisions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : World
{
    static float[] Zs(string tag, bool local = false)
    {
        // Sorted so that recycled children can be compared with a fixed list whatever their
        // sibling order.
        return GameObject.FindGameObjectWithTag(tag).transform.Cast<Transform>()
            .Select(t => local ? t.localPosition.z : t.position.z).OrderBy(z => z).ToArray();
    }

    static void Fly(float z)
    {
        // High above the road, so nothing is hit on the way.
        Player.transform.position = new Vector3(0, 50, z);
        // Gives the managers time to react to the new z.
        Run(0.04f);
    }

    [Fact]
    public void BlocksAndSceneryAreRecycledAheadOfThePlayer()
    {
        Launch();
        // Five blocks, 55 apart from z 0.
        Assert.Equal(new float[] { 0, 55, 110, 165, 220 }, Zs("BlockManager"));
        // Scenery tiles lie 102.4 apart in local space; rounding to one decimal absorbs float
        // error.
        Assert.Equal(new[] { 0, 102.4f, 204.8f, 307.2f, 409.6f }, Zs("SpriteManager", true).Select(z => (float) System.Math.Round(z, 1)));
        var scenery = GameObject.FindGameObjectWithTag("SpriteManager").transform;
        Run(0.5f);
        Assert.Equal(0, scenery.position.z);

        StartRound();
        Fly(54);
        Assert.Equal(5, Zs("BlockManager").Length);
        Assert.Equal(0, Zs("BlockManager")[0]);
        Fly(56);
        // Passing 55 moves the block at 0 to 220 + 55 = 275.
        Assert.Equal(new float[] { 55, 110, 165, 220, 275 }, Zs("BlockManager"));

        Run(1f);
        Assert.InRange(scenery.position.z, 5f, 6f);
        // Going 111 past the scenery origin passes its second tile at 102.4, so the first tile
        // moves to 409.6 + 102.4 = 512 and the lowest is now 102.4.
        Fly(scenery.position.z + 111);
        Assert.Equal(5, scenery.childCount);
        Assert.InRange(Zs("SpriteManager", true)[0], 102f, 103f);
        Assert.InRange(Zs("SpriteManager", true)[4], 511f, 513f);
    }

    [Fact]
    public void TargetsSpinAheadAtRandomSidesAndCanBeReplacedHitAndColoured()
    {
        Launch();
        var manager = Object.FindObjectOfType<TargetManager>();
        var targets = manager.transform.Cast<Transform>().ToArray();
        Assert.Equal(15, targets.Length);
        var zs = targets.Select(t => t.position.z).ToArray();
        Assert.InRange(zs[0], 20f, 24f);
        // Each target lies 18 to 22 ahead of the previous one.
        for (int i = 1; i < zs.Length; i++) Assert.InRange(zs[i] - zs[i - 1], 18f, 22f);
        // x stays outside the middle band between -1 and 1.
        Assert.All(targets, t => Assert.True(t.position.x <= -1 && t.position.x >= -13 || t.position.x >= 1 && t.position.x <= 11));
        Assert.All(targets, t => Assert.InRange(t.localScale.x, 8f, 14f));
        float turn = targets[0].eulerAngles.y;
        Run(0.5f);
        Assert.NotEqual(turn, targets[0].eulerAngles.y);

        manager.DisposeTarget(targets[0].gameObject);
        Assert.Equal(15, manager.TotalTargets.Count);
        // Disposing keeps 15 tracked and places PassPosZ one spacing past the last target.
        Assert.InRange(manager.PassPosZ - zs[14], 18f, 22f);

        manager.CreatCyrstal(targets[1].gameObject, targets[2].gameObject);
        Run(0.02f);
        // The crystal appears at the first argument's position.
        Assert.Equal(targets[1].position, GameObject.Find("Crystal(Clone)").transform.position);

        var target = targets[3].GetComponent<Target>();
        target.OnChangeColor(Color.gray, 0.1f);
        Run(0.2f);
        Assert.Equal(Color.gray, target.GetComponent<Renderer>().material.GetColor("_MainColor"));
        target.UnactivingCollider();
        Assert.False(target.GetComponent<SphereCollider>().enabled);

        var child = new GameObject("player");
        child.transform.SetParent(targets[4]);
        // The probe on a child records whether OnDead reaches it.
        var seen = child.AddComponent<DeadProbe>();
        targets[4].SendMessage("OnDead");
        Assert.True(seen.dead);

        var line = Object.FindObjectOfType<LineDownScript>().transform;
        float last = manager.PassPosZ;
        // A target placed on the line is destroyed within 0.04 s and replaced, so 15 live targets
        // remain and PassPosZ moves one spacing.
        targets[5].position = line.position;
        Run(0.04f);
        Assert.True(targets[5] == null);
        Assert.Equal(15, manager.TotalTargets.Cast<GameObject>().Count(t => t != null));
        Assert.InRange(manager.PassPosZ - last, 18f, 22f);
        var made = (GameObject) manager.TotalTargets[14];
        // The gray given to targets[3] must not show on an untouched target, a newly made one or
        // m_target.
        Assert.All(new[] { targets[6].gameObject, made, manager.m_target },
            t => Assert.NotEqual(Color.gray, t.GetComponent<Renderer>().material.GetColor("_MainColor")));
    }

    /// <summary>
    /// Sets dead when an OnDead message reaches its GameObject.
    /// </summary>
    class DeadProbe : MonoBehaviour
    {
        public bool dead;
        void OnDead() { dead = true; }
    }

    [Fact]
    public void CameraFollowsThePlayerAlongZOnly()
    {
        Launch();
        var camera = Object.FindObjectOfType<CameraScript>().transform;
        var offset = camera.position - Player.transform.position;
        StartRound();
        Run(0.5f);
        // The camera keeps its starting z offset to within three decimals, while x and y stay at 0
        // and 20.
        Assert.Equal(Player.transform.position.z + offset.z, camera.position.z, 3);
        Assert.Equal(0, camera.position.x);
        Assert.Equal(20, camera.position.y);
    }

    [Fact]
    public void PlayerWearsTheSavedRolesMaterialAndOnlyItsTrail()
    {
        PlayerPrefs.SetInt("S_Role", 3);
        Launch();
        Run(0.02f);
        Assert.Equal("role3", Player.GetComponent<Renderer>().material.name);
        // Of the player's children, only trail3 is active.
        Assert.Equal(new[] { "trail3" }, Player.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
    }

    [Fact]
    public void DebugButtonsAddScoreCoinAndAPooledBlock()
    {
        Launch(2);
        Click("Debug/AddScore");
        Assert.Equal(1, Model.Score);
        Click("Debug/AddCoin");
        Assert.Equal(3, SavedCoins);
        Assert.Equal("3", Text("Coin/CoinText"));

        Click("Debug/AddBlock");
        var items = Object.FindObjectOfType<ItemManager>().transform;
        var block = items.GetChild(0).gameObject;
        // The "(Clone)" suffix is stripped before checking the prefix.
        Assert.StartsWith("Block", block.name.Replace("(Clone)", ""));
        Assert.True(block.activeInHierarchy);
        Run(1.04f);
        // After 1.04 s the block is deactivated and no longer under ItemManager.
        Assert.False(block.activeSelf);
        Assert.Equal(0, items.childCount);
        string name = System.Array.Find(Game.ObjectPool.prefabs, p => block.name.StartsWith(p.name)).name;
        // Spawning by the matching prefab's name returns the same instance, so the block is
        // reused.
        Assert.Same(block, Game.ObjectPool.Spawn(name));
    }
}
