/*
 * Holds inspector-set references to a tank's turret, cannon, firing controller, material and
 * texture.
 */
using UnityEngine;

public class TankModel : MonoBehaviour {
	public GameObject Turret;
	public GameObject cannon ;
	public RocketController FireController;
	public Material mat;
	public Texture EnemyTxture;
}
