using System.Collections;
using UnityEngine;

/// <summary>
/// Counts the coins and checkpoints the car reports; a crash ends the run.
/// </summary>
public class GamePlay : MonoBehaviour
{
    public static bool GameStart;
    public int coins;
    public int checkpoints;

    void Start()
    {
        GameStart = true;
        PlayerPrefs.SetInt("crashed", 0);
    }

    public void coinCollected()
    {
        coins++;
    }

    public void checkPoint()
    {
        checkpoints++;
    }

    public IEnumerator collisioneffect()
    {
        PlayerPrefs.SetInt("crashed", 1);
        yield return new WaitForSeconds(1f);
        GameStart = false;
    }
}
