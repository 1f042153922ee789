/*
 * Things that can be damaged and show a hit effect.
 */
using UnityEngine;

public interface IDamagable
{
    void takeDamage(int amount, int armourPenPercent);
    void DamageFX(Vector3 pos, Vector3 rot);
}
