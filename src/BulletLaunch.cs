/*
 * Holds one launcher's bullet damage, which Power Up raises from 10 to 11 in the tests.
 */
using UnityEngine;

public class BulletLaunch : MonoBehaviour {

	public float bulletDamage;
}
