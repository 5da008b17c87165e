using System.Collections.Generic;
using UnityEngine;

// Reads a table from Resources/CSV/<name>.csv as [row][line][column]. Cells are split on ',' (a comma
// inside a text is written '^'); a line whose first cell is empty continues the row above it, so a row
// holds its own line first and then its continuation lines. Blank lines are skipped.
public class CsvData
{
	public static List<List<List<string>>> ReadAndParseCSV(string name)
	{
		List<List<List<string>>> rows = new List<List<List<string>>>();
		TextAsset asset = Resources.Load("CSV/" + name, typeof(TextAsset)) as TextAsset;
		if (asset == null)
		{
			Debug.LogError("CSV not found: " + name);
			return rows;
		}
		foreach (string raw in asset.text.Split('\n'))
		{
			string line = raw.TrimEnd('\r');
			if (line.Trim(',', ' ').Length == 0)
			{
				continue;
			}
			List<string> cells = new List<string>(line.Split(','));
			if (cells[0].Length == 0 && rows.Count > 0)
			{
				rows[rows.Count - 1].Add(cells);
			}
			else
			{
				rows.Add(new List<List<string>> { cells });
			}
		}
		return rows;
	}
}
