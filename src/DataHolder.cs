/*
 * Static fields holding player count, final points and volume levels, which survive scene loads.
 */
using UnityEngine;

public static class DataHolder
{
    public static int playersCount = -1;
    public static int pointsCount = -1;

    public static float volumeAll_value = 0.5f;
    public static float volumeMusic_value = 1f;
    public static float volumeEffects_value = 1f;

}
