/*
 * Asset type holding one animator override controller for an enemy hit reaction.
 */
using UnityEngine;
[CreateAssetMenu(menuName = "Damage/Enemy")]
public class DamageEnemySo : ScriptableObject
{
    public AnimatorOverrideController animatorOv;
}
