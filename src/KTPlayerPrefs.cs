/*
 * Wraps PlayerPrefs and stores ints and longs as strings. The stored key is the key's hash code
 * followed by the key, and the stored value is the number's hash code, a '$' and the number. Each
 * write is followed by Save.
 */
using UnityEngine;

public static class KTPlayerPrefs {
	
	public static void SetInt(string key, int val) {
		PlayerPrefs.SetString(GetKey(key), GetValue(val));
		PlayerPrefs.Save ();
	}
	
	public static int GetInt(string key) {
		return GetActualValue(key);
	}
	
	/// <summary>
	/// Strings are stored under the raw key, so they never share an entry with ints or longs of the
	/// same name.
	/// </summary>
	public static void SetString(string key, string val) {
		PlayerPrefs.SetString (key, val);
		PlayerPrefs.Save ();
	}
	
	public static string GetString(string key) {
		return PlayerPrefs.GetString(key);
	}

	public static void SetLong(string key, long val) {
		PlayerPrefs.SetString(GetKey(key), GetLongValue(val));
		PlayerPrefs.Save ();
	}
	
	public static long GetLong(string key) {
		return GetActualLongValue(key);
	}

	public static void Reset() {
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// Reading takes the part after the first '$'. A missing key or a value with no '$' gives 0,
	/// and text that does not parse also gives 0.
	/// </summary>
	static int GetActualValue(string key) {
		string val = PlayerPrefs.GetString(GetKey(key));
		if (val != null) {
			string[] comps = val.Split('$');
			if (comps.Length > 1) {
				string v = comps[1];
				int res = 0;
				int.TryParse(v, out res);
				return res;
			}
			else {
				return 0;
			}
		}
		else {
			return 0;
		}
	}
	
	static long GetActualLongValue(string key) {
		string val = PlayerPrefs.GetString(GetKey(key));
		if (val != null) {
			string[] comps = val.Split('$');
			if (comps.Length > 1) {
				string v = comps[1];
				long res = 0L;
				long.TryParse(v, out res);
				return res;
			}
			else {
				return 0L;
			}
		}
		else {
			return 0L;
		}
	}

	/// <summary>
	/// The same key always maps to the same stored name, so reads find what SetInt and SetLong
	/// wrote.
	/// </summary>
	static string GetKey(string key) {
		return string.Empty + key.GetHashCode() + key;
	}
	
	static string GetValue(int val) {
		return string.Empty + val.GetHashCode() + "$" + val;
	}
	
	static string GetLongValue(long val) {
		return string.Empty + val.GetHashCode() + "$" + val;
	}
}
