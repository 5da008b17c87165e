using UnityEngine;

public class SceneLevels {

    public static SceneLevels instance = new SceneLevels();

    /// <summary>
    /// Fixed scene names for indexes 0 to 11; indexes 1 and 7 both hold "aivi".
    /// </summary>
    private string[] levels = new string[12];

    private SceneLevels() {
        levels[0] = "GameStartVideo";
        levels[1] = "aivi";
        levels[2] = "Menu";
        levels[3] = "MenuSorM";
        levels[4] = "MenuSorM_low";
        levels[5] = "MenuHome";
        levels[6] = "Store";
        levels[7] = "aivi";
        levels[8] = "StartScene";
        levels[9] = "GameStart";
        levels[10] = "emptyScene";
        levels[11] = "T1E1";

    }

    /**
     * Get level name at level i
     * @param i level index
     */
    public static string GetLevelName(int i) {
        // A negative index yields an empty name instead of a table lookup.
        if (i < 0) {
            return string.Empty;
        }
        Debug.Log("here??");
        if (i > 11) {
            // An index above 11 builds the name from current settings, e.g. TypeOne with
            // environment 3 gives "T1E3", any other type gives "TxE3".
            string name = "T" + (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeOne ? "1" : "x")
                + "E" + (int)PlayGameType.environmentType;
            // Environment 6 uses the "Tx" name even for TypeOne.
            if ("T1E6" == name)
            {
                name = "TxE6";
            }
            return name;
        }
        return instance.levels[i];
    }

    
}
