/*
 * Keeps a static experience total that is reset when this component starts or is destroyed and
 * copied into the public DummyExperience every frame. ExperienceCalculate adds a fixed amount per
 * ExperienceFactor and leaves the last increment in ExperienceAddFactor.
 */
using UnityEngine;

public class ScoreMenu : MonoBehaviour {
	
    public enum ExperienceFactor
    {
        UpgradeItemUpto30Percent = 0,
        UpgradeItemUpto60Percent = 1,
        UpgradeItemUpto90Percent = 2,
        UpgradeItemUpto100Percent = 3,
        PurchaseItemByCoins = 4,
        PurchaseItemByGems = 5,
        None = 6
    }

    public static int Experience;
	public static int ExperienceAddFactor;

	public float DummyExperience;

	void Start () {
		Experience = 0;
	}

    void OnDestroy()
    {
        Experience = 0;
    }

	void Update(){
		DummyExperience = Experience;
   }


   /// <summary>
   /// Maps the factor to an increment and adds it; e.g. PurchaseItemByGems adds 100, taking 50 to
   /// 150, while None and unlisted values add 0.
   /// </summary>
   public static void ExperienceCalculate(ExperienceFactor factor)
   {
        if (factor == ExperienceFactor.UpgradeItemUpto30Percent)
            ExperienceAddFactor = 5;
        else if (factor == ExperienceFactor.UpgradeItemUpto60Percent)
            ExperienceAddFactor = 10;
        else if (factor == ExperienceFactor.UpgradeItemUpto90Percent)
            ExperienceAddFactor = 20;
        else if (factor == ExperienceFactor.UpgradeItemUpto100Percent)
            ExperienceAddFactor = 50;
        else if (factor == ExperienceFactor.PurchaseItemByCoins)
            ExperienceAddFactor = 50;
        else if (factor == ExperienceFactor.PurchaseItemByGems)
            ExperienceAddFactor = 100;
        else if (factor == ExperienceFactor.None)
            ExperienceAddFactor = 0;

        else
            ExperienceAddFactor = 0;

		

		Experience =  ExperienceAddFactor + Experience;



	}
   

}
