/*
 * Keeps the single-player tallies of coins, medals and experience in static fields, so any script
 * can add to them through the three static Calculate methods without holding an instance. Each
 * Calculate call first stores the amount it computed in the matching AddFactor field and then adds
 * that amount to the running total. Coin awards are also added to a per-category bonus sum. An
 * instance zeroes the totals and bonus sums when it starts and when it is destroyed, and each
 * frame copies them into public float fields.
 */
using UnityEngine;

public class ScoreSinglePlayer : MonoBehaviour {

	public static int Experience, Medals, Coins;
	public static int ExperienceAddFactor; 
	public static int MedalsAddFactor;
	public static int CoinsAddFactor;
	/// <summary>
	/// Float copies of the static totals, rewritten every frame by Update; editing them does not
	/// change the statics.
	/// </summary>
	public float DummyCoins, DummyExperience, DummyMedals, DummymissionBonusInCoins, DummysingleShotKillBonusInCoins, DummyshotBonusInCoins;
	/// <summary>
	/// Per-category coin sums; each amount added here is also added to Coins.
	/// </summary>
	public static int missionBonusInCoins, singleShotKillBonusInCoins, shotBonusInCoins, accuracyBonusInCoins;



	/// <summary>
	/// Selects both the formula and the bonus sum that CoinCalculate uses.
	/// </summary>
	public enum CoinFactor {
		MissionBonus,
		SingleShotKillBonus,
		HeadShotBonus,
		LungShotBonus,
		HeartShotBonus,
		AccuracyBonus
	}

	public enum ExperienceFactor {
		Joining,
		SoldierKill,
		DestroyCart,
		DestroyBallista,
		DestroyBarrel,
		DestroyBoat,
		ElephantKill,
		HorseKill,
		WitchKill,
		KnightKill,
		Lose,
		Win,
		None
	}

	void Start () {
		// Static fields keep their values across scene loads, so each new session starts from zero
		// here.
		accuracyBonusInCoins = shotBonusInCoins = singleShotKillBonusInCoins = missionBonusInCoins = Medals = Experience = Coins = 0;

	}

	void OnDestroy() {
		accuracyBonusInCoins = shotBonusInCoins = singleShotKillBonusInCoins = missionBonusInCoins = Medals = Experience = Coins = 0;
	}
	
