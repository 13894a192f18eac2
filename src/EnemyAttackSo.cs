/*
 * Asset type pairing an animator override controller with a damage value.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Attack/Enemy Attack")]
public class EnemyAttackSo : ScriptableObject
{
    public AnimatorOverrideController animatorOv;
    public float damage;
}
