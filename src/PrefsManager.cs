using UnityEngine;

/// <summary>
/// Saved progress over PlayerPrefs: cash, selected and unlocked guns and secondaries, levels and
/// grenades. A new save holds gun 0 unlocked and everything else locked.
/// </summary>
public static class PrefsManager {

	public const int unLocked = 1;

	public static int getTotalCash()
	{
		return PlayerPrefs.GetInt("TotalCash");
	}

	/// <summary>
	/// Adds amount to the total, so callers pass -price to pay.
	/// </summary>
	public static void setTotalCash(int amount)
	{
		PlayerPrefs.SetInt("TotalCash", getTotalCash() + amount);
	}

	public static int getSelectedGun()
	{
		return PlayerPrefs.GetInt("SelectedGun");
	}

	public static void setSelectedGun(int gunID)
	{
		PlayerPrefs.SetInt("SelectedGun", gunID);
	}

	public static int getSelectedSecondary()
	{
		return PlayerPrefs.GetInt("SelectedSecondary");
	}

	public static void setSelectedSecondary(int gunID)
	{
		PlayerPrefs.SetInt("SelectedSecondary", gunID);
	}

	public static int getGunStatus(int gunID)
	{
		return PlayerPrefs.GetInt("GunStatus" + gunID, gunID == 0 ? unLocked : 0);
	}

	public static void setGunStatus(int gunID, int status)
	{
		PlayerPrefs.SetInt("GunStatus" + gunID, status);
	}

	public static int getSecondaryStatus(int gunID)
	{
		return PlayerPrefs.GetInt("SecondaryStatus" + gunID);
	}

	public static void setSecondaryStatus(int gunID, int status)
	{
		PlayerPrefs.SetInt("SecondaryStatus" + gunID, status);
	}

	public static int getCurrentLevel()
	{
		return PlayerPrefs.GetInt("CurrentLevel", 1);
	}

	public static void setCurrentLevel(int level)
	{
		PlayerPrefs.SetInt("CurrentLevel", level);
	}

	public static int getCurrentLevelStatus(int level)
	{
		return PlayerPrefs.GetInt("LevelStatus" + level);
	}

	public static void setCurrentLevelStatus(int level, int status)
	{
		PlayerPrefs.SetInt("LevelStatus" + level, status);
	}

	public static void setExactGrenadesAmount(int amount)
	{
		PlayerPrefs.SetInt("GrenadesAmount", amount);
	}
}
