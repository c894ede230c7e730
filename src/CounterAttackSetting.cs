/*
 * Holds one counter-attack configuration: an on/off flag, a health and a cover percentage, one
 * weight per colour or piece kind, and an attack count. Instances are value-compared field by
 * field and can be sorted, with health percentage as the primary key.
 */
using System;

using UnityEngine;
[Serializable]
public struct CounterAttackSetting : IComparable<CounterAttackSetting>, IEquatable<CounterAttackSetting>
{
    public bool enabled;
    public short healthPercent;
    public short coverPercent;
    public short redWeight;
    public short blueWeight;
    public short yellowWeight;
    public short greenWeight;
    public short tealWeight;
    public short purpleWeight;
    public short stoneWeight;
    public short chompyWeight;
    public short dragonFlyWeight;
    public short numberOfAttacks;

    /// <summary>
    /// True only when all thirteen fields match. This overload takes the struct type directly, so
    /// comparing two settings this way avoids boxing.
    /// </summary>
    public bool Equals(CounterAttackSetting other)
    {
        return enabled == other.enabled && healthPercent == other.healthPercent && coverPercent == other.coverPercent &&
               redWeight == other.redWeight && blueWeight == other.blueWeight && yellowWeight == other.yellowWeight &&
               greenWeight == other.greenWeight && tealWeight == other.tealWeight && purpleWeight == other.purpleWeight &&
               stoneWeight == other.stoneWeight && chompyWeight == other.chompyWeight &&
               dragonFlyWeight == other.dragonFlyWeight && numberOfAttacks == other.numberOfAttacks;
    }

    /// <summary>
    /// Hashes only healthPercent. Settings that are equal under Equals share that field, so they
    /// also share a hash. Settings that differ only in other fields all land in the same bucket.
    /// </summary>
    public override int GetHashCode()
    {
        return healthPercent.GetHashCode();
    }

    /// <summary>
    /// Orders settings by healthPercent ascending, then enabled before disabled, then
    /// numberOfAttacks, coverPercent and each weight in the order listed. Example: health 30
    /// against 50 returns -20, so the 30% setting sorts first.
    /// </summary>
    public int CompareTo(CounterAttackSetting other)
    {
        // The short operands are promoted to int before subtracting, so the difference of any two
        // short values fits and cannot wrap.
        if (healthPercent != other.healthPercent) return healthPercent - other.healthPercent;
        if (enabled && !other.enabled) return -1;
        if (!enabled && other.enabled) return 1;
        if (numberOfAttacks != other.numberOfAttacks) return numberOfAttacks - other.numberOfAttacks;
        if (coverPercent != other.coverPercent) return coverPercent - other.coverPercent;
        if (redWeight != other.redWeight) return redWeight - other.redWeight;
        if (blueWeight != other.blueWeight) return blueWeight - other.blueWeight;
        if (yellowWeight != other.yellowWeight) return yellowWeight - other.yellowWeight;
        if (greenWeight != other.greenWeight) return greenWeight - other.greenWeight;
        if (tealWeight != other.tealWeight) return tealWeight - other.tealWeight;
        if (purpleWeight != other.purpleWeight) return purpleWeight - other.purpleWeight;
        if (stoneWeight != other.stoneWeight) return stoneWeight - other.stoneWeight;
        if (chompyWeight != other.chompyWeight) return chompyWeight - other.chompyWeight;
        if (dragonFlyWeight != other.dragonFlyWeight) return dragonFlyWeight - other.dragonFlyWeight;
        return 0;
    }
}
