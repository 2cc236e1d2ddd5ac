/*
 * Checks the cottage props in a fresh game at scene 1 for each test: the door key, grill,
 * sausages, burning logs, eating and drinking, bottles, cool box, axe, in-game menu, injuries,
 * weather, and the axe's return. Each test drives the game with command strings through Play.Do
 * and asserts on the text printed meanwhile and on fields of components found by name. Some of
 * those fields are set directly to skip ahead. Where a step moves something away and then back,
 * the return is a separate arrival at the target.
 */
using UnityEngine;
using Valve.VR.InteractionSystem;
using Xunit;

public class CottageTests
{
    [Fact]
    public void Job10_KeyOpensTheCabinDoor()
    {
        var p = new Play(1);
        // With an empty hand, touching the door must not give the ♪ CabinDoor output, and the hand
        // then leaves so the later touch is a new arrival.
        Assert.DoesNotContain("♪ CabinDoor", p.Do("move RightHand CabinDoor", "move RightHand 0 1 -30"));
        // The key is fetched before it is used up, so its destruction can be checked at the end.
        var key = p.Obj("Key");
        // Holding the key, the same touch is expected to sound the door, enable the hinge drive,
        // and show Avain and Teleport.
        Assert.Contains("♪ CabinDoor", p.Do("grab Key right", "move RightHand CabinDoor"));
        Assert.True(p.Get<CircularDrive>("DoorHinge").enabled);
        Assert.True(p.Obj("Avain").activeSelf && p.Obj("Teleport").activeSelf);
        // This uses == null because a destroyed Unity object compares equal to null while the
        // reference is still held.
        Assert.True(key == null);
    }

    [Fact]
    public void Job11_GrillLightsOnlyAfterTwoFluidBallsHeatsAndCools()
    {
        var p = new Play(1);
        var grill = p.Get<RilliScript>("Rilli");
        p.Do("move Tulitikkuaski Rilli", "move Tulitikkuaski 0 1 -40");
        Assert.False(grill.isOn);
        // A match without fluid leaves the grill off. The fluid bottle must be uncapped and upside
        // down before it pours, and after 7 seconds two balls are expected at the grill.
        Assert.Contains("♪ Noniin", p.Do("move Sytytysneste Rilli", "send Sytytysneste removeKorkki", "turn Sytytysneste 180 0 0", "wait 7"));
        Assert.Equal(2, grill.SytytysNesteBalloMaara);
        // The match then lights the grill within 7.2 seconds, at 10 degrees, with the fire shown.
        p.Do("move Tulitikkuaski Rilli", "wait 7.2");
        Assert.True(grill.isOn);
        Assert.True(p.Obj("RilliFire").activeSelf);
        Assert.Equal(10f, grill.temperature);
        // When forced to 250, the grill goes out within 2.1 seconds, having dropped exactly one
        // degree to 249.
        grill.temperature = 250;
        p.Do("wait 2.1");
        Assert.False(grill.isOn);
        Assert.Equal(249f, grill.temperature);
    }

    [Theory]
    [InlineData(120, 1)]
    [InlineData(160, 2)]
    [InlineData(200, 5)]
    public void Job12_SausageCooksByGrillTemperatureThenBurns(float temperature, float perSecond)
    {
        var p = new Play(1);
        var sausage = p.Get<MakkaraScript>("Makkara");
        p.Get<RilliScript>("Rilli").temperature = temperature;
        p.Do("move Makkara Rilli", "wait 3.2");
        // Cooking rises in whole-second steps, so at 160 degrees with a rate of 2, 3.2 seconds
        // give 3 × 2 = 6.
        Assert.Equal(3 * perSecond, sausage.cookpercent);
        // At 100 the cooked colour is expected, which the Color32 conversion gives as 135/255,
        // 85/255, 0 and 1; one more second must start burning.
        sausage.cookpercent = 100;
        p.Do("wait 0.1");
        Assert.Equal((Color)new Color32(135, 85, 0, 255), p.Get<MeshRenderer>("Makkara").material.color);
        p.Do("wait 1");
        Assert.True(sausage.burnpercent > 0);
    }

