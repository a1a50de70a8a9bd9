/*
 * Marks a tower emplacement and records whether a weapon is built there.
 */
using UnityEngine;

public class TurretPlace : MonoBehaviour 
{
    public bool hasTurret = false;
	public Weapon currentWeapon = null;
}
