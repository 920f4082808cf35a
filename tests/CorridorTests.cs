using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static, as Unity's is, so every test stays in this one class.
public class CorridorTests
{
    static void Play(int frames, params KeyCode[] keys)
    {
        Input.keys = keys.ToHashSet();
        for (int i = 0; i < frames; i++)
            Engine.Frame();
    }

    // Holds the key until the corridor wraps; returns how far each player jumped in that frame.
    static float[] Pass(GameObject[] players, KeyCode key)
    {
        for (int frame = 0; frame < 6000; frame++)
        {
            var before = players.Select(player => player.transform.position.x).ToArray();
            Play(1, key);
            var jumps = players.Select((player, i) => player.transform.position.x - before[i]).ToArray();
            if (Math.Abs(jumps[0]) > 1)
                return jumps;
        }
        throw new Exception("the corridor did not wrap");
    }

    [Fact]
    public void WalkMovesFacesAndSetsSpeed()
    {
        var player = Corridor.Build("Mnager").players[0];
        var sprite = player.GetComponent<SpriteRenderer>();
        var animator = player.GetComponent<Animator>();

        Play(60, KeyCode.LeftShift, KeyCode.A);
        // 60 frames at 1.5 units a second with shift: -37.3 - 1.5 = -38.8.
        Assert.Equal(-38.8, player.transform.position.x, 0.001);
        Assert.True(sprite.flipX);
        Assert.Equal(1.5f, animator.GetFloat("Speed"));

        Play(60, KeyCode.D);
        // Without shift the speed is 1: -38.8 + 1 = -37.8.
        Assert.Equal(-37.8, player.transform.position.x, 0.001);
        Assert.False(sprite.flipX);
        Assert.Equal(1f, animator.GetFloat("Speed"));

        Play(60);
        Assert.Equal(-37.8, player.transform.position.x, 0.001);
        Assert.False(sprite.flipX);
        Assert.Equal(0f, animator.GetFloat("Speed"));
    }

    [Fact]
    public void LeavingRightAdvancesOnlyWithNoPosterUpsideDown()
    {
        var (players, background, posters) = Corridor.Build("Mnager");
        // One frame runs first so every script's Start has run before the posters are read.
        Play(1);
        bool upsideDown = posters.Any(poster => poster.flipY);

        // Both players jump alike; the 1/60 is that frame's walking step added to the wrap.
        Assert.All(Pass(players, KeyCode.D), jump => Assert.Equal(-45.3 + 1 / 60.0, jump, 0.001));
        Assert.Equal(upsideDown ? "stage0" : "stage1", background.sprite.name);
        Assert.True(posters.Count(poster => poster.flipY) <= 1);
    }

    [Fact]
    public void LeavingLeftAdvancesOnlyWithAPosterUpsideDown()
    {
        var (players, background, posters) = Corridor.Build("Mnager");
        Play(1);
        bool upsideDown = posters.Any(poster => poster.flipY);

        Assert.All(Pass(players, KeyCode.A), jump => Assert.Equal(49.3 - 1 / 60.0, jump, 0.001));
        Assert.Equal(upsideDown ? "stage1" : "stage0", background.sprite.name);
    }

    [Theory]
    [InlineData("Mnager", "endScenes", "こんにちは\n")]
    [InlineData("SceneManagement", "EndScene", "")]
    public void WalkingByTheRuleReachesTheEndScene(string manager, string endScene, string log)
    {
        var (players, background, posters) = Corridor.Build(manager);
        Play(1);
        for (int stage = 1; stage <= 9; stage++)
        {
            // Leaves left when a poster is upside down, otherwise right; nine such passes reach
            // stage9.
            Pass(players, posters.Any(poster => poster.flipY) ? KeyCode.A : KeyCode.D);
            Assert.Equal("stage" + stage, background.sprite.name);
        }

        var output = new StringWriter();
        // Console output is captured so the managers' Debug.Log text can be compared.
        Console.SetOut(output);
        for (int frame = 0; frame < 6000 && Engine.loadedScene == null; frame++)
            Play(1, KeyCode.D);
        Assert.Equal(endScene, Engine.loadedScene);
        Assert.Equal(log, output.ToString());
        Assert.True(players[0].transform.position.x > 22);
    }
}
