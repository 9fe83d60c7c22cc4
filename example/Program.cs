// Does Unity's part for the car.
using UnityEngine;

// Meet reads car and body, which are only set here, so the scene must be built before any input
// line is handled.
BuildScene();
string line;
while ((line = System.Console.ReadLine()) != null)
{
    // A line such as "wait 1.5" takes the text after its fifth character, here "1.5", and advances
    // the clock that many seconds; any other line goes to Meet.
    if (line.StartsWith("wait"))
        Time.Advance(float.Parse(line[5..]));
    else
        Meet(line);
    System.Console.WriteLine($"coins {gamePlay.coins}, checkpoints {gamePlay.checkpoints}, crashed {PlayerPrefs.GetInt("crashed")}, takeoff {PlayerPrefs.GetInt("takeoff")}, mass {body.mass}, GameStart {GamePlay.GameStart}, scene: {string.Join(", ", GameObject.scene.ConvertAll(o => o.name))}");
}

public partial class Program
{
    public static GamePlay gamePlay;
    public static GameObject car;
    public static Rigidbody body;

    public static void BuildScene()
    {
        gamePlay = new GameObject("GamePlay").AddComponent<GamePlay>();
        car = new GameObject("Car");
        body = car.AddComponent<Rigidbody>();
        car.AddComponent<CarGameplay>().partical_prefab = new GameObject("explosion_asteroid");
        foreach (var item in GameObject.scene)
            item.SendMessage("Start");
    }

    /// <summary>
    /// Reads "kind tag speed contacts": "hit runway 140 1" sends OnCollisionEnter with relative
    /// velocity (140, 0, 0) and one contact point, while "trigger Coin" sends OnTriggerEnter with
    /// the new box collider; a non-trigger line with fewer than four words throws at words[2].
    /// </summary>
    public static GameObject Meet(string line)
    {
        var words = line.Split(' ');
        var other = new GameObject(words[1]) { tag = words[1] };
        other.AddComponent<Rigidbody>();
        other.AddComponent<Renderer>();
        var collider = other.AddComponent<BoxCollider>();
        if (words[0] == "trigger")
            car.SendMessage("OnTriggerEnter", collider);
        else
            car.SendMessage("OnCollisionEnter", new Collision { gameObject = other, relativeVelocity = new Vector3(float.Parse(words[2]), 0, 0), contacts = new ContactPoint[int.Parse(words[3])] });
        return other;
    }
}
