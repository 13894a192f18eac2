/*
 * Asset type pairing a player hit-reaction override controller with a damage value;
 * HasarKontroluOyuncu reads the controller.
 */
using UnityEngine;
[CreateAssetMenu(menuName = "Damage/Player")]
public class HasarOyuncuSo : ScriptableObject
{
    public AnimatorOverrideController animatorOv;
    public float damage;
}
