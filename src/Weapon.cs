/*
 * The turret built on a TurretPlace: its type, its level from 1, and its prices per level as the
 * scene sets them. upgradeCosts[i] buys level i+2 from level i+1, so a turret at level
 * upgradeCosts.Length+1 is at the top; sellCosts[i] is paid back for a turret at level i+1.
 */
using UnityEngine;

public class Weapon : MonoBehaviour 
{
	public WeaponUtils.WeaponType type;
	public int level = 1;
	public int[] upgradeCosts;
	public int[] sellCosts;
}