    [Fact]
    public void Job13_HeldLogBurnsHurtsAndIsGoneOnceDropped()
    {
        var p = new Play(1);
        p.Get<RilliScript>("Rilli").isOn = true;
        var log = p.Get<burn>("Halko");
        // Held in the fire for 2.1 seconds, the log lights and hurts twice, 10 health each time,
        // from 100 to 80. Two more seconds blacken it, and once dropped it is gone within 10
        // seconds.
        var hurt = p.Do("grab Halko right", "move RightHand Rilli", "wait 2.1");
        Assert.True(log.Fire.activeSelf);
        Assert.Equal(2, hurt.Split("♪ hurt").Length - 1);
        Assert.Equal(80f, p.Get<playerInteract>("Body").pHealt);
        p.Do("wait 2");
        Assert.Equal(Color.black, p.Get<MeshRenderer>("Halko").material.color);
        p.Do("drop Halko", "wait 10");
        Assert.True(log == null);
    }

    [Fact]
    public void Job13_NoDamageWhenDeathIsOff()
    {
        var p = new Play(1);
        p.Get<RilliScript>("Rilli").isOn = true;
        p.Get<gameSettings>("GameSettings").isReal = false;
        // With death off, the hurt output still appears but health stays at 100.
        Assert.Contains("♪ hurt", p.Do("grab Halko right", "move RightHand Rilli", "wait 2.1"));
        Assert.Equal(100f, p.Get<playerInteract>("Body").pHealt);
    }

    [Fact]
    public void Job14_EatingAndDrinking()
    {
        var p = new Play(1);
        var body = p.Get<playerInteract>("Body");
        // Two sausages are spawned, so that after the original is eaten raw one is left to eat
        // cooked and one to eat burnt.
        p.Do("send PrizeSpawner Spawn Makkara", "send PrizeSpawner Spawn Makkara");
        Assert.Contains("♪ PahaaMakkaraaSoitin", p.Do("move Makkara Mouth", "wait 0.1"));
        Assert.Null(p.Obj("Makkara"));

        // A lighter-fluid ball at the mouth costs 10 health, from 100 to 90, and the cooked
        // sausage brings health back to 100.
        Assert.Contains("♪ VahinkoaOtetaan", p.Do("send Sytytysneste removeKorkki", "turn Sytytysneste 180 0 0", "wait 1.1", "move SytytysNesteBallo(Clone) Mouth"));
        Assert.Equal(90f, body.pHealt);
        p.Get<MakkaraScript>("Makkara(Clone)").cookpercent = 100;
        Assert.Contains("♪ HyvaaMakkaraaSoitin", p.Do("move Makkara(Clone) Mouth", "wait 0.1"));
        Assert.Equal(100f, body.pHealt);
        var burnt = p.Get<MakkaraScript>("Makkara(Clone)");
        // A burnt sausage, at 150 cooked and 60 burnt, gives its own output.
        burnt.cookpercent = 150;
        burnt.burnpercent = 60;
        Assert.Contains("♪ palanuttaMakkaraaSoitin", p.Do("move Makkara(Clone) Mouth"));

        p.Do("send Vesipullo removeKorkki", "turn Vesipullo 180 0 0", "wait 1.1");
        string drunk = "";
        // Each pass carries the water ball in and out again. Five passes give four drinking
        // outputs and exactly one Royhtays, since one occurrence splits the string into two parts.
        for (int i = 0; i < 5; i++) drunk += p.Do("move VesiBallo(Clone) Mouth", "move VesiBallo(Clone) 0 1 -40");
        Assert.Equal(4, drunk.Split("♪ KalianJuontiAani").Length - 1);
        Assert.Equal(2, drunk.Split("♪ Royhtays").Length);
    }

