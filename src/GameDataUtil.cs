/*
 * Stores game values in PlayerPrefs: a list of booleans packed as bits of one int, and a nullable
 * DateTime kept as its binary form written as a decimal string. Each Save method pairs with the
 * Load method of the same kind on the same key. The bool list round-trips only its first 32
 * entries and always loads back as exactly 32.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameDataUtil
{
	public GameDataUtil ()
	{
	}
	/// <summary>
	/// Returns the int with only bit index set, so index 31 gives the sign bit; an index outside 0
	/// to 31 throws IndexOutOfRangeException.
	/// </summary>
	private static int getBitValue (int index)
	{
		int[] bits = new int[] {
			0x0001,
			0x0002,
			0x0004,
			0x0008,
			0x0010,
			0x0020,
			0x0040,
			0x0080,
			0x0100,
			0x0200,
			0x0400,
			0x0800,
			0x1000,
			0x2000,
			0x4000,
			0x8000,
			0x10000,
			0x20000,
			0x40000,
			0x80000,
			0x100000,
			0x200000,
			0x400000,
			0x800000,
			0x1000000,
			0x2000000,
			0x4000000,
			0x8000000,
			0x10000000,
			0x20000000,
			0x40000000,
			unchecked((int)0x80000000)
		};
		return bits [index];
	}

	public static void SaveBoolList (string key, List<bool> valueList)
	{
		int bitValue = 0;
		for (int idx = 0; idx < valueList.Count; idx++) {
			// Entries from index 32 on are ignored because the int has only 32 bits; e.g. [true,
			// false, true] packs to 5.
			if (valueList [idx] && idx < 32) {
				bitValue = bitValue | getBitValue (idx);
			}
		}
		PlayerPrefs.SetInt (key, bitValue);
	}

	public static List<bool> LoadBoolList (string key)
	{
		List<bool> retList = new List<bool> ();
		int savedValue = PlayerPrefs.GetInt (key, 0);
		// Always yields 32 entries, padding with false; a missing key reads as 0, so all 32 come
		// back false.
		for (int idx = 0; idx < 32; idx++) {
			if ((savedValue & getBitValue (idx)) != 0x0000) {
				retList.Add (true);
			} else {
				retList.Add (false);
			}
		}
		return retList;
	}

	public static void SaveDateTimeData (string key, DateTime? time)
	{
		// A null time clears the saved value.
		if (time != null) {
			PlayerPrefs.SetString (key, ((DateTime)time).ToBinary ().ToString ());
		} else {
			PlayerPrefs.DeleteKey (key);
		}
	}

	public static DateTime? LoadDateTimeData (string key)
	{
		DateTime? time = null;
		string timeStr = PlayerPrefs.GetString (key);
		if (!String.IsNullOrEmpty (timeStr)) {
			// Convert.ToInt64 throws FormatException if the stored string is not a whole number.
			time = DateTime.FromBinary (Convert.ToInt64 (timeStr));
		}
		return time;
	}
}
