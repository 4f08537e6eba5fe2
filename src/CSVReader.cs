/*
 * Parses chart text into lines of cells, then turns each data line into a T whose cells are keyed
 * by the header's trimmed column names.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class CSVReader<T> where T : CSVReaderItemBase, new()
{
	/// <summary>
	/// The first line names the columns; each later non-empty line becomes a T that loads itself
	/// from its cells. Cells may be quoted, a doubled quote inside standing for one quote.
	/// </summary>
	public static List<T> LoadCSV(string inChartName, string inCSVText)
	{
		List<List<string>> lines = ReadLines(inCSVText);
		List<T> entries = new List<T>();
		
		for (int i = 1; i < lines.Count; i++)
		{
			T entry = new T();
			for (int column = 0; column < lines[0].Count && column < lines[i].Count; column++)
			{
				entry.cells[lines[0][column].Trim()] = lines[i][column];
			}
			entry.LoadEntry();
			entries.Add(entry);
		}
		
		Debug.Log("CSVReader: " + inChartName + " loaded " + entries.Count + " rows");
		return entries;
	}
	
	private static List<List<string>> ReadLines(string inCSVText)
	{
		List<List<string>> lines = new List<List<string>>();
		List<string> line = new List<string>();
		StringBuilder cell = new StringBuilder();
		bool quoted = false;
		bool empty = true;
		
		// The loop runs one step past the end and treats that step as a newline, so a last line
		// without a line break is still added.
		for (int i = 0; i <= inCSVText.Length; i++)
		{
			char c = (i < inCSVText.Length) ? inCSVText[i] : '\n';
			
			if (quoted)
			{
				// Inside quotes, a doubled quote adds one quote and skips the second, a single
				// quote closes the quoting, and commas and line breaks stay part of the text.
				if (c == '"' && i + 1 < inCSVText.Length && inCSVText[i + 1] == '"')
				{
					cell.Append(c);
					i++;
				}
				else if (c == '"')
				{
					quoted = false;
				}
				else
				{
					cell.Append(c);
				}
			}
			else if (c == '"')
			{
				quoted = true;
				empty = false;
			}
			else if (c == ',')
			{
				line.Add(cell.ToString());
				cell.Length = 0;
				empty = false;
			}
			else if (c == '\n' || c == '\r')
			{
				// A CR followed by an LF counts as one line break.
				if (c == '\r' && i + 1 < inCSVText.Length && inCSVText[i + 1] == '\n')
				{
					i++;
				}
				// Blank lines are skipped. A line is kept if it held a comma, a quote or text, so
				// a line holding only "" is kept as one empty cell.
				if (!empty || cell.Length > 0)
				{
					line.Add(cell.ToString());
					lines.Add(line);
				}
				line = new List<string>();
				cell.Length = 0;
				empty = true;
			}
			else
			{
				cell.Append(c);
			}
		}
		
		return lines;
	}
}
