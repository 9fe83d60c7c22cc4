/*
 * Drives the car through Program.Meet and the stub clock, then checks the counters, the rigidbody,
 * the PlayerPrefs flags and what is left in the scene. Each test gets a fresh scene, while
 * PlayerPrefs and GamePlay.GameStart are static and shared; BuildScene's Start messages reset
 * GameStart and the crashed flag.
 */
using UnityEngine;
using Xunit;
using static Program;

public class CarGameplayTests
{
    public CarGameplayTests()
    {
        // The clock's queue is static, so running it 100 seconds ahead lets timers left by an
        // earlier test fire now, before the scene is cleared.
        Time.Advance(100);
        GameObject.scene.Clear();
        BuildScene();
    }

    static int Crashed => PlayerPrefs.GetInt("crashed");

    [Fact]
    public void Coin()
    {
        var coin = Meet("trigger Coin").GetComponent<Rigidbody>();
        Assert.True(coin.useGravity && coin.velocity.Y > 0 && gamePlay.coins == 1);
        // The coin must still exist 0.49 s after the trigger and be gone by 0.51 s.
        Time.Advance(.49f);
        Assert.Contains(coin.gameObject, GameObject.scene);
        Time.Advance(.02f);
        Assert.DoesNotContain(coin.gameObject, GameObject.scene);
    }

    [Fact]
    public void Checkpoint()
    {
        var checkpoint = Meet("trigger Enemy");
        Assert.False(checkpoint.GetComponent<Renderer>().enabled || checkpoint.GetComponent<BoxCollider>().enabled);
        Assert.Equal(1, gamePlay.checkpoints);
    }

    [Fact]
    public void Crash()
    {
        Meet("hit Collision 10 2");
        Assert.Equal((20f, 1), (body.mass, Crashed));
        Assert.Single(GameObject.scene, o => o.name == "explosion_asteroid(Clone)");
        Time.Advance(2);
        Assert.DoesNotContain(GameObject.scene, o => o.name == "explosion_asteroid(Clone)");
    }

    [Fact]
    public void ParkingAndRunway2()
    {
        Meet("trigger runway2");
        Assert.Equal((20f, 1), (body.mass, Crashed));
        body.mass = 1;
        Meet("trigger runway2");
        Assert.Equal(1, body.mass);
        Meet("trigger parking");
        Assert.Equal(20, body.mass);
    }

    [Fact]
    public void Takeoff()
    {
        Meet("trigger Takeoff");
        Assert.Equal(1, PlayerPrefs.GetInt("takeoff"));
        PlayerPrefs.SetInt("takeoff", 0);
        Meet("trigger Collision");
        Time.Advance(1);
        Meet("trigger Takeoff");
        Assert.Equal(0, PlayerPrefs.GetInt("takeoff"));
    }

    [Fact]
    public void RunwayLanding()
    {
        // Speed 140 lands without a crash and 141 crashes, which marks the limit; once GameStart
        // is false, a hit leaves the mass alone.
        Meet("hit runway 140 1");
        Assert.Equal((20f, 0), (body.mass, Crashed));
        Meet("hit runway 141 1");
        Assert.Equal(1, Crashed);
        GamePlay.GameStart = false;
        body.mass = 1;
        Meet("hit runway 200 1");
        Assert.Equal(1, body.mass);
    }
}