	void Update () {
		DummyCoins = Coins;
		DummyMedals = Medals;
		DummyExperience = Experience;
		DummymissionBonusInCoins = missionBonusInCoins;
		DummysingleShotKillBonusInCoins = singleShotKillBonusInCoins;
		DummyshotBonusInCoins = shotBonusInCoins;
		
	}
	/// <summary>
	/// The episode argument is zero-based and is made one-based before use. accuracyFactor matters
	/// only for AccuracyBonus, and its default of 0 gives 0 coins.
	/// </summary>
	public static void CoinCalculate(ScoreSinglePlayer.CoinFactor factor,int episode,int level, float accuracyFactor = 0)
	{
		episode += 1;
		if (factor == ScoreSinglePlayer.CoinFactor.MissionBonus)
		{
			// With episode argument 1 (so 2) and level 0, the inner term is 1.5, giving
			// 100*(1+0.5*7) = 450. With argument 0 and level 2, the result is 100 + 2*1.5 = 103.
			// The int cast truncates.
			CoinsAddFactor = (int)((100 * (1 + (((episode < 5 ? episode == 2 ? 1.5f : episode : episode - 1) - 1) * 7)) + level * (1.2 + (episode * 0.3))));
			missionBonusInCoins += CoinsAddFactor;
		}
		
		else if (factor == ScoreSinglePlayer.CoinFactor.SingleShotKillBonus)
		{
			// Episode argument 0 gives 10 + 2*1 = 12 coins.
			CoinsAddFactor = 10 + (2 * episode);
			singleShotKillBonusInCoins += CoinsAddFactor;
		}
		else if (factor == ScoreSinglePlayer.CoinFactor.HeadShotBonus)
		{
			CoinsAddFactor = 10 + (4 * episode);
			shotBonusInCoins += CoinsAddFactor;
		}
		else if (factor == ScoreSinglePlayer.CoinFactor.LungShotBonus)
		{
			CoinsAddFactor = 20 + (4 * episode);
			shotBonusInCoins += CoinsAddFactor;
		}
		else if (factor == ScoreSinglePlayer.CoinFactor.HeartShotBonus)
		{
			CoinsAddFactor = 30 + (4 * episode);
			shotBonusInCoins += CoinsAddFactor;
		}
		else if (factor == ScoreSinglePlayer.CoinFactor.AccuracyBonus)
		{
			// accuracyFactor scales the whole sum. With factor 0.5, episode argument 0 and level
			// 0, this gives 0.5*50 = 25.
			CoinsAddFactor = (int)(accuracyFactor * (50 * (1 + ((episode < 5 ? episode == 2 ? 1.5f : episode : episode - 1) - 1) * 7) + level * (0.6 + (episode * 0.15))));
			accuracyBonusInCoins += CoinsAddFactor;
					
		}
		else
			CoinsAddFactor = 0;
		
		// A factor matched by no branch leaves CoinsAddFactor at 0, so Coins is unchanged.
		Coins = CoinsAddFactor + Coins;
					
	}
	public static void MedalCalculate (int level,int episode,int headshotCounts)
	{

		episode += 1;
		// Episode argument 0 and level 5 give 20 + 5*(1.2+0.2) = 27 medals after truncation.
		MedalsAddFactor = (int)(20 + level * (1.2f + (episode * 0.2f)));
			


		Medals = MedalsAddFactor + Medals; 

	}
	public static void ExperienceCalculate (ScoreSinglePlayer.ExperienceFactor factor)
	{
		if (factor == ScoreSinglePlayer.ExperienceFactor.Joining)
		{
	    	ExperienceAddFactor = 1;
		}
		else if (factor == ScoreSinglePlayer.ExperienceFactor.SoldierKill)
		{
	    	ExperienceAddFactor = 1;
		}
		else if (factor == ScoreSinglePlayer.ExperienceFactor.DestroyCart)
		{
	    	ExperienceAddFactor = 2;
		}
		else if (factor == ScoreSinglePlayer.ExperienceFactor.DestroyBallista)
		{
	    	ExperienceAddFactor = 3;
		}
		else if (factor == ScoreSinglePlayer.ExperienceFactor.DestroyBarrel)
		{
	    	ExperienceAddFactor = 2;
		}
		else if (factor == ScoreSinglePlayer.ExperienceFactor.DestroyBoat)
		{
	    	ExperienceAddFactor = 2;
		}
		else if (factor == ScoreSinglePlayer.ExperienceFactor.ElephantKill)
		{
	    	ExperienceAddFactor = 4;
		}
		else if (factor == ScoreSinglePlayer.ExperienceFactor.HorseKill)
		{
	    	ExperienceAddFactor = 3;
		}
		else if (factor == ScoreSinglePlayer.ExperienceFactor.WitchKill)
		{
	    	ExperienceAddFactor = 4;
		}
		else if (factor == ScoreSinglePlayer.ExperienceFactor.KnightKill)
		{
	    	ExperienceAddFactor = 2;
		}
		else if (factor == ScoreSinglePlayer.ExperienceFactor.Lose)
		{
	    	ExperienceAddFactor = 5;
		}
		else if (factor == ScoreSinglePlayer.ExperienceFactor.Win)
		{
	    	ExperienceAddFactor = 20;
		}
		else if (factor == ScoreSinglePlayer.ExperienceFactor.None)
		{
	    	ExperienceAddFactor = 0;
		}
		
		else
			ExperienceAddFactor = 0;
		
		// Any factor without its own branch, like None, adds 0. Win adds the most, 20.
		Experience = ExperienceAddFactor + Experience;

	}
}
