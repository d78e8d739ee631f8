using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InLevelTests
{
    [Fact]
    public void J12_HoleMovesForwardAndFollowsADragOnTheGround()
    {
        GameManager game = Game.Start();
        Transform hole = game.Player.transform;
        Material texture = game.Player.GetComponent<PlayerMovment>().Hole.GetComponent<Renderer>().material;
        game.PlayButton();
        float x = hole.position.x, offset = texture.GetTextureOffset("_MainTex").y;
        Level.Run(1);
        Assert.Equal(x + 4 / 60f, hole.position.x, 4);
        Assert.True(texture.GetTextureOffset("_MainTex").y > offset);

        // 96 pixels a unit: the camera shows 20 units over 1920 pixels.
        Pointer(540, 960, true);
        Vector3 pressed = hole.position;
        Pointer(540, 960 + 192, true);
        Assert.Equal(pressed.x, hole.position.x, 3);
        Assert.Equal(pressed.z + 2, hole.position.z, 3);
        Pointer(540, 960 + 96 * 7, true);
        Assert.Equal(5, hole.position.z);
        Pointer(540, 960 - 96 * 7, true);
        Assert.Equal(-5, hole.position.z);
        Pointer(540, 960 + 96 * 9, true);
        Assert.Equal(-5, hole.position.z);
    }

    [Fact]
    public void J13_HolePullsEnemiesWhileTheyAreInside()
    {
        GameManager game = Game.Start();
        GameObject enemy = GameObject.Find("Enemy 1");
        enemy.GetComponent<EnemyMovement>().enabled = false;
        float distance = Vector3.Distance(enemy.transform.position, game.Player.transform.position);
        Game.Hit(game.Player, "Enemy 1");
        Level.Run(10);
        Assert.Equal(9, enemy.layer);
        Assert.Equal(distance - 9 * 10 / 60f, Vector3.Distance(enemy.transform.position, game.Player.transform.position), 3);

        game.Player.SendMessage("OnTriggerExit", enemy.GetComponent<Collider>());
        Vector3 left = enemy.transform.position;
        Level.Run(10);
        Assert.Equal(10, enemy.layer);
        Assert.Equal(left, enemy.transform.position);
    }

    [Fact]
    public void J14_BallRollsAndSpinsWhileControlIsOn()
    {
        GameManager game = Game.Start();
        game.PlayButton();
        Transform ball = game.DefencePlayer.transform;
        float x = ball.position.x;
        Level.Run(30);
        Assert.Equal(x + 2, ball.position.x, 3);
        Assert.Equal(360 - 75, ball.eulerAngles.z, 1);

        game.DefencePlayer.GetComponent<DefencePlayer>().AllowControl(false);
        Vector3 stopped = ball.position;
        Level.Run(10);
        Assert.Equal(stopped, ball.position);
    }

    [Fact]
    public void J15_EnemiesWalkTheirSpotsAndWaitAtEach()
    {
        Assert.Equal(new[] { 0, 1, 2, 1, 0 }, Walk(false, 5));
        Assert.Equal(new[] { 0, 1, 2, 0 }, Walk(true, 4));
    }

    static int[] Walk(bool loop, int visits)
    {
        Game.Fresh();
        Transform[] spots = null;
        EnemyMovement enemy = null;
        Host.Layout(() =>
        {
            spots = new[] { new Vector3(0, 0, 0), new Vector3(3, 0, 0), new Vector3(3, 0, 3) }.Select(p => Level.Put("Spot", p).transform).ToArray();
            enemy = Level.Put("Enemy", Vector3.zero).AddComponent<EnemyMovement>();
            enemy.moveSpots = spots;
            enemy.speed = 3;
            enemy.startWaitTime = 0.5f;
            enemy.loop = loop;
        });
        List<int> visited = new List<int>();
        List<int> frames = new List<int>();
        for (int i = 0; i < 2000 && visited.Count <= visits; i++)
        {
            Level.Run(1);
            int at = Array.FindIndex(spots, s => Vector3.Distance(s.position, enemy.transform.position) < 0.2f);
            if (at < 0) continue;
            if (visited.Count == 0 || visited[^1] != at)
            {
                visited.Add(at);
                frames.Add(0);
            }
            frames[^1]++;
        }
        Assert.All(frames.Take(visits), f => Assert.True(f >= 30));
        return visited.Take(visits).ToArray();
    }

    [Fact]
    public void J16_PowerBarFillsHoldsAndEmptiesAfterTheAnimation()
    {
        GameManager game = Game.Start();
        game.PlayButton();
        Stat bar = GameObject.Find("PowerBar").GetComponent<Stat>();
        GameObject down = GameObject.Find("EnemyDown");
        Assert.Equal(6, bar.MyMaxValue);
        GameObject first = GameObject.Find("Enemy 1");
        Game.Hit(down, "Enemy 1");
        Assert.False(first.activeSelf);
        Assert.Equal(1, bar.MyCurrentValue);
        for (int i = 2; i <= 4; i++)
        {
            Game.Hit(down, "Enemy " + i);
        }
        Level.Run(1);
        Assert.Equal(6, bar.MyCurrentValue);
        Assert.True(game.Player.GetComponent<Animator>().GetBool("PowerHole"));
        Level.Run(180);
        Assert.Equal(6, bar.MyCurrentValue);

        game.Player.SendMessage("EndOfAnimation");
        Assert.Equal(0, bar.MyCurrentValue);
        Game.Hit(down, "Enemy 5");
        Game.Hit(down, "Enemy 6");
        Assert.InRange(Drain(bar), 1, 121);
        Assert.Equal(1, bar.MyCurrentValue);
        Assert.InRange(Drain(bar), 119, 121);
        Assert.Equal(0, bar.MyCurrentValue);
    }

    // Frames until the bar's value changes.
    static int Drain(Stat bar)
    {
        float value = bar.MyCurrentValue;
        int frames = 0;
        for (; bar.MyCurrentValue == value && frames < 1000; frames++)
        {
            Level.Run(1);
        }
        return frames;
    }

    [Fact]
    public void J17_AttractorPullsEnteredEnemiesAcrossThePlane()
    {
        Game.Fresh();
        AtractEnemy attractor = null;
        GameObject enemy = null, rock = null;
        Host.Layout(() =>
        {
            attractor = Level.Put("Attractor", Vector3.zero).AddComponent<AtractEnemy>();
            attractor.speed = 2;
            enemy = Level.Put("Enemy", new Vector3(3, 1, 4));
            enemy.tag = "Enemy";
            rock = Level.Put("Rock", new Vector3(3, 1, 4));
        });
        attractor.gameObject.SendMessage("OnTriggerEnter", enemy.AddComponent<Collider>());
        attractor.gameObject.SendMessage("OnTriggerEnter", rock.AddComponent<Collider>());
        Level.Run(60);
        Assert.Equal(3, Vector3.Distance(enemy.transform.position, new Vector3(0, 1, 0)), 3);
        Level.Run(120);
        Assert.True(enemy.transform.position == new Vector3(0, 1, 0));
        Assert.True(rock.transform.position == new Vector3(3, 1, 4));
    }

    [Fact]
    public void J18_FingerDragsTheObjectShowingCubeAndCoordinates()
    {
        Game.Fresh();
        GameObject body = null, cube = null;
        Text coordinates = null;
        Host.Layout(() =>
        {
            GameObject camera = Level.Put("Main Camera", new Vector3(0, 20, 0));
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>().orthographicSize = 10;
            cube = Level.Put("Cube", Vector3.zero, null, false);
            coordinates = Level.Put("Coordinates", Vector3.zero).AddComponent<Text>();
            body = Level.Put("Body", new Vector3(1, 0, 1));
            body.AddComponent<Rigidbody>().velocity = new Vector3(1, 0, 0);
            FingerMove finger = body.AddComponent<FingerMove>();
            finger.Cube = cube;
            finger.Cordonate = coordinates;
        });
        Pointer(540, 960, true);
        Assert.True(body.transform.position == new Vector3(1, 0, 1));
        Assert.True(cube.activeSelf);
        Pointer(540 + 192, 960 + 96, true);
        Assert.True(body.transform.position == new Vector3(3, 0, 2));
        Assert.Equal("(2.00, 20.00, 1.00)", coordinates.text);
        Pointer(540 + 192, 960 + 96, false);
        Assert.False(cube.activeSelf);
        Assert.True(body.GetComponent<Rigidbody>().velocity == Vector3.zero);
        Assert.True(body.transform.position == new Vector3(3, 0, 2));
    }

    [Fact]
    public void J19_RotatorsSpin()
    {
        Game.Fresh();
        Rigidbody part = null;
        rotation spinner = null;
        Host.Layout(() =>
        {
            part = Level.Put("Part", Vector3.zero).AddComponent<Rigidbody>();
            Rotating rotating = Level.Put("Rotating", Vector3.zero).AddComponent<Rotating>();
            Level.Set(rotating, "rotatingPart", part);
            rotating.speed = 10;
            spinner = Level.Put("Spinner", Vector3.zero).AddComponent<rotation>();
            spinner.yRotation = 1;
        });
        Level.Run(60);
        Assert.Equal(20, part.rotation.eulerAngles.y, 2);
        float y = spinner.transform.localEulerAngles.y;
        Assert.InRange(y, 59, 61);
        spinner.clickOff();
        Level.Run(30);
        Assert.Equal(y, spinner.transform.localEulerAngles.y, 3);
        spinner.clickOn();
        spinner.clickOn();
        Level.Run(30);
        Assert.InRange(spinner.transform.localEulerAngles.y - y, 29, 31);
    }

    [Fact]
    public void J20_ParticleAttractorsPullLiveParticles()
    {
        // speed 30 at 60 frames a second: a step of 0.5.
        Near(new Vector3(5, 0, 0), Attract<particleAttractorLinear>(new Vector3(10, 0, 0), 30, Vector3.zero)[0]);
        Vector3[] moved = Attract<particleAttractorMove>(new Vector3(10, 0, 0), 30, Vector3.zero, new Vector3(9.8f, 0, 0));
        Near(new Vector3(0.5f, 0, 0), moved[0]);
        Near(new Vector3(10, 0, 0), moved[1]);
        float half = (float)Math.Sqrt(0.5);
        Near(new Vector3(half, half, 0), Attract<particleAttractorSelf>(Vector3.zero, 30, new Vector3(1, 0, 0), new Vector3(0, 1, 0))[0]);
        Near(new Vector3(10 * half, 10 * half, 0), Attract<particleAttractorSpherical>(new Vector3(0, 10, 0), 30, new Vector3(10, 0, 0))[0]);
    }

    static Vector3[] Attract<T>(Vector3 target, float speed, params Vector3[] particles) where T : MonoBehaviour
    {
        Game.Fresh();
        ParticleSystem system = null;
        Host.Layout(() =>
        {
            T attractor = Level.Put(typeof(T).Name, Vector3.zero).AddComponent<T>();
            Level.Set(attractor, "speed", speed);
            if (typeof(T).GetField("target") != null) Level.Set(attractor, "target", Level.Put("Target", target).transform);
            system = attractor.GetComponent<ParticleSystem>();
            ParticleSystem.MainModule main = system.main;
            main.maxParticles = particles.Length;
            system.SetParticles(particles.Select(p => new ParticleSystem.Particle { position = p }).ToArray(), particles.Length);
        });
        Level.Run(1);
        ParticleSystem.Particle[] live = new ParticleSystem.Particle[particles.Length];
        system.GetParticles(live);
        return live.Select(p => p.position).ToArray();
    }

    [Fact]
    public void J21_FpsLabelShowsTheFrameRate()
    {
        Game.Fresh();
        Host.Layout(() => Level.Put("Fps", Vector3.zero).AddComponent<FPSTool>());
        Level.Run(60);
        Assert.InRange(float.Parse(GUILayout.lastLabel, CultureInfo.InvariantCulture), 58, 62);
        Level.Run(60, 1 / 30f);
        Assert.InRange(float.Parse(GUILayout.lastLabel, CultureInfo.InvariantCulture), 29, 31);
    }

    [Fact]
    public void J22_EventManagerListensDispatchesAndRemoves()
    {
        EventManager events = EventManager.GetInstance;
        int a = 0, b = 0;
        Event_CallBack first = s => a++, second = s => b++;
        events.AddEventListener("win", first);
        events.AddEventListener("win", second);
        events.AddEventListener("win", second);
        events.DispatchEvent("win");
        Assert.Equal((1, 1), (a, b));

        events.RemoveEventListener("win", first);
        events.RemoveEventListener("win", second);
        events.DispatchEvent("win");
        Assert.Equal((1, 1), (a, b));
        events.AddEventListener("win", first);
        events.DispatchEvent("win");
        Assert.Equal((2, 1), (a, b));

        events.AddEventListener("lose", second);
        events.RemoveAllEvent();
        events.DispatchEvent("win");
        events.DispatchEvent("lose");
        Assert.Equal((2, 1), (a, b));
    }

    static void Pointer(float x, float y, bool held)
    {
        Host.Pointer(new Vector3(x, y, 0), held);
        Level.Run(1);
    }

    static void Near(Vector3 expected, Vector3 actual) => Assert.True(expected == actual, expected + " != " + actual);
}
