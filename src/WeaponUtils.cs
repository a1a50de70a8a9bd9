/*
 * Names the turret types; NONE stands for no turret selected.
 */
public class WeaponUtils {
	public enum WeaponType {
		NONE,
		HEAVY_GUN,
		CANNON,
		FLAK_CANNON,
		ARTILLERY,
		TESLA
	}
}
