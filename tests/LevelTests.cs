/*
 * Checks level 1's scripts against the scene that Example.Level builds. Each test loads a scene
 * name, builds the level and runs a few frames so that Awake and Start have run. It then drives
 * the level by setting health or velocity, delivering hits and edge triggers through SendMessage,
 * clicking screen points and running more frames. Play keeps the player, the enemies, the edge and
 * the camera's pointssystem for the assertions. Many assertions read the scripts' static fields
 * directly, and several tests set those fields to force a case, such as levelComplete.enemyCount
 * or gameover.enemy1check.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Example;

/// <summary>Level 1's scene, built and started as the example builds it.</summary>
public class LevelTests : Scene
{
    GameObject player;
    GameObject[] enemies;
    GameObject edge;
    pointssystem points;

    /// <summary>
    /// Loads the scene name first because the scripts branch on it: levelComplete unlocks by name,
    /// and survival seeds different counts. It then builds level 1 into that scene. Running 0.3 s
    /// gives three frames, enough for Awake, Start and the player's spawn.
    /// </summary>
    void Play(string scene = "asd")
    {
        Application.LoadLevel(scene);
        Level();
        Run(0.3f);
        player = GameObject.FindGameObjectWithTag("player");
        enemies = GameObject.FindGameObjectsWithTag("enemy");
        edge = GameObject.Find("edge");
        points = GameObject.Find("Main Camera").GetComponent<pointssystem>();
    }

    static powerScript Power(GameObject car) => car.GetComponent<powerScript>();

    /// <summary>Both enemies go over the edge; the level ends after their dead clips and the countdown.</summary>
    void Complete()
    {
        // Sends both enemies over the edge. Six seconds is 60 frames, which covers the 1.5 s dead
        // clips and then levelComplete's 3 s countdown.
        foreach (var e in enemies) edge.SendMessage("OnTriggerEnter", e.GetComponent<Collider>());
        Run(6f);
    }

    int Stars() => new[] { points.leftStar, points.MiddleStar, points.rightStar }.Count(s => s.activeSelf);

    [Fact]
    public void SpawnsTheSavedCarAndHidesTheHint()
    {
        // carsID 1 selects the second prefab, and the spawn's x of 5 is where the copy must
        // appear.
        PlayerPrefs.SetInt("carsID", 1);
        var spawn = Go("spawn");
        spawn.transform.position = new Vector3(5, 0, 0);
        spawn.AddComponent<carManager>().cars = new[] { Host.Prefab(Go("first")), Host.Prefab(Go("second")) };
        var hint = Go("hint");
        hint.tag = "yoyo";
        Run(0.2f);
        Assert.True(carManager.born);
        Assert.Null(GameObject.Find("first"));
        Assert.Equal(5, GameObject.Find("second").transform.position.x);
        // Exactly one Transform named "second" in the scene means exactly one copy was spawned.
        Assert.Single(Resources.FindObjectsOfTypeAll<Transform>(), t => t.gameObject.name == "second");
        Assert.True(hint.activeSelf);
        // The hint tagged "yoyo" is still shown at 0.2 s and hidden after about three more
        // seconds.
        Run(3f);
        Assert.False(hint.activeSelf);
    }

    [Fact]
    public void SystemsSwitchOnOnceThePlayerIsBorn()
    {
        Level();
        var spawn = GameObject.Find("spawn");
        // With the spawn inactive, its carManager never starts. born is static, so it is cleared
        // by hand here.
        spawn.SetActive(false);
        carManager.born = false;
        Run(0.3f);
        var cam = GameObject.Find("Main Camera");
        var enemy = GameObject.FindGameObjectWithTag("enemy");
        Assert.False(cam.GetComponent<pointssystem>().enabled);
        Assert.False(enemy.GetComponent<RCCAICarController>().enabled);
        spawn.SetActive(true);
        Run(0.3f);
        Assert.True(cam.GetComponent<pointssystem>().enabled && cam.GetComponent<pausething>().enabled);
        Assert.True(cam.GetComponent<levelFailed>().enabled && cam.GetComponent<levelComplete>().enabled);
        Assert.True(GameObject.Find("edge").GetComponent<gameover>().enabled);
        Assert.True(enemy.GetComponent<RCCAICarController>().enabled && enemy.GetComponent<RCCCarControllerV2>().enabled);
        Assert.False(cam.GetComponent<enableCameraThings>().enabled);
        Assert.False(GameObject.Find("edge").GetComponent<enableGameOver>().enabled);
        Assert.False(enemy.GetComponent<enabledis>().enabled);
    }

    [Fact]
    public void CountsTheTaggedEnemies()
    {
        Play();
        Assert.Equal(2, enemiesCountCheck.enemycount);
        Assert.Equal(0, enemiesCountCheck.enemy1count);
        Assert.Equal(2, levelComplete.enemyCount);
        // A count set from outside reaches playerCountScript in the next frame.
        levelComplete.enemyCount = 1;
        Run(0.1f);
        Assert.Equal(1, GameObject.Find("counts").GetComponent<playerCountScript>().enemyCount);
    }

    [Fact]
    public void SurvivalCountsAre2000()
    {
        Play("survival");
        Assert.Equal(2000, enemiesCountCheck.enemycount);
        Assert.Equal(2000, enemiesCountCheck.enemy1count);
    }

    [Fact]
    public void SlowerCarLosesItsDecrementAndHalfTheFasterSpeed()
    {
        Play();
        player.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
        enemies[0].GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 9);
        Hit(player, enemies[0]);
        // At speeds 5 and 9, the slower player loses its decrement of 25 plus half of 9, taken as
        // 4, which leaves 71. The faster enemy keeps 100.
        Assert.Equal(100 - 25 - 4, Power(player).health);
        Assert.Equal(100, Power(enemies[0]).health);
        Run(0.1f);
        // After one frame, the BI bar shows 71 of 100 health.
        Assert.Equal(0.71f, GameObject.Find("BI").GetComponent<Image>().fillAmount, 4);
    }

    [Fact]
    public void ACarBrokenByAHitExplodesOnce()
    {
        Play();
        var p = Power(enemies[0]);
        // A health of 25 is exactly one decrement, so the hit at speed 30 wrecks the car at once.
        p.health = 25;
        player.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 30);
        Hit(player, enemies[0]);
        Assert.False(enemies[0].activeSelf);
        Assert.True(p.explosion.activeSelf);
        Assert.Null(p.a.transform.parent);
        Assert.Equal(30, p.a.GetComponent<Rigidbody>().velocity.z);
        Assert.True(p.a.GetComponent<CarDestroy>().check);
        Assert.All(p.tires, t => Assert.Equal(30, t.GetComponent<Rigidbody>().velocity.z));
        Assert.Equal(25, pointssystem.carPoint);
        // A second Explode must not reset the loose parts: the body keeps the z velocity of 30 it
        // got the first time.
        p.Explode(new Collision(player));
        Assert.Equal(30, p.a.GetComponent<Rigidbody>().velocity.z);
    }

    [Fact]
    public void ACarAtZeroHealthShowsItsWreck()
    {
        Play();
        var p = Power(enemies[0]);
        // Zero health shows smoke, fire and the dead animation within one frame. wheel1 is hidden
        // while wheel8 stays visible.
        p.health = 0;
        Run(0.1f);
        Assert.True(p.smoke.activeSelf && p.fire.activeSelf);
        Assert.True(enemies[0].GetComponent<Animator>().GetBool("dead"));
        Assert.False(p.wheel1.GetComponent<MeshRenderer>().enabled);
        Assert.True(p.wheel8.GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void AKilledEnemyScoresAtTheEndOfItsDeadClip()
    {
        Play();
        Power(enemies[0]).health = 0;
        // The dead clip lasts 1.5 s. At 1.2 s the enemy is still present; by 2.0 s it is gone and
        // scored.
        Run(1.2f);
        Assert.True(enemies[0].activeSelf);
        Run(0.8f);
        Assert.False(enemies[0].activeSelf);
        Assert.Equal(25, pointssystem.carPoint);
        Assert.Equal(1, enemiesCountCheck.enemycount);
        Assert.Equal(1, levelComplete.enemyCount);
        Assert.True(GameObject.FindGameObjectWithTag("enemyImage").GetComponent<Animator>().GetBool("goup"));
    }

    [Fact]
    public void OutsideSurvivalAKillCountsOnlyWhileItsTypesCheckHolds()
    {
        Play();
        // With enemy1check off, the kill of a plain "enemy" is ignored. One retagged "enemy1",
        // with an enemy1 count of 1, still scores.
        gameover.enemy1check = false;
        Power(enemies[0]).stoppingDeadAnim();
        Assert.True(enemies[0].activeSelf);
        Assert.Equal(0, pointssystem.carPoint);
        enemies[1].tag = "enemy1";
        enemiesCountCheck.enemy1count = 1;
        Power(enemies[1]).stoppingDeadAnim();
        Assert.False(enemies[1].activeSelf);
        Assert.Equal(25, pointssystem.carPoint);
        Assert.False(gameover.enemy2check);
    }

    [Fact]
    public void InSurvivalAKillRefillsThePlayerAndAsksForTheNextCar()
    {
        Play("survival");
        Power(player).health = 40;
        // Reset because it is static; the kill should set it again.
        enemyCarManager.once = false;
        Power(enemies[0]).stoppingDeadAnim();
        Assert.Equal(100, Power(player).health);
        Assert.Equal(1, streakcounter.streakCounter);
        Assert.True(enemyCarManager.once);
        Assert.Equal(1999, enemiesCountCheck.enemycount);
        Assert.Equal(25, pointssystem.carPoint);
    }

    [Fact]
    public void ThePlayersDeathStartsTheFailedTimer()
    {
        Play();
        Power(player).stoppingDeadAnim();
        Assert.False(player.activeSelf);
        Assert.True(levelFailed.timerOnFailed);
    }

    [Fact]
    public void TheEdgeWrecksWhatGoesOver()
    {
        Play();
        edge.SendMessage("OnTriggerEnter", enemies[0].GetComponent<Collider>());
        Assert.Equal(0, Power(enemies[0]).health);
        Assert.False(enemies[0].GetComponent<RCCAICarController>().enabled);
        edge.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Assert.Equal(0, Power(player).health);
        Assert.True(levelFailed.timerOnFailed);
    }

    [Fact]
    public void OutsideSurvivalTheEdgeSparesEnemiesOnceNoneRemainOrTheirCheckIsOff()
    {
        Play();
        // Outside survival the edge must spare an enemy in two cases: when no enemies remain to
        // count, and when enemy1check is off with two enemies left. In survival the same check is
        // ignored.
        levelComplete.enemyCount = 0;
        edge.SendMessage("OnTriggerEnter", enemies[0].GetComponent<Collider>());
        levelComplete.enemyCount = 2;
        gameover.enemy1check = false;
        edge.SendMessage("OnTriggerEnter", enemies[1].GetComponent<Collider>());
        Assert.All(enemies, e => Assert.Equal(100, Power(e).health));
        Play("survival");
        gameover.enemy1check = false;
        edge.SendMessage("OnTriggerEnter", enemies[0].GetComponent<Collider>());
        Assert.Equal(0, Power(enemies[0]).health);
    }

    [Fact]
    public void NoEnemiesLeftStartsTheCompleteTimerOnce()
    {
        Play();
        levelComplete.enemyCount = 0;
        Run(0.1f);
        Assert.True(levelComplete.timerOnComplete);
        // Cleared by hand to prove that the timer is started once and not again every frame.
        levelComplete.timerOnComplete = false;
        Run(0.1f);
        Assert.False(levelComplete.timerOnComplete);
    }

    [Fact]
    public void CompletingTheLevelShowsItsPointsAndStars()
    {
        PlayerPrefs.SetInt("TotalPoints", 10);
        Play();
        // The expected points are cars 2 × 25 = 50, level 100 and health 75, for a total of 225.
        // The stored TotalPoints becomes 10 + 225 = 235.
        Complete();
        Assert.True(points.statspanel.activeSelf);
        Assert.Same(points.b, points.statspanel.GetComponent<Image>().sprite);
        Assert.True(points.statspanel.GetComponent<GUIEffects>().enabled);
        Assert.False(points.ca.enabled || points.GetComponent<pausething>().enabled);
        Assert.Equal(new[] { "50", "100", "75", "225" }, new[] { points.carPointTex, points.levelcompleteText, points.helathText, points.totalthisLevelText }.Select(t => t.text));
        Assert.Equal(3, Stars());
        Assert.Equal(235, PlayerPrefs.GetInt("TotalPoints"));
        Assert.Equal(1, PlayerPrefs.GetInt("level2"));
    }

    [Fact]
    public void AFinishAfterTheLevelTimeEarnsNoTimeStar()
    {
        Play();
        // 51 seconds is past the level's time, so the right-hand time star is not earned.
        points.timer = 51;
        Complete();
        Assert.Equal(2, Stars());
        Assert.False(points.rightStar.activeSelf);
    }

    [Fact]
    public void HealthOfFiftyOrLessEarnsNoHealthStar()
    {
        Play();
        // Health 50 loses the health star and drops the total from 225 to 187.
        Power(player).health = 50;
        Complete();
        Assert.Equal(2, Stars());
        Assert.Equal("187", points.totalthisLevelText.text);
    }

    [Fact]
    public void AFailedLevelShowsTheFailedPanelWithCarPointsOnly()
    {
        PlayerPrefs.SetInt("TotalPoints", 10);
        Play();
        Power(enemies[0]).health = 0;
        // Two seconds let enemy 0's 1.5 s dead clip finish, which scores 25.
        Run(2f);
        edge.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        // The edge starts levelFailed's 3 s countdown at once. The panel is not shown at 2.8 s and
        // is shown by 3.2 s. TotalPoints becomes 10 + 25 = 35.
        Run(2.8f);
        Assert.False(points.statspanel.activeSelf);
        Run(0.4f);
        Assert.Same(points.a, points.statspanel.GetComponent<Image>().sprite);
        Assert.Equal(new[] { "0", "25" }, new[] { points.levelcompleteText.text, points.totalthisLevelText.text });
        Assert.Equal(0, Stars());
        Assert.Equal(35, PlayerPrefs.GetInt("TotalPoints"));
    }

    [Theory]
    [InlineData("asd", 2)]
    [InlineData("asd 3", 5)]
    [InlineData("survival", 0)]
    public void CompletingALevelUnlocksOnlyTheNext(string scene, int next)
    {
        // levelComplete runs alone in a named scene. The waits of 2.8 s and then 0.4 s fall on
        // either side of its 3 s timer.
        Application.LoadLevel(scene);
        Go("camera").AddComponent<levelComplete>();
        Run(0.1f);
        levelComplete.timerOnComplete = true;
        Run(2.8f);
        Assert.False(levelComplete.isComplete);
        Run(0.4f);
        Assert.True(levelComplete.isComplete);
        // Reads levels 2 to 10. "asd" sets level2, "asd 3" sets level 3 + 2 = 5, and "survival"
        // sets none; every other key must stay 0.
        var levels = Enumerable.Range(2, 9);
        Assert.Equal(levels.Select(n => n == next ? 1 : 0), levels.Select(n => PlayerPrefs.GetInt("level" + n)));
    }

    [Fact]
    public void PauseButtonTogglesPauseOnAScaledScreen()
    {
        // This screen is 1.5 times the 1280×800 layout. The pause button's 1180..1260 × 20..100
        // scales to 1770..1890 × 30..150, which holds (1850, 100). Unscaled, x 1850 would miss the
        // button.
        Screen.width = 1920;
        Screen.height = 1200;
        Play();
        var pause = points.GetComponent<pausething>();
        Host.Click(1850, 100);
        Run(0.1f);
        Assert.True(pause.pauseCheck);
        Assert.Equal(0, Time.timeScale);
        Host.Click(1850, 100);
        Run(0.1f);
        Assert.False(pause.pauseCheck);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void OneAdPerPauseAndTheMenuButtons()
    {
        Play();
        int ads = AdsManager.Instance.videos;
        // Clicks use 1280×800 coordinates: (1220, 60) is the pause button, (790, 400) is resume,
        // (640, 400) is Replay and (490, 400) is home. Each pause asks for one more video ad.
        Host.Click(1220, 60);
        Run(0.3f);
        Assert.Equal(ads + 1, AdsManager.Instance.videos);
        Host.Click(790, 400);
        Run(0.1f);
        Assert.Equal(1, Time.timeScale);
        Host.Click(1220, 60);
        Run(0.1f);
        Assert.Equal(ads + 2, AdsManager.Instance.videos);
        Host.Click(640, 400);
        Run(0.1f);
        // Replay reloaded the scene, so the edge stays gone until Play rebuilds the level.
        Assert.Null(GameObject.Find("edge"));
        Assert.Equal(("asd", 1f), (Application.loadedLevelName, Time.timeScale));
        Play();
        Host.Click(1220, 60);
        Run(0.1f);
        Host.Click(490, 400);
        Run(0.1f);
        Assert.Equal(("mainmenu", 1f), (Application.loadedLevelName, Time.timeScale));
    }

    [Fact]
    public void StreakCounterDrawsUntilTheLevelFails()
    {
        // Static, so it is set here instead of being left over from another test.
        levelFailed.isComplete = false;
        Go("camera").AddComponent<streakcounter>();
        Run(0.1f);
        streakcounter.streakCounter = 3;
        Run(0.1f);
        Assert.Equal(new[] { "Car Destroyed:  3" }, GUI.boxes);
        levelFailed.isComplete = true;
        Run(0.1f);
        Assert.Empty(GUI.boxes);
    }

    [Fact]
    public void EachEnemyHasAHealthPanelAboveIt()
    {
        Play();
        Power(enemies[0]).health = 75;
        Run(0.1f);
        var panels = Resources.FindObjectsOfTypeAll<DepthUIScript>();
        var near = panels[0];
        var top = enemies[0].transform.position + new Vector3(0, 0.35f, 0);
        // depth is the negative distance from the camera to a point 0.35 above the car. That is
        // about -51.9 for enemy 0 at (-10, 0, 20) against about -61.6 for enemy 1 at (10, 0, 30).
        // So enemy 0's panel sorts last and is drawn on top.
        Assert.Equal(-(top - Camera.main.transform.position).magnitude, near.depth);
        Assert.Equal(Camera.main.WorldToScreenPoint(top).x, near.transform.position.x);
        // Health 75 of 100 gives a slider value of 0.75.
        Assert.Equal(0.75f, near.GetComponentInChildren<Slider>().value);
        Assert.True(near.transform.GetSiblingIndex() > panels[1].transform.GetSiblingIndex());
        // Once the car is off screen, its panel is switched off in the next frame.
        enemies[0].GetComponent<Renderer>().isVisible = false;
        Run(0.1f);
        Assert.False(near.gameObject.activeSelf);
    }
}
