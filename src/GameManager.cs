/*
 * Keeps the player's choices and progress flags in one lazily created instance that every scene
 * script reads and writes. It is a plain class, not a component, so its values survive scene loads
 * for as long as the app runs.
 */
using UnityEngine;

public class GameManager
{
    private static GameManager instance;
    public int FruitId;
    public int BowlId;
    public int ColorId;
    public int RecipeId;
    public int JellyId;
    public int btnId;
    public int SortingOrder;
    public float StampPos;
    public bool isFromShaking;
    public bool isStraw;
    public bool isTopin;
    public bool IsPat;
    public bool ShowAd;
    public bool isMute;

    /// <summary>
    /// The private constructor leaves Instance as the only way to get an object.
    /// </summary>
    GameManager() { }
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }
}
