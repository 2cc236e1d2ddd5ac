/*
 * Checks the yard games in scene 1: choosing, switching and removing a game with its pads, Molkky
 * scoring, the throwing wall, the win and reset keys, and the prize spawner. Scores are read from
 * the player's PlayerScore and from the shown score text.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Reads the running score from the PlayerScore component on Player.
    /// </summary>
    static int Score(Play p) => p.Get<PlayerScore>("Player").Score;

    [Fact]
    public void Job22_PadsChooseSwitchAndRemoveTheGame()
    {
        var p = new Play(1);
        // The Molkky pad spawns the game and sets the board, the rules and a score of 0.
        Assert.Contains("♪ Games", p.Do("move RightHand MolkkyPad", "wait 0.1"));
        Assert.NotNull(p.Obj("Molkky(Clone)"));
        Assert.Equal("Mölkky", p.Get<TextMesh>("GameBoard").text);
        Assert.StartsWith("Throw the log to topple the pins", p.Get<TextMesh>("RuleBoard").text);
        Assert.Equal("0", p.Get<TextMesh>("ScoreText").text);

        // Switching pads removes the Molkky set, pins included, and spawns the wall.
        p.Do("move RightHand WallPad", "wait 0.1");
        Assert.Null(p.Obj("Molkky(Clone)"));
        Assert.Null(p.Obj("Pin1(Clone)"));
        Assert.NotNull(p.Obj("ThrowingWall(Clone)"));
        Assert.Equal("Throwing wall", p.Get<TextMesh>("GameBoard").text);
        Assert.StartsWith("Throw peabags", p.Get<TextMesh>("RuleBoard").text);

        // Touching the pad of the running game does not restart it. The left hand's A on the pad
        // removes the game, and a later touch brings it back.
        Assert.DoesNotContain("♪ Games", p.Do("move RightHand 0 1 -30", "move RightHand WallPad"));
        p.Do("move LeftHand WallPad", "press A left", "wait 0.1");
        Assert.Null(p.Obj("ThrowingWall(Clone)"));
        Assert.Equal("No gaem", p.Get<TextMesh>("GameBoard").text);
        p.Do("move LeftHand 0 1 -30", "move LeftHand WallPad");
        Assert.NotNull(p.Obj("ThrowingWall(Clone)"));
    }

    [Fact]
    public void Job23_MolkkyScoresPinsWinsAtExactlyFiftyAndDropsOverFifty()
    {
        var p = new Play(1);
        p.Do("key T", "wait 0.1");
        Assert.NotNull(p.Obj("Pin12(Clone)"));
        Assert.NotNull(p.Obj("Kapula(Clone)"));
        // While Pin8 still moves, nothing is scored. Once it stops, the lone toppled Pin7 scores
        // its number, 7, and is stood back up.
        p.Get<Rigidbody>("Pin8(Clone)").velocity = new Vector3(-1, 0, 0);
        p.Do("turn Pin7(Clone) 90 0 0", "wait 5");
        Assert.Equal(0, Score(p));
        p.Get<Rigidbody>("Pin8(Clone)").velocity = Vector3.zero;
        p.Do("wait 5");
        Assert.Equal(7, Score(p));
        Assert.Equal("7", p.Get<TextMesh>("ScoreText").text);
        Assert.Equal(0f, p.Obj("Pin7(Clone)").transform.eulerAngles.x);
        // Two toppled pins score 2, not their numbers, giving 7 + 2 = 9. Then 12, 11 and 10 bring
        // the score to 42.
        p.Do("turn Pin1(Clone) 90 0 0", "turn Pin2(Clone) 0 0 90", "wait 5");
        Assert.Equal(9, Score(p));
        foreach (var pin in new[] { 12, 11, 10 }) p.Do($"turn Pin{pin}(Clone) 90 0 0", "wait 5");
        Assert.Equal(42, Score(p));
        // Pin9 would make 51, which is over fifty, so the score drops to 25. Then 12 and 11 give
        // 48, and two pins reach exactly 50 and win.
        p.Do("turn Pin9(Clone) 90 0 0", "wait 5");
        Assert.Equal(25, Score(p));
        foreach (var pin in new[] { 12, 11 }) p.Do($"turn Pin{pin}(Clone) 90 0 0", "wait 5");
        Assert.Equal(48, Score(p));
        var won = p.Do("turn Pin1(Clone) 90 0 0", "turn Pin2(Clone) 90 0 0", "wait 5");
        Assert.Equal(50, Score(p));
        Assert.Contains("♪ Molkky(Clone)", won);
        Assert.Contains("♪ Victory", won);
    }

    [Fact]
    public void Job23_MolkkyKeysAndPinSounds()
    {
        var p = new Play(1);
        p.Do("key T", "wait 0.1");
        // P forces a win at 50, R resets the score to 0, and the stick hitting a pin gives that
        // pin's output.
        var won = p.Do("key P");
        Assert.Contains("♪ Victory", won);
        Assert.Equal(50, Score(p));
        p.Do("key R");
        Assert.Equal(0, Score(p));
        Assert.Contains("♪ Pin3(Clone)", p.Do("move Kapula(Clone) Pin3(Clone)"));
    }

    [Fact]
    public void Job24_ThrowingWallScoresHolesButNotHeldBagsAndWinsAtTwentyFive()
    {
        var p = new Play(1);
        p.Do("move RightHand WallPad", "move RightHand 0 1 -30", "wait 0.1");
        Assert.Equal(Color.blue, p.Get<MeshRenderer>("BlueHole").material.color);
        Assert.Equal(Color.red, p.Get<MeshRenderer>("RedHole").material.color);
        Assert.Equal(Color.green, p.Get<MeshRenderer>("GreenHole").material.color);
        // A bag in the red hole is expected at (10, 1, 36) and scores 5 after 5 seconds. A bag
        // still held in the green hole scores nothing.
        p.Do("move Peabag1(Clone) RedHole");
        Assert.Equal(new Vector3(10, 1, 36), p.Obj("Peabag1(Clone)").transform.position);
        p.Do("wait 5");
        Assert.Equal(5, Score(p));
        p.Do("grab Peabag2(Clone) right", "move RightHand GreenHole", "wait 5");
        Assert.Equal(5, Score(p));
        string won = "";
        // Four more red throws bring the score to 25 and win, and R resets it to 0.
        for (int i = 0; i < 4; i++) won += p.Do("move Peabag1(Clone) RedHole", "wait 5");
        Assert.Equal(25, Score(p));
        Assert.Contains("♪ Victory", won);
        p.Do("key R", "wait 0.1");
        Assert.Equal(0, Score(p));
    }

    [Fact]
    public void Job25_FWinsOnceAndTSpawnsMolkky()
    {
        var p = new Play(1);
        // F wins only once, and T spawns Molkky.
        Assert.Contains("♪ Victory", p.Do("key F"));
        Assert.DoesNotContain("♪ Victory", p.Do("key F"));
        p.Do("key T", "wait 0.1");
        Assert.NotNull(p.Obj("Molkky(Clone)"));
    }

    [Fact]
    public void Job26_SpawnerCopiesAndSpawnsItsPrizeOnce()
    {
        var p = new Play(1);
        // The spawned Olut is parented to the spawner. SpawnPrefab places the prize at (8, 1, -4)
        // and removes the spawner.
        p.Do("send PrizeSpawner Spawn Olut");
        Assert.Equal(p.Obj("PrizeSpawner").transform, p.Obj("Olut(Clone)").transform.parent);
        p.Do("send PrizeSpawner SpawnPrefab");
        Assert.Equal(new Vector3(8, 1, -4), p.Obj("Prize(Clone)").transform.position);
        Assert.Null(p.Obj("PrizeSpawner"));
    }
}