    [Fact]
    public void Job14_FluidCostsNoHealthWhenDeathIsOff()
    {
        var p = new Play(1);
        p.Get<gameSettings>("GameSettings").isReal = false;
        // The same fluid ball as above costs nothing with death off.
        Assert.Contains("♪ VahinkoaOtetaan", p.Do("send Sytytysneste removeKorkki", "turn Sytytysneste 180 0 0", "wait 1.1", "move SytytysNesteBallo(Clone) Mouth"));
        Assert.Equal(100f, p.Get<playerInteract>("Body").pHealt);
    }

    [Fact]
    public void Job15_BottlesPourOnlyOpenAndTippedAndLimitedOnesRunDry()
    {
        var p = new Play(1);
        // Tipped while capped, or uncapped while upright, the Olut bottle must not pour.
        p.Do("move Olut 0 1 -40", "turn Olut 180 0 0", "wait 2");
        p.Do("turn Olut 0 0 0", "send Olut removeKorkki", "wait 2");
        Assert.Null(p.Obj("VesiBallo(Clone)"));
        // Open and tipped, it pours within 1.1 seconds and runs dry within 5 more, with a further
        // output 5 seconds later.
        var dry = p.Do("turn Olut 180 0 0", "wait 1.1");
        Assert.NotNull(p.Obj("VesiBallo(Clone)"));
        dry += p.Do("wait 5");
        Assert.Contains("Neste loppu", dry);
        Assert.Contains("♪ KaliaLoppu", dry);
        Assert.Contains("♪ LisaaKaliaa", p.Do("wait 5"));

        // The Vesipullo keeps one ball alive at a time: 0.7 seconds after the first is seen it is
        // gone and another has replaced it, and 12 more seconds never run the bottle dry.
        p.Do("send Vesipullo removeKorkki", "turn Vesipullo 180 0 0", "wait 5.5");
        var first = Assert.Single(GameObject.FindGameObjectsWithTag("VesiBallo"));
        p.Do("wait 0.7");
        Assert.True(first == null);
        Assert.Single(GameObject.FindGameObjectsWithTag("VesiBallo"));
        Assert.DoesNotContain("Neste loppu", p.Do("wait 12"));
        Assert.False(p.Get<Neste>("Vesipullo").isEmpty);
    }

    [Fact]
    public void Job16_CoolBoxRefillsAndHoldsTheAxe()
    {
        var p = new Play(1);
        // Both items leaving the laukku are announced, and 2.1 seconds later copies stand 0.5
        // apart in x at the refill spots.
        var taken = p.Do("move MakkaraPaketti 0 1 -40", "move Olut 4 1 -40");
        Assert.Contains("MakkaraPaketti leaves laukku", taken);
        Assert.Contains("Olut leaves laukku", taken);
        p.Do("wait 2.1");
        Assert.Equal(new Vector3(-20.25f, 1, -12), p.Obj("MakkaraPaketti(Clone)").transform.position);
        Assert.Equal(new Vector3(-19.75f, 1, -12), p.Obj("Olut(Clone)").transform.position);
        var blade = p.Get<Kirves>("AxeBlade");
        // The axe at the box's holder sets the blade's dActivate, and moving it away clears it.
        p.Do("move Axe -20 0.4 -11.6");
        Assert.True(blade.dActivate);
        p.Do("move Axe 0 1 -30");
        Assert.False(blade.dActivate);
    }

    [Fact]
    public void Job17_AxeSplitsLogsAndPacksAndSticksInSurfaces()
    {
        var p = new Play(1);
        // The blade touching the log replaces it with split pieces, and touching the sausage pack
        // gives Makkarat.
        var hit = p.Do("grab Axe right", "move RightHand Halko", "wait 0.1");
        Assert.Contains("♪ AxeBlade", hit);
        Assert.Null(p.Obj("Halko"));
        Assert.NotNull(p.Obj("HalkoPieces(Clone)"));
        p.Do("move MakkaraPaketti 0 1 -30", "move RightHand MakkaraPaketti", "wait 0.1");
        Assert.NotNull(p.Obj("Makkarat(Clone)"));
        // Dropped so that it ends at y -0.2, the axe's rigidbody turns kinematic.
        p.Do("drop Axe", "move Axe 0 -0.2 -30");
        Assert.True(p.Get<Rigidbody>("Axe").isKinematic);
    }

