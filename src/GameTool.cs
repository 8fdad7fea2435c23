/*
 * Strips Vietnamese diacritics by swapping each accented letter for its base letter.
 */
using UnityEngine;

public class GameTool {
	private static readonly string[] VietnameseSigns = new string[]
	{	
		"aAeEoOuUiIdDyY",
		
		"áàạảãâấầậẩẫăắằặẳẵ",
		"ÁÀẠẢÃÂẤẦẬẨẪĂẮẰẶẲẴ",
		"éèẹẻẽêếềệểễ",
		"ÉÈẸẺẼÊẾỀỆỂỄ",
		"óòọỏõôốồộổỗơớờợởỡ",
		"ÓÒỌỎÕÔỐỒỘỔỖƠỚỜỢỞỠ",
		"úùụủũưứừựửữ",
		"ÚÙỤỦŨƯỨỪỰỬỮ",
		"íìịỉĩ",
		"ÍÌỊỈĨ",
		"đ",
		"Đ",
		"ýỳỵỷỹ",
		"ÝỲỴỶỸ"
	};

	public static string RemoveSign4VietnameseString(string str)
	{
		// Starts at 1 because row 0 holds the replacement letters: row i maps to character i-1 of
		// row 0, so row 1 (accented lowercase a) becomes 'a' and row 13 ("đ") becomes 'd'.
		for (int i = 1; i < VietnameseSigns.Length; i++)
		{
			for (int j = 0; j < VietnameseSigns[i].Length; j++)
				str = str.Replace(VietnameseSigns[i][j], VietnameseSigns[0][i - 1]);
		}
		return str;
	}
}
