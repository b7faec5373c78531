/*
 * Checks in-game props built from bare objects: the enemy spawner's order and timing, the wreck
 * cleanup timers, a prop that breaks on a player hit, and a few small helper scripts.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Example;

public class PropsTests : Scene
{
    [Fact]
    public void SurvivalSpawnerSendsTheNextOfThreeCarsAfterEachRequest()
    {
        // The cars get one-letter names so that `Spawned` can pick them out by name length.
        var cars = new[] { "a", "b", "c" }.Select(n => Host.Prefab(Go(n))).ToArray();
        Go("spawner").AddComponent<enemyCarManager>().cars = cars;
        // Concatenates every one-letter object name found, so "abca" means four spawned copies.
        string Spawned() => string.Concat(Resources.FindObjectsOfTypeAll<Transform>().Select(t => t.gameObject.name).Where(n => n.Length == 1));
        // No car appears by 1.8 s, and the first appears by 4.8 s.
        Run(1.8f);
        Assert.Equal("", Spawned());
        Run(3f);
        Assert.Equal("a", Spawned());
        for (int i = 0; i < 5; i++)
        {
            // Each request, followed by 2.2 s, should add the next car, cycling a, b, c; five
            // requests give six cars in all.
            enemyCarManager.once = true;
            Run(2.2f);
        }
        Assert.Equal("abcabc", Spawned());
        // Five more seconds with no request still bring one more car.
        Run(5f);
        Assert.Equal("abcabca", Spawned());
    }

    [Fact]
    public void WreckPartsGoAfterTheirCheck()
    {
        var body = Go("body");
        var check = body.AddComponent<CarDestroy>();
        Go("wheel").AddComponent<WHEELDESTROY>().a = body;
        Run(0.1f);
        // Setting `check` starts the cleanup: the wheel lasts past 2.8 s but is gone by 3.2 s, and
        // the body is hidden by 4.2 s.
        check.check = true;
        Run(2.8f);
        Assert.NotNull(GameObject.Find("wheel"));
        Run(0.4f);
        Assert.Null(GameObject.Find("wheel"));
        Assert.True(body.activeSelf);
        Run(1f);
        Assert.False(body.activeSelf);
    }

    [Fact]
    public void PropBreaksWhenThePlayerHitsItAfterOtherCollisions()
    {
        var prop = Go("prop");
        var e = prop.AddComponent<explodeMy>();
        e.a = Go("body", prop.transform);
        prop.transform.position = new Vector3(3, 0, 0);
        e.a.AddComponent<CarDestroy>();
        e.a.AddComponent<Rigidbody>();
        e.tires = new[] { Go("tire", prop.transform) };
        // The explosion starts inactive and is expected to appear only when the prop breaks.
        e.explosion = Go("explosion", null, false);
        var player = Go("player");
        player.tag = "player";
        // The player's z speed of 12 is expected to be passed on to both the body and the tire.
        player.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 12);
        Run(0.1f);
        Assert.Equal(3, e.explosion.transform.position.x);
        // A hit by an untagged object must leave the prop whole.
        prop.SendMessage("OnCollisionEnter", new Collision(Go("ground")));
        Assert.True(prop.activeSelf);
        Assert.False(e.explosion.activeSelf);
        prop.SendMessage("OnCollisionEnter", new Collision(player));
        Assert.False(prop.activeSelf);
        Assert.True(e.explosion.activeSelf);
        Assert.Null(e.a.transform.parent);
        Assert.Equal(12, e.a.GetComponent<Rigidbody>().velocity.z);
        Assert.True(e.a.GetComponent<CarDestroy>().check);
        var tire = e.tires[0];
        Assert.Null(tire.transform.parent);
        // Each loose tire should gain a `Rigidbody` with a mass from 700 to 799 and a
        // `WheelCollider`.
        Assert.InRange(tire.GetComponent<Rigidbody>().mass, 700, 799);
        Assert.Equal(12, tire.GetComponent<Rigidbody>().velocity.z);
        Assert.NotNull(tire.GetComponent<WheelCollider>());
    }

    [Fact]
    public void SmallHelpers()
    {
        var image = Go("image");
        var goup = image.AddComponent<Animator>();
        // A 1 s "goup" clip naming `stopMovingUp`; after 1.2 s the image is expected to be hidden
        // and the bool cleared.
        goup.SetClip("goup", 1f, "stopMovingUp");
        goup.SetBool("goup", true);
        image.AddComponent<animationGoUpFalse>();
        var loading = Go("loading").AddComponent<Animator>();
        loading.gameObject.AddComponent<animthingsloading>();
        var enemy = Go("enemy").AddComponent<EnemyScript>();
        // `HP` is expected to start equal to `maxHP`.
        enemy.maxHP = 60;
        Go("testing").AddComponent<testing>();
        Run(1.2f);
        Assert.False(image.activeSelf);
        Assert.False(goup.GetBool("goup"));
        Assert.True(loading.GetBool("hello"));
        Assert.Equal(60, enemy.HP);
        // Escape in `testing` should load "asd" and remove the testing object.
        Host.Press(KeyCode.Escape);
        Run(0.1f);
        Assert.Equal("asd", Application.loadedLevelName);
        Assert.Null(GameObject.Find("testing"));
    }
}