    [Fact]
    public void Job17_BurnedLogSplitsIntoBlackPieces()
    {
        var p = new Play(1);
        p.Get<burn>("Halko").burned = true;
        p.Do("grab Axe right", "move RightHand Halko");
        Assert.Equal(Color.black, p.Get<MeshRenderer>("HalkoPieces(Clone)").material.color);
        // A fresh copy of the piece prefab must not be black, so only the spawned pieces of a
        // burned log are darkened.
        var later = Object.Instantiate(Object.FindObjectOfType<Kirves>().halkoPieces);
        Assert.NotEqual(Color.black, later.GetComponent<MeshRenderer>().material.color);
    }

    [Fact]
    public void Job18_InGameMenuOpensFollowsAndCloses()
    {
        var p = new Play(1);
        // The menu follows the player: with the player at (10, 1.5, 0), the menu sits 1.252 higher
        // and 0.5 further in z. A second press closes it.
        p.Do("press ApplicationMenu", "move Player 10 1.5 0", "wait 0.1");
        Assert.True(p.Obj("InGameMenu").activeSelf);
        Assert.Equal(new Vector3(10, 2.752f, 0.5f), p.Obj("InGameMenu").transform.position);
        p.Do("press ApplicationMenu");
        Assert.False(p.Obj("InGameMenu").activeSelf);
    }

    [Fact]
    public void Job19_CutsCostHealthUntilDeathAndTheVihtaStings()
    {
        var p = new Play(1);
        // The vihta stings, and the first axe cut costs 10 health.
        var slap = p.Do("move Vihta Body", "wait 1");
        Assert.Contains("♪ VastaAani", slap);
        Assert.Contains("♪ AahPerkele", slap);
        Assert.Contains("♪ Curses", p.Do("move Axe Body"));
        Assert.Equal(90f, p.Get<playerInteract>("Body").pHealt);
        string cuts = "";
        // Nine more cuts, each moving the axe off and back, take the remaining 90 health and lead
        // to scene 2.
        for (int i = 0; i < 9; i++) cuts += p.Do("move Axe 0 1 -30", "move Axe Body");
        Assert.Contains("scene 2", cuts);
        // The YouDied text starts fully clear and reaches full alpha, to two decimals, about 2.1
        // seconds later.
        p.Do("wait 0.02");
        Assert.Equal(Color.clear, p.Get<UnityEngine.UI.Text>("YouDied").color);
        p.Do("wait 2.1");
        Assert.Equal(1f, p.Get<UnityEngine.UI.Text>("YouDied").color.a, 2);
    }

    [Fact]
    public void Job20_SmallTalkAndWeatherOnce()
    {
        var p = new Play(1);
        p.Do("wait 0.1");
        // After the first frame, forcing randomNumber to 0 picks the Ilimoja line.
        p.Get<playerInteract>("Body").randomNumber = 0;
        Assert.Contains("♪ Ilimoja", p.Do("wait 0.1"));
        // Within 85 seconds exactly one of rain or snow shows, along with a single VesiSade
        // output.
        var weather = p.Do("wait 85");
        Assert.True(p.Obj("Rain").activeSelf ^ p.Obj("Snow").activeSelf);
        Assert.Equal(2, weather.Split("♪ VesiSade").Length);
    }

    [Fact]
    public void Job21_AxeOutsideTheAreaComesBack()
    {
        var p = new Play(1);
        // Left at z 150, the axe is still there after 19 seconds and back at (0, 1, -16) by 20.1
        // seconds.
        p.Do("move Axe 0 1 150", "wait 19");
        Assert.Equal(150f, p.Obj("Axe").transform.position.z);
        p.Do("wait 1.1");
        Assert.Equal(new Vector3(0, 1, -16), p.Obj("Axe").transform.position);
    }
}
