/*
 * Serializable data for one weather event: its type, a month, day and hour window, chance, looping
 * and concurrency flags, volume cloud settings, seed and follow-up type.
 */
using System;
using UnityEngine;

namespace Nordarex.SKYMASTER
{
  [Serializable]
  public class WeatherEventSM
  {
    public SkyMasterManager SkyManager;
    public WeatherEventSM.Volume_Weather_event_types Weather_type;
    public GameObject VolumeCloudsPREFAB;
    public int EventStartMonth;
    public int EventEndMonth;
    public int EventStartDay;
    public int EventEndDay;
    public float EventStartHour;
    public float EventEndHour;
    public bool is_activated;
    public bool loop;
    public float Chance;
    public bool concurrent;
    public float VolCloudsHorScale;
    public float VolCloudHeight;
    public int seed;
    public WeatherEventSM.Volume_Weather_event_types FollowUpWeather;

    /// <summary>
    /// Sunny is value 0, so an unset Weather_type or FollowUpWeather field reads as Sunny.
    /// </summary>
    public enum Volume_Weather_event_types
    {
      Sunny,
      Foggy,
      HeavyFog,
      Tornado,
      SnowStorm,
      FreezeStorm,
      FlatClouds,
      LightningStorm,
      HeavyStorm,
      HeavyStormDark,
      Cloudy,
      RollingFog,
      VolcanoErupt,
      Rain,
    }
  }
}
