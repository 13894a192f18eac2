/*
 * Holds the animator override controller one combo attack step swaps in.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Attack/Normal Attack")]
public class OyuncuSaldırıSo : ScriptableObject
{
    public AnimatorOverrideController animatorOv;
}
