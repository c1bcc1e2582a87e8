/*
 * Holds no behaviour; its only member is an empty Main.
 */
using UnityEngine;
[System.Serializable]
public class EnemyShoot  : MonoBehaviour
{
	public virtual void  Main (){}
}
