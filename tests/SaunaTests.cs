/*
 * Checks the sauna in scene 1: loading, lighting and heating the stove, the temperature dial, the
 * sauna burning down, the ladle steaming the stove, and the shower. Tests drive the game through
 * Play.Do and set stove fields such as curTemp and curHalko directly to reach a state without
 * playing up to it.
 */
using UnityEngine;
using Xunit;

public class SaunaTests
{
    [Fact]
    public void Job06_StoveLightsHeatsAndBurnsItsLogsAway()
    {
        var p = new Play(1);
        var stove = p.Get<KiuasScript>("Kiuas");
        // A match on an empty stove does not light it.
        Assert.DoesNotContain("Kiuas is on!", p.Do("move Tulitikkuaski Kiuas", "move Tulitikkuaski 0 1 -40"));
        // The axe splits the log and two pieces go into the stove, each stored as a Log copy.
        p.Do("grab Axe right", "move RightHand Halko", "move RightHand 0 1 -30", "move HalkoPiece Kiuas", "wait 0.1", "move HalkoPiece Kiuas", "wait 0.1");
        Assert.Equal(2, stove.curHalko);
        Assert.Equal("Log(Clone)", stove.logs[1].name);
        // The match lights the stove within 10.1 seconds at 30 degrees, and the Mittari stands at
        // 70 about x.
        var lit = p.Do("move Tulitikkuaski Kiuas", "wait 10.1");
        Assert.Contains("♪ Noniin", lit);
        Assert.Contains("Kiuas is on!", lit);
        Assert.Equal(30f, stove.curTemp);
        Assert.Equal(70f, p.Obj("Mittari").transform.eulerAngles.x, 2);
        // A Mittari on a dial turned 90 about y keeps that y turn while it works.
        var dial = new GameObject("Dial");
        dial.transform.rotation = Quaternion.Euler(0, 90, 0);
        dial.AddComponent<Mittari>().lampo = 50;
        p.Do("wait 0.1");
        Assert.Equal(90f, dial.transform.eulerAngles.y, 2);
        // Opening the sauna door caps the stove at 60.
        p.Do("turn SaunaDoor 0 90 0", "wait 0.02");
        Assert.Equal(60f, stove.maxTemp);
        // Two logs give a warning within 120 seconds and run out within 120 more.
        Assert.Contains("♪ HalotVahissa", p.Do("wait 120"));
        var burnt = p.Do("wait 120");
        Assert.Contains("Halot loppu", burnt);
        Assert.Contains("♪ HalotLoppu", burnt);
    }

    [Fact]
    public void Job06_FullStovePushesTheNextPieceOut()
    {
        var p = new Play(1);
        // At 8 logs the stove is full and pushes the next piece out to (11.2, 1, 12).
        p.Get<KiuasScript>("Kiuas").curHalko = 8;
        Assert.Contains("Kiuas is full", p.Do("move HalkoPiece Kiuas", "wait 0.1"));
        Assert.Equal(new Vector3(11.2f, 1, 12), p.Obj("HalkoPiece").transform.position);
    }

    [Fact]
    public void Job07_SaunaBurnsAtTwoHundredFifty()
    {
        var p = new Play(1);
        var stove = p.Get<KiuasScript>("Kiuas");
        // At 250 the sauna catches fire, burns down within 31 seconds and turns black, and the
        // stove drops to 60.
        stove.curTemp = 250;
        Assert.Contains("♪ Saunatulessa", p.Do("wait 0.1"));
        Assert.True(p.Get<ParticleSystem>("tuli").isPlaying);
        Assert.Contains("♪ SaunaPalo", p.Until("♪ SaunaPalo", 31));
        Assert.Equal(Color.black, p.Get<MeshRenderer>("sauna").material.color);
        Assert.Equal(60f, stove.curTemp);
    }

    [Fact]
    public void Job08_LadlePoursTwoBallsRefillsAndSteamsTheStove()
    {
        var p = new Play(1);
        // Tipping the ladle pours two balls in 2.2 seconds and empties it, and dipping it in the
        // Sanko refills it.
        p.Do("turn Kauha 180 0 0", "wait 2.2");
        var balls = GameObject.FindGameObjectsWithTag("VesiBallo");
        Assert.Equal(2, balls.Length);
        Assert.False(p.Get<MeshRenderer>("WaterInKauha").enabled);
        Assert.Contains("♪ KauhaAanet", p.Do("move Kauha Sanko"));
        Assert.True(p.Get<MeshRenderer>("WaterInKauha").enabled);

        var stove = p.Get<KiuasScript>("Kiuas");
        var ball = p.Obj("VesiBallo(Clone)");
        // A ball reaching a cold stove gives no steam. At 60 degrees the same touch steams, uses
        // up the ball, and brings the stove to at least 65 within 1.1 seconds.
        Assert.DoesNotContain("♪ KiuasTrigger", p.Do("move VesiBallo(Clone) KiuasTrigger"));
        stove.curTemp = 60;
        Assert.Contains("♪ KiuasTrigger", p.Do("move VesiBallo(Clone) 0 1 -40", "move VesiBallo(Clone) KiuasTrigger"));
        Assert.True(p.Get<ParticleSystem>("KiuasHoyry").isPlaying);
        Assert.True(ball == null);
        p.Do("wait 1.1");
        Assert.True(stove.curTemp >= 65f);
        // The other ball is gone within 5 more seconds.
        p.Do("wait 5");
        Assert.True(balls[1] == null);
    }

    [Fact]
    public void Job09_ShowerRunsWhileThePlayerStandsInIt()
    {
        var p = new Play(1);
        // In the shower the Player particles stop and both showers run, and stepping out reverses
        // this.
        p.Do("move Player Shower");
        Assert.False(p.Get<ParticleSystem>("Player").isPlaying);
        Assert.True(p.Get<ParticleSystem>("Vesisade1").isPlaying && p.Get<ParticleSystem>("Vesisade2").isPlaying);
        p.Do("move Player 0 1.5 -40");
        Assert.True(p.Get<ParticleSystem>("Player").isPlaying);
        Assert.False(p.Get<ParticleSystem>("Vesisade1").isPlaying || p.Get<ParticleSystem>("Vesisade2").isPlaying);
    }
}
