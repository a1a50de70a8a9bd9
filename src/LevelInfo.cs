/// <summary>
/// Carries one level's setup and running state: money, which weapons are available and what they
/// cost, the level, wave and lives counts, and star thresholds that default to 10000. EnoughMoney
/// returns true only when the given type is one of the five and its cost is at most treasure, so a
/// cost equal to treasure counts as affordable; any other type returns false.
/// </summary>
public class LevelInfo {
	public int treasure;
	public bool heavyGunAvailable = true;
	public bool cannonAvailable;
	public bool artilleryAvailable;
	public bool flakCannonAvailable;
	public bool teslaAvailable;
	public int heavyGunCost;
	public int cannonCost;
	public int artilleryCost;
	public int flakCannonCost;
	public int teslaCost;
	public int level;
	public int wave;
	public int maxWave;
	public int lives;
	public int maxLives;
	
	public int stars3 = 10000;
	public int stars2 = 10000;
	public int stars1 = 10000;
	
	public bool EnoughMoney(WeaponUtils.WeaponType weaponType) {
		if (weaponType == WeaponUtils.WeaponType.HEAVY_GUN && heavyGunCost <= treasure) {
			return true;
		}
		if (weaponType == WeaponUtils.WeaponType.CANNON && cannonCost <= treasure) {
			return true;
		}
		if (weaponType == WeaponUtils.WeaponType.FLAK_CANNON && flakCannonCost <= treasure) {
			return true;
		}
		if (weaponType == WeaponUtils.WeaponType.ARTILLERY && artilleryCost <= treasure) {
			return true;
		}
		if (weaponType == WeaponUtils.WeaponType.TESLA && teslaCost <= treasure) {
			return true;
		}
		return false;
	}
}
