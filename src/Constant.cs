using System.Collections.Generic;
using UnityEngine;

public class Constant
{
	// One row per level: [level][0][column] with 1 weapon, 2 game type (T1..T19), 3 level of that type,
	// 5 recommended weapon power, 6 recommended armour health, 7 fog type, 9 environment, 10 protection.
	public static List<List<List<string>>> CSVConfigurationLoading = new List<List<List<string>>>();

	// The knight horse levels: [level of the type][0][column] with 1 groups, 2 soldiers a group,
	// 3 to 5 the horse type of each lane.
	public static List<List<List<string>>> CSV_KHG_info = new List<List<List<string>>>();

	// The levels of the episode on the map: [level in the episode][0][column] with 2 the count put
	// for <n> and 3 the objective.
	public static List<List<List<string>>> CSVEpisode1 = new List<List<List<string>>>();

	public static List<Prime31.IAPProduct> productList = new List<Prime31.IAPProduct>();

	private static Dictionary<string, TextAsset> textAssets = new Dictionary<string, TextAsset>();

	public static void PopulateTextAssets()
	{
		Constant.CSVConfigurationLoading = CsvData.ReadAndParseCSV("ConfigurationLoading");
		Constant.CSV_KHG_info = CsvData.ReadAndParseCSV("KHG_info");
		Constant.CSVEpisode1 = CsvData.ReadAndParseCSV("Episode1");
	}

	public static TextAsset GetTextAsset(string filename)
	{
		TextAsset asset;
		if (!Constant.textAssets.TryGetValue(filename, out asset) || asset == null)
		{
			asset = Resources.Load("TextFiles/" + filename, typeof(TextAsset)) as TextAsset;
			Constant.textAssets[filename] = asset;
		}
		return asset;
	}
}
