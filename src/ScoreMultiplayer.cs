/*
 * Tracks one player's per-match coins, medals, experience and combat counters in static fields, so
 * any code can read or change them without a reference to this component. Start and OnDestroy zero
 * most of the totals. Update copies the main totals into public float fields each frame. The
 * static Calculate methods turn a game event into an amount, store that amount in an add-factor
 * field and add it to the matching running total. The three RewardCollect methods add a fixed
 * amount and ask CollectionUI to show a pickup at a given index.
 */
using UnityEngine;
using ExitGames.Client.Photon.Chat;
using UnityEngine.SceneManagement;
using ExitGames.Client.Photon;



public class ScoreMultiplayer : MonoBehaviour
{

    /// <summary>
    /// CoinCalculate has a formula for WinBonus, KillBonus and accuracyBonus only, so HeadShotBonus
    /// earns zero coins.
    /// </summary>
    public  enum CoinFactor
    {
        WinBonus,
        KillBonus,
        HeadShotBonus,
        accuracyBonus
    }

    public  enum ExperienceFactor
    {
        Joining,
        SoldierKill,
        InGameGift,
        Multiplier10x,
        Lose,
        Win,
        None
    }
    /// <summary>
    /// Static fields are shared by every instance and every scene. Two ScoreMultiplayer components
    /// in play would reset the same values.
    /// </summary>
    public static int Experience;
    public static int Medals;
    public static int Coins;
    public static int ExperienceAddFactor;
    public static int MedalsAddFactor;
    public static int CoinsAddFactor;

    /// <summary>
    /// Update overwrites these each frame from the statics. Writing to them does not change the
    /// real totals.
    /// </summary>
    public float DummyCoins;
    public float DummyExperience;

    public float DummyMedals;
    public float DummywinBonusInCoins;
    public float DummykillBonusInCoins;
    public float DummyaccuracyBonusInCoins;

    public static int RocketLaunchers;
    public static int tanks_destroyed;
    public static int tanks_captured;

    public static int winBonusInCoins;
    public static int killBonusInCoins;
    public static int accuracyBonusInCoins;

    public static int battles;
    public static int head_shots;
    public static int squad_kills;
    public static int death_Blows;

    public static int totalDeaths;


    /// <summary>
    /// Only the listed fields are zeroed. tanks_destroyed, tanks_captured, ExperienceAddFactor and
    /// CoinsAddFactor keep the values they already had.
    /// </summary>
    void Start()
    {
        int resetValue = 0;
        death_Blows= resetValue;
        accuracyBonusInCoins = resetValue;
        totalDeaths = resetValue;
        killBonusInCoins = resetValue;
        winBonusInCoins = resetValue;
        Coins = resetValue;
        Medals = resetValue;
        MedalsAddFactor = resetValue;
        Experience = resetValue;
    RocketLaunchers = resetValue;

    head_shots = resetValue;
        squad_kills = resetValue;
        battles = resetValue;

    }

    /// <summary>
    /// Clears only the coin, medal, experience and RocketLaunchers values. Stat counters such as
    /// head_shots and battles stay until the next Start.
    /// </summary>
    void OnDestroy()
    {
        int resetValue = 0;
        accuracyBonusInCoins = resetValue;
        killBonusInCoins = resetValue;
        winBonusInCoins = resetValue;

        Coins = resetValue;
        Medals = resetValue;
        MedalsAddFactor = resetValue;
        Experience = resetValue;
        RocketLaunchers = resetValue;
    }


    void Update()
    {
        DummyCoins = Coins;
        DummyMedals = Medals;
        DummyExperience = Experience;
        DummywinBonusInCoins = winBonusInCoins;
        DummyaccuracyBonusInCoins = accuracyBonusInCoins;
        DummykillBonusInCoins = killBonusInCoins;
    }

    /// <summary>
    /// Each branch uses only some of the arguments. At opponent level 2: WinBonus gives 100 + 100 *
    /// 3.2 = 420. KillBonus with number 3 gives (int)(3 * 3.4) = 10. accuracyBonus with accuracy
    /// 0.5 gives (int)(0.5 * 210) = 105.
    /// </summary>
    public static void CoinCalculate(CoinFactor factor,int levelOfOpponentSquad, int number, float accuracy)
    {


     
            if (factor == CoinFactor.WinBonus)
            {
                  CoinsAddFactor = (int)(100 + (100) * (1.2 + levelOfOpponentSquad));
                  winBonusInCoins += CoinsAddFactor;


         }
             else if (factor == CoinFactor.KillBonus)
             {
                  CoinsAddFactor = (int)(number * (1.7 *(levelOfOpponentSquad)));
                   killBonusInCoins += CoinsAddFactor;


             }
          
            else if (factor == CoinFactor.accuracyBonus)
            {

                
                CoinsAddFactor = (int)(accuracy * ((50 + (50)* (1.2 + levelOfOpponentSquad))));
        accuracyBonusInCoins += CoinsAddFactor;
            }
            else
            {
                // CoinsAddFactor is cleared so the Coins addition below adds nothing.
                CoinsAddFactor = 0;
            }

        Coins = CoinsAddFactor + Coins;


    }


    public static void MedalCalculate(int score)
    {

     
            // The previous award is taken back first, so calling this again replaces the medal
            // award instead of stacking it. Score 1500 gives 1500 * 0.01 - 7 = 8. Score 500 gives
            // -2, raised to 0. The cap of 2000 is reached at score 200700.
            Medals -= MedalsAddFactor;
            MedalsAddFactor = (int)Mathf.Min(Mathf.Max(score * 0.01f - 7, 0), 2000);
          Medals = MedalsAddFactor + Medals;
        Debug.Log("Medals added " + MedalsAddFactor + " total " + Medals);


    }


    public static void ExperienceCalculate(ExperienceFactor factor)
    {


        // Each factor maps to a fixed number of points: Joining 1, SoldierKill 1, InGameGift 5,
        // Multiplier10x 3, Lose 2, Win 5, and 0 for None or any other value.
        if (factor == ExperienceFactor.Joining)
        {
            ExperienceAddFactor = 1;

        }
        else if (factor == ExperienceFactor.SoldierKill)
        {
            ExperienceAddFactor = 1;

        }
        else if (factor == ExperienceFactor.InGameGift)
        {
            ExperienceAddFactor = 5;

        }
        else if (factor == ExperienceFactor.Multiplier10x)
        {
            ExperienceAddFactor = 3;

        }
        else if (factor == ExperienceFactor.Lose)
        {
            ExperienceAddFactor = 2;
        }
        else if (factor == ExperienceFactor.Win)
        {
            ExperienceAddFactor = 5;
        }
        else if (factor == ExperienceFactor.None)
            ExperienceAddFactor = 0;
        else
            ExperienceAddFactor = 0;

        Experience = ExperienceAddFactor + Experience;
        Debug.Log("Experience " + Experience);
        Debug.Log("headshots " + head_shots + " totalDeaths " + totalDeaths + " squad_kills " + squad_kills + " death_Blows " + death_Blows);


    }


    public static void MedalRewardCollect()
    {
        // The index is set before startShowing so the pickup display uses the right entry.
        // CollectionUI._instance must be set, or these calls throw.
        Medals += 10;
        CollectionUI._instance.setIndex(4);
        CollectionUI._instance.startShowing();
    }

    public static void CashRewardCollect()
    {
        Coins += 100;
        CollectionUI._instance.setIndex(2);
        CollectionUI._instance.startShowing();
    }

    public static void CoinRewardCollect()
    {
        Coins += 1;
        CollectionUI._instance.setIndex(3);
        CollectionUI._instance.startShowing();
    }

}
