using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using Nordarex.SKYMASTER;

namespace Nordarex.SKYMASTER
{
	// Token: 0x020009BE RID: 2494
	[ExecuteInEditMode]
	public class SkyMasterManager : MonoBehaviour
	{
		// Token: 0x06003CD8 RID: 15576 RVA: 0x00F5FE90 File Offset: 0x00F5FE90
		private void LateUpdate()
		{
			// The sun and the weather that isn't placed locally go with the hero; the sky's materials
			// are drawn around the camera.
			if (Hero != null)
			{
				if (SunFollowHero && SunSystem != null)
					SunSystem.transform.position = Hero.position;
				var above = Hero.position + Vector3.up * RainDistAboveHero;
				if (Rain_Mild != null && !Mild_rain_local)
					Rain_Mild.transform.position = above;
				if (Rain_Heavy != null && !Heavy_rain_local)
					Rain_Heavy.transform.position = above;
				if (SnowStorm_OBJ != null && !Snow_local)
					SnowStorm_OBJ.transform.position = above;
			}
			if (Cam_tranform == null && Camera.main != null)
				Cam_tranform = Camera.main.transform;
			if (Cam_tranform != null)
			{
				Assign_Material_Props(skyMat, Cam_tranform.position);
				Assign_Material_PropsS(skyboxMat, Cam_tranform.position);
			}
		}

		// Token: 0x06003CD9 RID: 15577 RVA: 0x00F628B0 File Offset: 0x00F628B0
		private void Start()
		{
			// The sky's preset scattering, then the weather the scene starts with shows at once.
			if (!init_presets)
				Run_presets();
			Apply_Weather(1f);
		}

		// Token: 0x06003CDA RID: 15578 RVA: 0x00F872D0 File Offset: 0x00F872D0
		private void Awake()
		{
			if (Hero == null && Tag_based_player)
			{
				var hero = GameObject.FindGameObjectWithTag(Player_tag);
				if (hero != null)
					Hero = hero.transform;
			}
			if (SUN_LIGHT != null)
				MAIN = SUN_LIGHT.GetComponent<Light>();
		}

		// Token: 0x06003CDB RID: 15579 RVA: 0x00F87388 File Offset: 0x00F87388
		private void OnApplicationQuit()
		{
			// The snow laid on the shared materials doesn't stay on them after the game.
			if (!string.IsNullOrEmpty(SnowCoverageVariable))
			{
				if (SnowMat != null)
					SnowMat.SetFloat(SnowCoverageVariable, 0f);
				if (SnowMatTerrain != null)
					SnowMatTerrain.SetFloat(SnowCoverageVariable, 0f);
			}
		}

		/// <summary>
		/// The skybox's material: the scattering of the sky dome plus the sun's tint and the
		/// season's coloration.
		/// </summary>
		// Token: 0x06003CDC RID: 15580 RVA: 0x00F86FD0 File Offset: 0x00F86FD0
		private void Assign_Material_PropsS(Material mat, Vector3 CameraTransform)
		{
			if (mat == null)
				return;
			Assign_Material_Props(mat, CameraTransform);
			mat.SetColor("_TintColor", m_TintColor);
			mat.SetFloat("_Coloration", m_Coloration);
			mat.SetFloat("_HorizonYAdj", HorizonY);
			mat.SetColor("_GroundColor", GroundColor);
		}

		/// <summary>
		/// The atmospheric scattering's values of a sky material, seen from the camera, with the
		/// light coming from the sun.
		/// </summary>
		// Token: 0x06003CDD RID: 15581 RVA: 0x00F86610 File Offset: 0x00F86610
		private void Assign_Material_Props(Material mat, Vector3 CameraTransform)
		{
			if (mat == null)
				return;
			m_fInnerRadius = 0.1f * WorldScale;
			m_fOuterRadius = m_fInnerRadius * OuterRadiusScaleOverInner;
			var invWaveLength = new Vector4(1f / Mathf.Pow(m_fWaveLength.x, 4f), 1f / Mathf.Pow(m_fWaveLength.y, 4f), 1f / Mathf.Pow(m_fWaveLength.z, 4f), 1f);
			var scale = 1f / (m_fOuterRadius - m_fInnerRadius);
			mat.SetVector("_v3CameraPos", CameraTransform);
			mat.SetVector("_v3LightDir", SunObj != null ? -SunObj.transform.forward : Vector3.up);
			mat.SetVector("_v3InvWavelength", invWaveLength);
			mat.SetFloat("_fOuterRadius", m_fOuterRadius);
			mat.SetFloat("_fInnerRadius", m_fInnerRadius);
			mat.SetFloat("_fKrESun", m_Kr * m_ESun);
			mat.SetFloat("_fKmESun", m_Km * m_ESun);
			mat.SetFloat("_fKr4PI", m_Kr * 4f * Mathf.PI);
			mat.SetFloat("_fKm4PI", m_Km * 4f * Mathf.PI);
			mat.SetFloat("_fScale", scale);
			mat.SetFloat("_fScaleDepth", m_fRayleighScaleDepth);
			mat.SetFloat("_fScaleOverScaleDepth", m_fRayleighScaleDepth != 0f ? scale / m_fRayleighScaleDepth : 0f);
			mat.SetFloat("_fExposure", m_fExposure);
			mat.SetFloat("_G", m_g);
			mat.SetFloat("_G2", m_g * m_g);
			mat.SetFloat("_Samples", m_fSamples);
		}

		// Token: 0x06003CDE RID: 15582 RVA: 0x00F875EC File Offset: 0x00F875EC
		private void Make_Fog_Dissappear(float speed)
		{
			RenderSettings.fogDensity = Mathf.MoveTowards(RenderSettings.fogDensity, 0f, speed);
			if (RenderSettings.fogDensity <= 0f)
				RenderSettings.fog = false;
		}

		// Token: 0x06003CDF RID: 15583 RVA: 0x00F8642C File Offset: 0x00F8642C
		private void Make_Fog_Appear(Color Fog_Color, float density, FogMode mode, float speed, int Season)
		{
			RenderSettings.fog = Use_fog;
			RenderSettings.fogMode = mode;
			RenderSettings.fogColor = Color.Lerp(RenderSettings.fogColor, Fog_Color, speed);
			RenderSettings.fogDensity = Mathf.MoveTowards(RenderSettings.fogDensity, density * Fog_Density_Mult, speed);
		}

		// Token: 0x06003CE0 RID: 15584 RVA: 0x00F876AC File Offset: 0x00F876AC
		private void Make_Appear(GameObject Particle_OBJ, ParticleSystem[] ParticleOBJ_Ps, ParticleSystem ParticleOBJ_P, int max_particles, bool reset_pcount, int rate)
		{
			if (Particle_OBJ != null && !Particle_OBJ.activeSelf)
				Particle_OBJ.SetActive(true);
		}

		// Token: 0x06003CE1 RID: 15585 RVA: 0x00F87AA8 File Offset: 0x00F87AA8
		private void Make_Dissappear(GameObject Particle_OBJ, ParticleSystem[] ParticleOBJ_Ps, ParticleSystem ParticleOBJ_P, int min_particles, int rate, bool pull_downward, bool on_lowest)
		{
			if (Particle_OBJ != null && Particle_OBJ.activeSelf)
				Particle_OBJ.SetActive(false);
		}

		// Token: 0x06003CE2 RID: 15586 RVA: 0x00F66D58 File Offset: 0x00F66D58
		private void Update()
		{
			// The clock runs SPEED hours a second; past midnight the day, and after days_per_month days
			// the month, moves on.
			if (Auto_Cycle_Sky && Application.isPlaying)
				Current_Time += Time.deltaTime * SPEED;
			if (Current_Time >= 24f)
			{
				Current_Time -= 24f;
				Current_Day++;
				days_since_last_month_inc++;
			}
			if (days_since_last_month_inc >= days_per_month)
			{
				days_since_last_month_inc = 0;
				Current_Month = Current_Month % 12 + 1;
			}
			// Seasons 1 to 4: spring from March, summer from June, autumn from September, winter from December.
			if (Seasonal_change_auto)
				Season = (Current_Month + 9) % 12 / 3 + 1;

			Run_Weather_Events();
			Apply_Weather(Time.deltaTime * DawnAppearSpeed);

			if (SunSystem != null && (!LimitSunUpdateRate || Time.time - last_sun_update >= Update_sun_every))
			{
				last_sun_update = Time.time;
				// Noon puts the sun overhead (90 degrees), six in the morning on the horizon.
				SunSystem.transform.eulerAngles = new Vector3((Current_Time - 6f) / 24f * 360f + Rot_Sun_X, Rot_Sun_Y, Rot_Sun_Z);
			}
			if (MAIN != null)
			{
				var day = Current_Time > 6f && Current_Time < 18f;
				MAIN.intensity = Mathf.MoveTowards(MAIN.intensity, day ? Max_sun_intensity : Min_sun_intensity,
					Time.deltaTime * (day ? To_max_intensity_speed : To_min_intensity_speed));
			}
		}

		/// <summary>
		/// An event starts its weather while the date and hour are inside its window (once its chance is
		/// met) and hands over to its follow-up weather when the window ends; an event that doesn't loop
		/// runs once.
		/// </summary>
		private void Run_Weather_Events()
		{
			if (WeatherEvents == null)
				return;
			foreach (var weatherEvent in WeatherEvents.ToArray())
			{
				var inside = Current_Month >= weatherEvent.EventStartMonth && Current_Month <= weatherEvent.EventEndMonth
					&& Current_Day >= weatherEvent.EventStartDay && Current_Day <= weatherEvent.EventEndDay
					&& Current_Time >= weatherEvent.EventStartHour && Current_Time <= weatherEvent.EventEndHour;
				if (inside && !weatherEvent.is_activated && (weatherEvent.concurrent || !WeatherEvents.Exists(e => e.is_activated))
					&& UnityEngine.Random.value < weatherEvent.Chance)
				{
					weatherEvent.is_activated = true;
					currentWeatherName = (Volume_Weather_types)weatherEvent.Weather_type;
				}
				else if (!inside && weatherEvent.is_activated)
				{
					weatherEvent.is_activated = false;
					currentWeatherName = (Volume_Weather_types)weatherEvent.FollowUpWeather;
					if (!weatherEvent.loop)
						WeatherEvents.Remove(weatherEvent);
				}
			}
		}

		/// <summary>
		/// Fog and rain follow the current weather, fog in the season's colour of the hour.
		/// </summary>
		private void Apply_Weather(float speed)
		{
			var night = Current_Time < 6f || Current_Time > 20f;
			var dusk = !night && Current_Time > 17f;
			var fog = Season == 1 ? (night ? Spring_fog_night : dusk ? Spring_fog_dusk : Spring_fog_day)
				: Season == 3 ? (night ? Autumn_fog_night : dusk ? Autumn_fog_dusk : Autumn_fog_day)
				: Season == 4 ? (night ? Winter_fog_night : dusk ? Winter_fog_dusk : Winter_fog_day)
				: (night ? Summer_fog_night : dusk ? Summer_fog_dusk : Summer_fog_day);
			switch (currentWeatherName)
			{
				case Volume_Weather_types.Foggy:
				case Volume_Weather_types.RollingFog:
					Make_Fog_Appear(fog, 0.01f * WeatherSeverity, FogMode.ExponentialSquared, speed, Season);
					break;
				case Volume_Weather_types.HeavyFog:
				case Volume_Weather_types.SnowStorm:
				case Volume_Weather_types.FreezeStorm:
					Make_Fog_Appear(fog, 0.03f * WeatherSeverity, FogMode.ExponentialSquared, speed, Season);
					break;
				default:
					Make_Fog_Dissappear(speed * Fog_Density_Speed);
					break;
			}
			var rain = currentWeatherName == Volume_Weather_types.Rain;
			var storm = currentWeatherName == Volume_Weather_types.HeavyStorm || currentWeatherName == Volume_Weather_types.HeavyStormDark
				|| currentWeatherName == Volume_Weather_types.LightningStorm;
			if (rain) Make_Appear(Rain_Mild, Mild_Rain_P, null, Real_cloud_max_part, false, 1);
			else Make_Dissappear(Rain_Mild, Mild_Rain_P, null, 0, 1, false, false);
			if (storm) Make_Appear(Rain_Heavy, Heavy_Rain_P, null, Storm_cloud_max_part, false, 1);
			else Make_Dissappear(Rain_Heavy, Heavy_Rain_P, null, 0, 1, false, false);
			if (currentWeatherName == Volume_Weather_types.SnowStorm) Make_Appear(SnowStorm_OBJ, SnowStorm_P, null, Snow_max_part, false, 1);
			else Make_Dissappear(SnowStorm_OBJ, SnowStorm_P, null, 0, 1, false, false);
		}

		/// <summary>
		/// Sets the hour of the day the sky shows (the demo scene's start hour).
		/// </summary>
		public void SET_TIME(float time)
		{
			Current_Time = time;
		}

		// Token: 0x06003CE3 RID: 15587 RVA: 0x00F87D8C File Offset: 0x00F87D8C
		public void OnDrawGizmos()
		{
		}

		// Token: 0x06003CE4 RID: 15588 RVA: 0x00F7C5C8 File Offset: 0x00F7C5C8
		private void Run_presets()
		{
			// Presets 0 to 4 are the first sky's, 5 to 7 the second's; any other number the plain scattering.
			switch (Preset)
			{
				case 0: ApplyType0Default(this); break;
				case 1: ApplyType0Default1(this); break;
				case 2: ApplyType0Default2(this); break;
				case 3: ApplyType0Default3(this); break;
				case 4: ApplyType0Default4(this); break;
				case 5: ApplyType1Default(this); break;
				case 6: ApplyType1Default1(this); break;
				case 7: ApplyType1Default2(this); break;
				default: ApplyType0Scatter(this); break;
			}
			init_presets = true;
		}

		// Token: 0x06003CE5 RID: 15589 RVA: 0x00F87F5C File Offset: 0x00F87F5C
		public void ApplyType0Scatter(SkyMasterManager SUNMASTERAH)
		{
			// The atmospheric scattering of an earth-like sky, neither tinted nor coloured.
			SUNMASTERAH.m_fWaveLength = new Vector3(0.65f, 0.57f, 0.475f);
			SUNMASTERAH.m_ESun = 20f;
			SUNMASTERAH.m_Kr = 0.0025f;
			SUNMASTERAH.m_Km = 0.001f;
			SUNMASTERAH.m_g = 0.98f;
			SUNMASTERAH.m_fSamples = 2f;
			SUNMASTERAH.m_fRayleighScaleDepth = 0.25f;
			SUNMASTERAH.m_fExposure = 2f;
			SUNMASTERAH.m_Coloration = 0f;
		}

		// Token: 0x06003CE6 RID: 15590 RVA: 0x00F8808C File Offset: 0x00F8808C
		public void ApplyType0Default(SkyMasterManager SUNMASTERAH)
		{
			ApplyType0Scatter(SUNMASTERAH);
			SUNMASTERAH.m_Coloration = 0.28f;
			SUNMASTERAH.m_TintColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		}

		// Token: 0x06003CE7 RID: 15591 RVA: 0x00F881C0 File Offset: 0x00F881C0
		public void ApplyType0Default1(SkyMasterManager SUNMASTERAH)
		{
			ApplyType0Default(SUNMASTERAH);
			SUNMASTERAH.m_fExposure = 2.5f;
		}

		// Token: 0x06003CE8 RID: 15592 RVA: 0x00F882F8 File Offset: 0x00F882F8
		public void ApplyType0Default2(SkyMasterManager SUNMASTERAH)
		{
			ApplyType0Default(SUNMASTERAH);
			SUNMASTERAH.m_fWaveLength = new Vector3(0.68f, 0.57f, 0.45f);
			SUNMASTERAH.m_ESun = 25f;
		}

		// Token: 0x06003CE9 RID: 15593 RVA: 0x00F8842C File Offset: 0x00F8842C
		public void ApplyType0Default3(SkyMasterManager SUNMASTERAH)
		{
			ApplyType0Default(SUNMASTERAH);
			SUNMASTERAH.m_fWaveLength = new Vector3(0.6f, 0.55f, 0.5f);
			SUNMASTERAH.m_fExposure = 1.5f;
		}

		// Token: 0x06003CEA RID: 15594 RVA: 0x00F88560 File Offset: 0x00F88560
		public void ApplyType0Default4(SkyMasterManager SUNMASTERAH)
		{
			ApplyType0Default(SUNMASTERAH);
			SUNMASTERAH.m_Km = 0.005f;
			SUNMASTERAH.m_g = 0.9f;
		}

		// Token: 0x06003CEB RID: 15595 RVA: 0x00F8869C File Offset: 0x00F8869C
		public void ApplyType1Default(SkyMasterManager SUNMASTERAH)
		{
			ApplyType0Scatter(SUNMASTERAH);
			SUNMASTERAH.m_fSamples = 4f;
			SUNMASTERAH.m_Coloration = 0.1f;
			SUNMASTERAH.m_TintColor = new Color(0.6f, 0.6f, 0.6f, 0.5f);
		}

		// Token: 0x06003CEC RID: 15596 RVA: 0x00F887DC File Offset: 0x00F887DC
		public void ApplyType1Default1(SkyMasterManager SUNMASTERAH)
		{
			ApplyType1Default(SUNMASTERAH);
			SUNMASTERAH.m_fExposure = 2.5f;
		}

		// Token: 0x06003CED RID: 15597 RVA: 0x00F8891C File Offset: 0x00F8891C
		public void ApplyType1Default2(SkyMasterManager SUNMASTERAH)
		{
			ApplyType1Default(SUNMASTERAH);
			SUNMASTERAH.m_ESun = 15f;
			SUNMASTERAH.m_fExposure = 1.5f;
		}

		// Token: 0x06003CEE RID: 15598 RVA: 0x00F88A80 File Offset: 0x00F88A80
		public void ApplyCloudCurvesPresetA()
		{
		}

		// Token: 0x06003CEF RID: 15599 RVA: 0x00F89280 File Offset: 0x00F89280
		public void ApplyCloudCurvesPresetB()
		{
		}

		// Token: 0x02000F1C RID: 3868
		public enum Volume_Weather_types
		{
			// Token: 0x04004609 RID: 17929
			Sunny,
			// Token: 0x0400460A RID: 17930
			Foggy,
			// Token: 0x0400460B RID: 17931
			HeavyFog,
			// Token: 0x0400460C RID: 17932
			Tornado,
			// Token: 0x0400460D RID: 17933
			SnowStorm,
			// Token: 0x0400460E RID: 17934
			FreezeStorm,
			// Token: 0x0400460F RID: 17935
			FlatClouds,
			// Token: 0x04004610 RID: 17936
			LightningStorm,
			// Token: 0x04004611 RID: 17937
			HeavyStorm,
			// Token: 0x04004612 RID: 17938
			HeavyStormDark,
			// Token: 0x04004613 RID: 17939
			Cloudy,
			// Token: 0x04004614 RID: 17940
			RollingFog,
			// Token: 0x04004615 RID: 17941
			VolcanoErupt,
			// Token: 0x04004616 RID: 17942
			Rain
		}

		// Token: 0x02000F1D RID: 3869
		public enum Weather_types
		{
			// Token: 0x04004618 RID: 17944
			Sunny,
			// Token: 0x04004619 RID: 17945
			Foggy,
			// Token: 0x0400461A RID: 17946
			HeavyFog,
			// Token: 0x0400461B RID: 17947
			Tornado,
			// Token: 0x0400461C RID: 17948
			SnowStorm,
			// Token: 0x0400461D RID: 17949
			FreezeStorm,
			// Token: 0x0400461E RID: 17950
			FlatClouds,
			// Token: 0x0400461F RID: 17951
			LightningStorm,
			// Token: 0x04004620 RID: 17952
			HeavyStorm,
			// Token: 0x04004621 RID: 17953
			HeavyStormDark,
			// Token: 0x04004622 RID: 17954
			Cloudy,
			// Token: 0x04004623 RID: 17955
			RollingFog,
			// Token: 0x04004624 RID: 17956
			VolcanoErupt,
			// Token: 0x04004625 RID: 17957
			Rain
		}

		// Token: 0x04003284 RID: 12932
		public float White_cutoffOffset;

		// Token: 0x04003285 RID: 12933
		public Transform VolShaderClouds;

		// Token: 0x04003286 RID: 12934
		public CloudHandlerSM VolShaderCloudsH;

		// Token: 0x04003287 RID: 12935
		public bool SunFollowHero;

		// Token: 0x04003288 RID: 12936
		public AtmosphericScatteringSkyMaster VolLightingH;

		// Token: 0x04003289 RID: 12937
		public AtmosphericScatteringDeferredSkyMaster VolLightingDefH;

		// Token: 0x0400328A RID: 12938
		[Range(0.01f, 2f)]
		public float WeatherSeverity = 1f;

		// Token: 0x0400328B RID: 12939
		[Range(-1500f, 1500f)]
		public float Time_zone;

		// Token: 0x0400328C RID: 12940
		[HideInInspector]
		public float MaxSunElevation;

		// Token: 0x0400328D RID: 12941
		[HideInInspector]
		public Color gradSkyColor = new Color(0.54901963f, 0.54901963f, 0.54901963f, 0.54901963f);

		// Token: 0x0400328E RID: 12942
		[HideInInspector]
		public float calcColorTime;

		// Token: 0x0400328F RID: 12943
		public bool UseGradients = true;

		// Token: 0x04003290 RID: 12944
		public Gradient SkyColorGrad;

		// Token: 0x04003291 RID: 12945
		public Gradient SkyTintGrad;

		// Token: 0x04003292 RID: 12946
		public float FogColorPow = 2f;

		// Token: 0x04003293 RID: 12947
		public float FogWaterPow = 3f;

		// Token: 0x04003294 RID: 12948
		public AnimationCurve FexposureC;

		// Token: 0x04003295 RID: 12949
		public AnimationCurve FscaleDiffC;

		// Token: 0x04003296 RID: 12950
		public AnimationCurve FSunGC;

		// Token: 0x04003297 RID: 12951
		public AnimationCurve FSunringC;

		// Token: 0x04003298 RID: 12952
		public bool VolCloudGradients;

		// Token: 0x04003299 RID: 12953
		public Gradient VolCloudLitGrad;

		// Token: 0x0400329A RID: 12954
		public Gradient VolCloudShadGrad;

		// Token: 0x0400329B RID: 12955
		public Gradient VolCloudFogGrad;

		// Token: 0x0400329C RID: 12956
		public float VolCloudTransp;

		// Token: 0x0400329D RID: 12957
		[HideInInspector]
		public Color gradCloudLitColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		// Token: 0x0400329E RID: 12958
		[HideInInspector]
		public Color gradCloudShadeColor = new Color(0.2f, 0.2f, 0.2f, 0.2f);

		// Token: 0x0400329F RID: 12959
		[HideInInspector]
		public Color gradCloudFogColor = new Color(0.1f, 0.1f, 0.1f, 0.1f);

		// Token: 0x040032A0 RID: 12960
		[HideInInspector]
		public float VcloudSunIntensity;

		// Token: 0x040032A1 RID: 12961
		[HideInInspector]
		public float VcloudLightDiff;

		// Token: 0x040032A2 RID: 12962
		[HideInInspector]
		public float VcloudFog;

		// Token: 0x040032A3 RID: 12963
		[SerializeField]
		public AnimationCurve IntensityDiff;

		// Token: 0x040032A4 RID: 12964
		[SerializeField]
		public AnimationCurve IntensityFog;

		// Token: 0x040032A5 RID: 12965
		[SerializeField]
		public AnimationCurve IntensitySun;

		// Token: 0x040032A6 RID: 12966
		public bool Lerp_sky_rot;

		// Token: 0x040032A7 RID: 12967
		public bool LatLonMoonPos;

		// Token: 0x040032A8 RID: 12968
		public bool AutoMoonLighting;

		// Token: 0x040032A9 RID: 12969
		public Transform MoonCenterObj;

		// Token: 0x040032AA RID: 12970
		public bool StarsFollowMoon = true;

		// Token: 0x040032AB RID: 12971
		public bool AutoMoonFade;

		// Token: 0x040032AC RID: 12972
		public Color MoonColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		// Token: 0x040032AD RID: 12973
		public Color MoonAmbientColor = new Color(0.2f, 0.2f, 0.2f, 0.2f);

		// Token: 0x040032AE RID: 12974
		public Vector3 MinMaxEclMoonTransp = new Vector3(0.5f, 0.5f, 0.05f);

		// Token: 0x040032AF RID: 12975
		public float MoonSunLight = 1f;

		// Token: 0x040032B0 RID: 12976
		public float MoonCoverage = 0.06f;

		// Token: 0x040032B1 RID: 12977
		public float MoonSize = 0.06f;

		// Token: 0x040032B2 RID: 12978
		public Material StarsMaterial;

		// Token: 0x040032B3 RID: 12979
		public Color StarsColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		// Token: 0x040032B4 RID: 12980
		public Vector2 MinMaxStarsTransp = new Vector2(1.02f, 1f);

		// Token: 0x040032B5 RID: 12981
		public float StarsIntensity = 0.5f;

		// Token: 0x040032B6 RID: 12982
		public float MoonPlaneRot;

		// Token: 0x040032B7 RID: 12983
		public bool onEclipse;

		// Token: 0x040032B8 RID: 12984
		public float DawnAppearSpeed = 0.1f;

		// Token: 0x040032B9 RID: 12985
		public float StarsPFadeSpeed = 0.1f;

		// Token: 0x040032BA RID: 12986
		public float StarsPMaxGlow = 0.1f;

		// Token: 0x040032BB RID: 12987
		public bool AutoSunPosition;

		// Token: 0x040032BC RID: 12988
		public float Latitude = 38.21055f;

		// Token: 0x040032BD RID: 12989
		public float Longitude = 22.17497f;

		// Token: 0x040032BE RID: 12990
		public float NightTimeMax = 1f;

		// Token: 0x040032BF RID: 12991
		public float NightAngleMax = 1f;

		// Token: 0x040032C0 RID: 12992
		public float SkyColorationOffset = 1f;

		// Token: 0x040032C1 RID: 12993
		public float divideSnowTerrain = 500f;

		// Token: 0x040032C2 RID: 12994
		public List<int> VFogsPerVWeather = new List<int>
		{
			1,
			1,
			1,
			1,
			1,
			1,
			1,
			1,
			1,
			1,
			1
		};

		// Token: 0x040032C3 RID: 12995
		private Transform Cam_tranform;

		// Token: 0x040032C4 RID: 12996
		public float AmplifyWind;

		// Token: 0x040032C5 RID: 12997
		public float WorldScale = 1f;

		// Token: 0x040032C6 RID: 12998
		public float prevWorldScale;

		// Token: 0x040032C7 RID: 12999
		public bool MoonPhases;

		// Token: 0x040032C8 RID: 13000
		public float max_moon_intensity = 1f;

		// Token: 0x040032C9 RID: 13001
		public Material MoonPhasesMat;

		// Token: 0x040032CA RID: 13002
		public bool ScreenRainDrops;

		// Token: 0x040032CB RID: 13003
		public Transform RainDropsPlane;

		// Token: 0x040032CC RID: 13004
		public Material ScreenRainDropsMat;

		// Token: 0x040032CD RID: 13005
		public bool ScreenFreezeFX;

		// Token: 0x040032CE RID: 13006
		public bool FreezeInwards;

		// Token: 0x040032CF RID: 13007
		public float MaxDropSpeed = 0.075f;

		// Token: 0x040032D0 RID: 13008
		public float MaxWater = 1f;

		// Token: 0x040032D1 RID: 13009
		public float MaxRefract;

		// Token: 0x040032D2 RID: 13010
		public float FreezeSpeed;

		// Token: 0x040032D3 RID: 13011
		public Transform water;

		// Token: 0x040032D4 RID: 13012
		public float RainDistAboveHero = 10f;

		// Token: 0x040032D5 RID: 13013
		public GameObject SunSystem;

		// Token: 0x040032D6 RID: 13014
		[SerializeField]
		public WeatherSM currentWeather;

		// Token: 0x040032D7 RID: 13015
		public WeatherSM prevWeather;

		// Token: 0x040032D8 RID: 13016
		public SkyMasterManager.Volume_Weather_types currentWeatherName = SkyMasterManager.Volume_Weather_types.Cloudy;

		// Token: 0x040032D9 RID: 13017
		private SkyMasterManager.Volume_Weather_types prevWeatherName = SkyMasterManager.Volume_Weather_types.Cloudy;

		// Token: 0x040032DA RID: 13018
		public WindZone windZone;

		// Token: 0x040032DB RID: 13019
		public List<WeatherEventSM> WeatherEvents;

		// Token: 0x040032DC RID: 13020
		public float VolCloudsHorScale = 1f;

		// Token: 0x040032DD RID: 13021
		public float VolCloudHeight = 50f;

		// Token: 0x040032DE RID: 13022
		public float VCloudCoverFac = 1f;

		// Token: 0x040032DF RID: 13023
		public float VCloudSizeFac = 1f;

		// Token: 0x040032E0 RID: 13024
		public float VCloudCSizeFac = 1f;

		// Token: 0x040032E1 RID: 13025
		public Vector2 VCloudXZOffset = new Vector2(0f, 0f);

		// Token: 0x040032E2 RID: 13026
		public float WindBasedOffsetFactor;

		// Token: 0x040032E3 RID: 13027
		public Transform VCloudCenter;

		// Token: 0x040032E4 RID: 13028
		public bool VCloudCustomSize;

		// Token: 0x040032E5 RID: 13029
		public bool DefinePlanetScale;

		// Token: 0x040032E6 RID: 13030
		public float PlanetScale = 1f;

		// Token: 0x040032E7 RID: 13031
		public Transform MapCenter;

		// Token: 0x040032E8 RID: 13032
		public Transform SkyDomeSystem;

		// Token: 0x040032E9 RID: 13033
		public GameObject CloudDomeL1;

		// Token: 0x040032EA RID: 13034
		public GameObject CloudDomeL2;

		// Token: 0x040032EB RID: 13035
		public Color Dusk_L1_dome_color = new Color(0.006f, 0.25f, 1f, 0.005f);

		// Token: 0x040032EC RID: 13036
		public Color Dusk_L2_dome_color = new Color(0.006f, 0.25f, 1f, 0.005f);

		// Token: 0x040032ED RID: 13037
		public Color Dawn_L1_dome_color = new Color(0.006f, 0.25f, 1f, 0.005f);

		// Token: 0x040032EE RID: 13038
		public Color Dawn_L2_dome_color = new Color(0.006f, 0.25f, 1f, 0.005f);

		// Token: 0x040032EF RID: 13039
		public Color Day_L1_dome_color = new Color(0.145098045f, 0.45882353f, 0.58039216f, 0.51764709f);

		// Token: 0x040032F0 RID: 13040
		public Color Day_L2_dome_color = new Color(0.145098045f, 0.45882353f, 0.58039216f, 0.51764709f);

		// Token: 0x040032F1 RID: 13041
		public Color Night_L1_dome_color = new Color(0.025f, 0.025f, 0.025f, 0.005f);

		// Token: 0x040032F2 RID: 13042
		public Color Night_L2_dome_color = new Color(0.025f, 0.025f, 0.025f, 0.005f);

		// Token: 0x040032F3 RID: 13043
		public Color Dark_storm_L2CA = new Color(0.025f, 0.025f, 0.025f, 0.005f);

		// Token: 0x040032F4 RID: 13044
		public GameObject StarDome;

		// Token: 0x040032F5 RID: 13045
		public Material CloudDomeL1Mat;

		// Token: 0x040032F6 RID: 13046
		public Material CloudDomeL2Mat;

		// Token: 0x040032F7 RID: 13047
		public float L1CloudCoverOffset;

		// Token: 0x040032F8 RID: 13048
		public float L1CloudDensOffset;

		// Token: 0x040032F9 RID: 13049
		public float L1CloudSize;

		// Token: 0x040032FA RID: 13050
		public float L1Ambience;

		// Token: 0x040032FB RID: 13051
		public float L12SpeedOffset;

		// Token: 0x040032FC RID: 13052
		public Material SnowMat;

		// Token: 0x040032FD RID: 13053
		public Material SnowMatTerrain;

		// Token: 0x040032FE RID: 13054
		public float SnowCoverage;

		// Token: 0x040032FF RID: 13055
		public float SnowCoverageTerrain;

		// Token: 0x04003300 RID: 13056
		public float SnowCoverageRate;

		// Token: 0x04003301 RID: 13057
		public float SnowTerrainRate;

		// Token: 0x04003302 RID: 13058
		public float SnowTerrRateFactor = 2f;

		// Token: 0x04003303 RID: 13059
		public float MaxSnowCoverage;

		// Token: 0x04003304 RID: 13060
		public string SnowCoverageVariable;

		// Token: 0x04003305 RID: 13061
		public GameObject HeavyStormVolumeClouds;

		// Token: 0x04003306 RID: 13062
		public UnityEngine.Object DustyStormVolumeClouds;

		// Token: 0x04003307 RID: 13063
		public UnityEngine.Object DayClearVolumeClouds;

		// Token: 0x04003308 RID: 13064
		public UnityEngine.Object SnowStormVolumeClouds;

		// Token: 0x04003309 RID: 13065
		public UnityEngine.Object SnowVolumeClouds;

		// Token: 0x0400330A RID: 13066
		public UnityEngine.Object RainStormVolumeClouds;

		// Token: 0x0400330B RID: 13067
		public UnityEngine.Object RainVolumeClouds;

		// Token: 0x0400330C RID: 13068
		public UnityEngine.Object PinkVolumeClouds;

		// Token: 0x0400330D RID: 13069
		public UnityEngine.Object LightningVolumeClouds;

		// Token: 0x0400330E RID: 13070
		public float Max_sun_intensity;

		// Token: 0x0400330F RID: 13071
		public float Min_sun_intensity;

		// Token: 0x04003310 RID: 13072
		public float To_max_intensity_speed;

		// Token: 0x04003311 RID: 13073
		public float To_min_intensity_speed;

		// Token: 0x04003312 RID: 13074
		public bool Ortho_cam;

		// Token: 0x04003313 RID: 13075
		public float Ortho_factor;

		// Token: 0x04003314 RID: 13076
		[Range(0f, 200f)]
		public float Shift_dawn;

		// Token: 0x04003315 RID: 13077
		public float Rot_Sun_X;

		// Token: 0x04003316 RID: 13078
		public float Rot_Sun_Y;

		// Token: 0x04003317 RID: 13079
		public float Rot_Sun_Z;

		// Token: 0x04003318 RID: 13080
		private float Previous_Rot_Y;

		// Token: 0x04003319 RID: 13081
		private float Previous_Rot_Z;

		// Token: 0x0400331A RID: 13082
		private float Previous_Rot_X;

		// Token: 0x0400331B RID: 13083
		public float Moon_glow;

		// Token: 0x0400331C RID: 13084
		public float Horizon_adj;

		// Token: 0x0400331D RID: 13085
		public float HorizonY;

		// Token: 0x0400331E RID: 13086
		public Color GroundColor;

		// Token: 0x0400331F RID: 13087
		public bool Unity5;

		// Token: 0x04003320 RID: 13088
		public bool Mobile;

		// Token: 0x04003321 RID: 13089
		public int Volume_fog_max_part;

		// Token: 0x04003322 RID: 13090
		public int Snow_cloud_max_part;

		// Token: 0x04003323 RID: 13091
		public int Lightning_cloud_max_part;

		// Token: 0x04003324 RID: 13092
		public int Real_cloud_max_part;

		// Token: 0x04003325 RID: 13093
		public int Storm_cloud_max_part;

		// Token: 0x04003326 RID: 13094
		public int Flat_cloud_max_part;

		// Token: 0x04003327 RID: 13095
		public int Refract_Rain_max_part;

		// Token: 0x04003328 RID: 13096
		public int Snow_max_part;

		// Token: 0x04003329 RID: 13097
		public GameObject SunObj;

		// Token: 0x0400332A RID: 13098
		public GameObject SunObj2;

		// Token: 0x0400332B RID: 13099
		public Vector3 DualSunsFactors;

		// Token: 0x0400332C RID: 13100
		[HideInInspector]
		public bool alter_sun = true;

		// Token: 0x0400332D RID: 13101
		public GameObject MoonObj;

		// Token: 0x0400332E RID: 13102
		public Transform Hero;

		// Token: 0x0400332F RID: 13103
		public bool Tag_based_player = true;

		// Token: 0x04003330 RID: 13104
		public string Player_tag = "Player";

		// Token: 0x04003331 RID: 13105
		public SkyMasterManager.Weather_types Weather = SkyMasterManager.Weather_types.HeavyFog;

		// Token: 0x04003332 RID: 13106
		private SkyMasterManager.Weather_types previous_weather = SkyMasterManager.Weather_types.HeavyFog;

		// Token: 0x04003333 RID: 13107
		public bool On_demand;

		// Token: 0x04003334 RID: 13108
		public Material skyMat;

		// Token: 0x04003335 RID: 13109
		public Material skyboxMat;

		// Token: 0x04003336 RID: 13110
		public Material cloud_upMaterial;

		// Token: 0x04003337 RID: 13111
		public Material cloud_downMaterial;

		// Token: 0x04003338 RID: 13112
		public Material flat_cloud_upMaterial;

		// Token: 0x04003339 RID: 13113
		public Material flat_cloud_downMaterial;

		// Token: 0x0400333A RID: 13114
		public Material cloud_dome_downMaterial;

		// Token: 0x0400333B RID: 13115
		public Material star_dome_Material;

		// Token: 0x0400333C RID: 13116
		public Material real_cloud_upMaterial;

		// Token: 0x0400333D RID: 13117
		public Material real_cloud_downMaterial;

		// Token: 0x0400333E RID: 13118
		public Material Surround_Clouds_Mat;

		// Token: 0x0400333F RID: 13119
		public GameObject Sun_Ray_Cloud;

		// Token: 0x04003340 RID: 13120
		public GameObject Upper_Dynamic_Cloud;

		// Token: 0x04003341 RID: 13121
		public GameObject Lower_Dynamic_Cloud;

		// Token: 0x04003342 RID: 13122
		public GameObject Upper_Cloud_Bed;

		// Token: 0x04003343 RID: 13123
		public GameObject Lower_Cloud_Bed;

		// Token: 0x04003344 RID: 13124
		public GameObject Upper_Cloud_Real;

		// Token: 0x04003345 RID: 13125
		public GameObject Lower_Cloud_Real;

		// Token: 0x04003346 RID: 13126
		public GameObject Upper_Static_Cloud;

		// Token: 0x04003347 RID: 13127
		public GameObject Lower_Static_Cloud;

		// Token: 0x04003348 RID: 13128
		public GameObject Cloud_Dome;

		// Token: 0x04003349 RID: 13129
		public GameObject Surround_Clouds;

		// Token: 0x0400334A RID: 13130
		public GameObject Surround_Clouds_Heavy;

		// Token: 0x0400334B RID: 13131
		public GameObject SnowStorm_OBJ;

		// Token: 0x0400334C RID: 13132
		public bool SnowStorm;

		// Token: 0x0400334D RID: 13133
		public GameObject[] FallingLeaves_OBJ;

		// Token: 0x0400334E RID: 13134
		public GameObject Butterfly_OBJ;

		// Token: 0x0400334F RID: 13135
		public GameObject[] Tornado_OBJs;

		// Token: 0x04003350 RID: 13136
		public GameObject[] Butterfly3D_OBJ;

		// Token: 0x04003351 RID: 13137
		public GameObject Ice_Spread_OBJ;

		// Token: 0x04003352 RID: 13138
		public GameObject Ice_System_OBJ;

		// Token: 0x04003353 RID: 13139
		public GameObject Lightning_System_OBJ;

		// Token: 0x04003354 RID: 13140
		public GameObject Lightning_OBJ;

		// Token: 0x04003355 RID: 13141
		public GameObject Star_particles_OBJ;

		// Token: 0x04003356 RID: 13142
		public GameObject[] Volcano_OBJ;

		// Token: 0x04003357 RID: 13143
		public GameObject VolumeFog_OBJ;

		// Token: 0x04003358 RID: 13144
		public GameObject Rain_Heavy;

		// Token: 0x04003359 RID: 13145
		public GameObject Rain_Mild;

		// Token: 0x0400335A RID: 13146
		public bool Use_fog = true;

		// Token: 0x0400335B RID: 13147
		public GameObject VolumeRain_Heavy;

		// Token: 0x0400335C RID: 13148
		public GameObject VolumeRain_Mild;

		// Token: 0x0400335D RID: 13149
		public GameObject RefractRain_Heavy;

		// Token: 0x0400335E RID: 13150
		public GameObject RefractRain_Mild;

		// Token: 0x0400335F RID: 13151
		public bool Fog_local;

		// Token: 0x04003360 RID: 13152
		public bool Snow_local;

		// Token: 0x04003361 RID: 13153
		public bool Mild_rain_local;

		// Token: 0x04003362 RID: 13154
		public bool Heavy_rain_local;

		// Token: 0x04003363 RID: 13155
		public bool Butterflies_local;

		// Token: 0x04003364 RID: 13156
		public float m_fExposure;

		// Token: 0x04003365 RID: 13157
		public Vector3 m_fWaveLength = new Vector3(0.65f, 0.57f, 0.475f);

		// Token: 0x04003366 RID: 13158
		public float m_ESun;

		// Token: 0x04003367 RID: 13159
		public float m_Kr = 0.0025f;

		// Token: 0x04003368 RID: 13160
		public float m_Km = 0.001f;

		// Token: 0x04003369 RID: 13161
		public float m_g = 0.98f;

		// Token: 0x0400336A RID: 13162
		public float scale_dif;

		// Token: 0x0400336B RID: 13163
		public bool AltScale;

		// Token: 0x0400336C RID: 13164
		public float OuterRadiusScaleOverInner = 1.025f;

		// Token: 0x0400336D RID: 13165
		private float m_fInnerRadius;

		// Token: 0x0400336E RID: 13166
		private float m_fOuterRadius;

		// Token: 0x0400336F RID: 13167
		public float m_fSamples;

		// Token: 0x04003370 RID: 13168
		public float m_fRayleighScaleDepth;

		// Token: 0x04003371 RID: 13169
		public float m_Coloration;

		// Token: 0x04003372 RID: 13170
		public Color m_TintColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		// Token: 0x04003373 RID: 13171
		public bool USE_ORK;

		// Token: 0x04003374 RID: 13172
		public bool USE_SKYCUBE;

		// Token: 0x04003375 RID: 13173
		public bool USE_SKYBOX = true;

		// Token: 0x04003376 RID: 13174
		public SeasonalTerrainSKYMASTER Terrain_controller;

		// Token: 0x04003377 RID: 13175
		public SeasonalTerrainSKYMASTER Mesh_Terrain_controller;

		// Token: 0x04003378 RID: 13176
		public Transform Mesh_terrain;

		// Token: 0x04003379 RID: 13177
		public Transform Unity_terrain;

		// Token: 0x0400337A RID: 13178
		public bool LegacySeasonalFX;

		// Token: 0x0400337B RID: 13179
		public bool Seasonal_change_auto;

		// Token: 0x0400337C RID: 13180
		private int Season_prev;

		// Token: 0x0400337D RID: 13181
		public int Season;

		// Token: 0x0400337E RID: 13182
		public float Seasonal;

		// Token: 0x0400337F RID: 13183
		public float Seasonal_prev;

		// Token: 0x04003380 RID: 13184
		public float Horizontal_factor;

		// Token: 0x04003381 RID: 13185
		public float Horizontal_factor_prev;

		// Token: 0x04003382 RID: 13186
		public float Sun_ring_factor;

		// Token: 0x04003383 RID: 13187
		public float Sun_halo_factor;

		// Token: 0x04003384 RID: 13188
		public float Sun_eclipse_factor;

		// Token: 0x04003385 RID: 13189
		public float Glob_scale;

		// Token: 0x04003386 RID: 13190
		private float mSunSize;

		// Token: 0x04003387 RID: 13191
		private Vector4 mSunTint;

		// Token: 0x04003388 RID: 13192
		private float mSkyExponent = 1f;

		// Token: 0x04003389 RID: 13193
		private Vector4 mSkyTopColor = new Vector4(0f, 1f, 1f, 1f);

		// Token: 0x0400338A RID: 13194
		private Vector4 mSkyMidColor = new Vector4(0f, 1f, 1f, 1f);

		// Token: 0x0400338B RID: 13195
		private Vector4 mSkyEquatorColor = new Vector4(0f, 1f, 1f, 1f);

		// Token: 0x0400338C RID: 13196
		private Vector4 mGroundColor = new Vector4(0f, 0.1f, 0.2f, 1f);

		// Token: 0x0400338D RID: 13197
		private float Seasonal_factor1_add;

		// Token: 0x0400338E RID: 13198
		private float Seasonal_factor2_add;

		// Token: 0x0400338F RID: 13199
		private float Seasonal_factor3_add;

		// Token: 0x04003390 RID: 13200
		private float Seasonal_factor4_add;

		// Token: 0x04003391 RID: 13201
		private float Seasonal_factor5_add;

		// Token: 0x04003392 RID: 13202
		private float Seasonal_factor6_add;

		// Token: 0x04003393 RID: 13203
		private float Seasonal_factor7_add;

		// Token: 0x04003394 RID: 13204
		public float Fog_Density_Speed = 0.00025f;

		// Token: 0x04003395 RID: 13205
		public float Fog_Density_Mult = 1f;

		// Token: 0x04003396 RID: 13206
		public Color Autumn_fog_day = new Color(0.5861628f, 0.4985348f, 0.1987783f, 0.5764811f);

		// Token: 0x04003397 RID: 13207
		public Color Autumn_fog_dusk = new Color(0.5861628f, 0.4985348f, 0.1987783f, 0.5764811f);

		// Token: 0x04003398 RID: 13208
		public float Autumn_fog_day_density = 1f;

		// Token: 0x04003399 RID: 13209
		public float Autumn_fog_dusk_density = 1f;

		// Token: 0x0400339A RID: 13210
		public Color Autumn_fog_night = new Color(0.5861628f, 0.4985348f, 0.1987783f, 0.5764811f);

		// Token: 0x0400339B RID: 13211
		public float Autumn_fog_night_density = 1f;

		// Token: 0x0400339C RID: 13212
		public Color Winter_fog_day = new Color(0.6118881f, 0.6764706f, 0.7181412f, 0.6484265f);

		// Token: 0x0400339D RID: 13213
		public Color Winter_fog_dusk = new Color(0.6118881f, 0.6764706f, 0.7181412f, 0.6484265f);

		// Token: 0x0400339E RID: 13214
		public float Winter_fog_day_density = 1f;

		// Token: 0x0400339F RID: 13215
		public float Winter_fog_dusk_density = 1f;

		// Token: 0x040033A0 RID: 13216
		public Color Winter_fog_night = new Color(0.6118881f, 0.6764706f, 0.7181412f, 0.6484265f);

		// Token: 0x040033A1 RID: 13217
		public float Winter_fog_night_density = 1f;

		// Token: 0x040033A2 RID: 13218
		public Color Summer_fog_day = new Color(0.6942215f, 0.7411765f, 0.7002927f, 0.5764811f);

		// Token: 0x040033A3 RID: 13219
		public Color Summer_fog_dusk = new Color(0.6942215f, 0.7411765f, 0.7002927f, 0.5764811f);

		// Token: 0x040033A4 RID: 13220
		public float Summer_fog_day_density = 0.001f;

		// Token: 0x040033A5 RID: 13221
		public float Summer_fog_dusk_density = 1f;

		// Token: 0x040033A6 RID: 13222
		public Color Summer_fog_night = new Color(0.6942215f, 0.7411765f, 0.7002927f, 0.5764811f);

		// Token: 0x040033A7 RID: 13223
		public float Summer_fog_night_density = 1f;

		// Token: 0x040033A8 RID: 13224
		public Color Spring_fog_day = new Color(0.5831502f, 0.6470588f, 0.4225023f, 0.6342599f);

		// Token: 0x040033A9 RID: 13225
		public Color Spring_fog_dusk = new Color(0.5831502f, 0.6470588f, 0.4225023f, 0.6342599f);

		// Token: 0x040033AA RID: 13226
		public float Spring_fog_day_density = 1f;

		// Token: 0x040033AB RID: 13227
		public float Spring_fog_dusk_density = 1f;

		// Token: 0x040033AC RID: 13228
		public Color Spring_fog_night = new Color(0.6062494f, 0.6745098f, 0.4384787f, 0.5378176f);

		// Token: 0x040033AD RID: 13229
		public float Spring_fog_night_density = 1f;

		// Token: 0x040033AE RID: 13230
		public Color Tree_Summer_Col = new Color(0.54509807f, 0.60784316f, 0.34117648f, 0.05882353f);

		// Token: 0x040033AF RID: 13231
		public Color Terrain_Summer_Col = new Color(0.3137255f, 0.43137255f, 0.33333334f, 0.2f);

		// Token: 0x040033B0 RID: 13232
		public Color Grass_Summer_Col = new Color(0.57254905f, 0.65882355f, 0.43137255f, 0.16f);

		// Token: 0x040033B1 RID: 13233
		public Color Tree_Spring_Col = new Color(0.54117656f, 0.67058825f, 0.36862746f, 0.15686275f);

		// Token: 0x040033B2 RID: 13234
		public Color Terrain_Spring_Col = new Color(0.55686283f, 0.56078434f, 0.44313726f, 0.15686275f);

		// Token: 0x040033B3 RID: 13235
		public Color Grass_Spring_Col = new Color(0.38039216f, 0.39607844f, 0.2f, 0.15686275f);

		// Token: 0x040033B4 RID: 13236
		public Color Tree_Winter_Col = new Color(0.4392157f, 0.67058825f, 0.3137255f, 0f);

		// Token: 0x040033B5 RID: 13237
		public Color Terrain_Winter_Col = new Color(0.51372564f, 0.72156876f, 0.72156876f, 0.12941177f);

		// Token: 0x040033B6 RID: 13238
		public Color Grass_Winter_Col = new Color(0.5882353f, 0.7019608f, 0.7019608f, 0f);

		// Token: 0x040033B7 RID: 13239
		public Color Tree_Autumn_Col = new Color(0.51764706f, 0.4392157f, 0.3764706f, 0.25882354f);

		// Token: 0x040033B8 RID: 13240
		public Color Terrain_Autumn_Col = new Color(0.63763666f, 0.72156876f, 0.30980393f, 0.1764706f);

		// Token: 0x040033B9 RID: 13241
		public Color Grass_Autumn_Col = new Color(0.5176471f, 0.28235295f, 0.18431373f, 0.1764706f);

		// Token: 0x040033BA RID: 13242
		public Color Dusk_cloud_color = new Color(0.012f, 0.5f, 1f, 0.01f);

		// Token: 0x040033BB RID: 13243
		public Color Dusk_real_cloud_col_dn = new Color(0.012f, 0.5f, 1f, 0.01f);

		// Token: 0x040033BC RID: 13244
		public Color Dusk_real_cloud_col_up = new Color(0.012f, 0.5f, 1f, 0.01f);

		// Token: 0x040033BD RID: 13245
		public Color Dusk_surround_cloud_col = new Color(0.012f, 0.5f, 1f, 0.01f);

		// Token: 0x040033BE RID: 13246
		public Color Night_surround_cloud_col = new Color(0.05f, 0.05f, 0.05f, 0.01f);

		// Token: 0x040033BF RID: 13247
		public Color Dusk_cloud_dome_color = new Color(0.012f, 0.5f, 1f, 0.01f);

		// Token: 0x040033C0 RID: 13248
		public Color Night_Color = new Color(0.05f, 0.05f, 0.05f, 0.01f);

		// Token: 0x040033C1 RID: 13249
		public Color Night_deep_Color = new Color(0.05f, 0.05f, 0.05f, 0.01f);

		// Token: 0x040033C2 RID: 13250
		public Color Night_black_Color = new Color(0.05f, 0.05f, 0.05f, 0.01f);

		// Token: 0x040033C3 RID: 13251
		public Color Night_lum_Color = new Color(0.05f, 0.05f, 0.05f, 0.01f);

		// Token: 0x040033C4 RID: 13252
		public Color Storm_cloud_Color = new Color(0.145f, 0.45882353f, 0.58039216f, 0.51764709f);

		// Token: 0x040033C5 RID: 13253
		public Color Day_Color = new Color(0.145098045f, 0.45882353f, 0.58039216f, 0.51764709f);

		// Token: 0x040033C6 RID: 13254
		public Color Day_Sun_Color = new Color(0.145098045f, 0.45882353f, 0.58039216f, 0.51764709f);

		// Token: 0x040033C7 RID: 13255
		public Color Day_Ambient_Color = new Color(0.145098045f, 0.45882353f, 0.58039216f, 0.51764709f);

		// Token: 0x040033C8 RID: 13256
		public Color Day_Tint_Color = new Color(0.145098045f, 0.45882353f, 0.58039216f, 0.51764709f);

		// Token: 0x040033C9 RID: 13257
		public Color Day_surround_cloud_col;

		// Token: 0x040033CA RID: 13258
		public Color Dusk_Sun_Color = new Color(0.012f, 0.5f, 1f, 0.01f);

		// Token: 0x040033CB RID: 13259
		public Color Dusk_Ambient_Color = new Color(0.012f, 0.5f, 1f, 0.01f);

		// Token: 0x040033CC RID: 13260
		public Color Dusk_Tint_Color = new Color(0.012f, 0.5f, 1f, 0.01f);

		// Token: 0x040033CD RID: 13261
		public Color Dawn_Sun_Color = new Color(0.012f, 0.5f, 1f, 0.01f);

		// Token: 0x040033CE RID: 13262
		public Color Dawn_Ambient_Color = new Color(0.012f, 0.5f, 1f, 0.01f);

		// Token: 0x040033CF RID: 13263
		public Color Dawn_Tint_Color = new Color(0.012f, 0.5f, 1f, 0.01f);

		// Token: 0x040033D0 RID: 13264
		public Color Night_Sun_Color = new Color(0.025f, 0.025f, 0.025f, 0.005f);

		// Token: 0x040033D1 RID: 13265
		public Color Night_Ambient_Color = new Color(0.025f, 0.025f, 0.025f, 0.005f);

		// Token: 0x040033D2 RID: 13266
		public Color Night_Tint_Color = new Color(0.025f, 0.025f, 0.025f, 0.005f);

		// Token: 0x040033D3 RID: 13267
		private bool InitSeason = true;

		// Token: 0x040033D4 RID: 13268
		private bool init_presets;

		// Token: 0x040033D5 RID: 13269
		private ParticleSystem Star_particles_OBJ_P;

		// Token: 0x040033D6 RID: 13270
		private ParticleSystem[] Butterflies2D_P;

		// Token: 0x040033D7 RID: 13271
		private ParticleSystem[] Butterflies3D_P;

		// Token: 0x040033D8 RID: 13272
		private ParticleSystem[] Dynamic_Clouds_Up_P;

		// Token: 0x040033D9 RID: 13273
		private ParticleSystem[] Dynamic_Clouds_Dn_P;

		// Token: 0x040033DA RID: 13274
		private ParticleSystem[] Real_Clouds_Up_P;

		// Token: 0x040033DB RID: 13275
		private ParticleSystem[] Real_Clouds_Dn_P;

		// Token: 0x040033DC RID: 13276
		private ParticleSystem[] Cloud_bed_Up_P;

		// Token: 0x040033DD RID: 13277
		private ParticleSystem[] Cloud_bed_Dn_P;

		// Token: 0x040033DE RID: 13278
		private ParticleSystem[] Cloud_Static_Up_P;

		// Token: 0x040033DF RID: 13279
		private ParticleSystem[] Cloud_Static_Dn_P;

		// Token: 0x040033E0 RID: 13280
		private ParticleSystem[] Tornados_P;

		// Token: 0x040033E1 RID: 13281
		private ParticleSystem[] Freezer_P;

		// Token: 0x040033E2 RID: 13282
		private ParticleSystem[] SnowStorm_P;

		// Token: 0x040033E3 RID: 13283
		private ParticleSystem[] FallingLeaves_P;

		// Token: 0x040033E4 RID: 13284
		private ParticleSystem[] Volcanos_P;

		// Token: 0x040033E5 RID: 13285
		private ParticleSystem[] VolumeFog_P;

		// Token: 0x040033E6 RID: 13286
		private ParticleSystem[] Surround_Clouds_P;

		// Token: 0x040033E7 RID: 13287
		private ParticleSystem[] Surround_Clouds_Heavy_P;

		// Token: 0x040033E8 RID: 13288
		private ParticleSystem[] Heavy_Rain_P;

		// Token: 0x040033E9 RID: 13289
		private ParticleSystem[] Mild_Rain_P;

		// Token: 0x040033EA RID: 13290
		private ParticleSystem[] VolumeHeavy_Rain_P;

		// Token: 0x040033EB RID: 13291
		private ParticleSystem[] VolumeMild_Rain_P;

		// Token: 0x040033EC RID: 13292
		private ParticleSystem[] RefractHeavy_Rain_P;

		// Token: 0x040033ED RID: 13293
		private ParticleSystem[] RefractMild_Rain_P;

		// Token: 0x040033EE RID: 13294
		private ParticleSystem[] Sun_Ray_Cloud_P;

		// Token: 0x040033EF RID: 13295
		private ParticleSystem[] Lightning_System_P;

		// Token: 0x040033F0 RID: 13296
		private Vector3 InitCam;

		// Token: 0x040033F1 RID: 13297
		public float Cam_follow_factor = 0.15f;

		// Token: 0x040033F2 RID: 13298
		public Vector3 Cam_offset;

		// Token: 0x040033F3 RID: 13299
		public GameObject SunTarget;

		// Token: 0x040033F4 RID: 13300
		private float Day_hours = 10f;

		// Token: 0x040033F5 RID: 13301
		[Range(0f, 24f)]
		public float Current_Time;

		// Token: 0x040033F6 RID: 13302
		public float Current_Day = 1f;

		// Token: 0x040033F7 RID: 13303
		public int Current_Month = 1;

		// Token: 0x040033F8 RID: 13304
		private float days_since_last_month_inc;

		// Token: 0x040033F9 RID: 13305
		public int days_per_month = 5;

		// Token: 0x040033FA RID: 13306
		private float Keep_previous_time = -999f;

		// Token: 0x040033FB RID: 13307
		private float Keep_previous_dawn_shift = -999f;

		// Token: 0x040033FC RID: 13308
		public bool Auto_Cycle_Sky;

		// Token: 0x040033FD RID: 13309
		public GameObject SUN_LIGHT;

		// Token: 0x040033FE RID: 13310
		public GameObject SUPPORT_LIGHT;

		// Token: 0x040033FF RID: 13311
		public GameObject MOON_LIGHT;

		// Token: 0x04003400 RID: 13312
		private Vector3 Keep_prev_sun_pos = new Vector3(-999f, -999f, -999f);

		// Token: 0x04003401 RID: 13313
		public float SPEED = 1f;

		// Token: 0x04003402 RID: 13314
		public int Preset;

		// Token: 0x04003403 RID: 13315
		private Light MAIN;

		// Token: 0x04003404 RID: 13316
		private GameObject SkyCamOBJ;

		// Token: 0x04003405 RID: 13317
		public GameObject Test_Cubemap;

		// Token: 0x04003406 RID: 13318
		private Camera SkyCam;

		// Token: 0x04003407 RID: 13319
		private Transform SkyCam_transform;

		// Token: 0x04003408 RID: 13320
		private Cubemap CubeTexture;

		// Token: 0x04003409 RID: 13321
		public Material CUBE_Mat;

		// Token: 0x0400340A RID: 13322
		public LayerMask SkyboxLayer;

		// Token: 0x0400340B RID: 13323
		public bool ReflectSkybox;

		// Token: 0x0400340C RID: 13324
		private float lastReflectTime;

		// Token: 0x0400340D RID: 13325
		public float ReflectEvery = 1f;

		// Token: 0x0400340E RID: 13326
		public List<Material> AssignCubeMapMats;

		// Token: 0x0400340F RID: 13327
		public float ReflectCamfarClip = 50f;

		// Token: 0x04003410 RID: 13328
		public bool updateSkyAmbient = true;

		// Token: 0x04003411 RID: 13329
		private float lastAmbientUpdateTime;

		// Token: 0x04003412 RID: 13330
		public float AmbientUpdateEvery = 1f;

		// Token: 0x04003413 RID: 13331
		public float AmbientIntensity = 0.8f;

		// Token: 0x04003414 RID: 13332
		private float last_mat_update;

		// Token: 0x04003415 RID: 13333
		public float Update_mat_every;

		// Token: 0x04003416 RID: 13334
		private bool cut_off_main_cam;

		// Token: 0x04003417 RID: 13335
		private Vector3 prev_scene_cam_pos;

		// Token: 0x04003418 RID: 13336
		private bool init_scene;

		// Token: 0x04003419 RID: 13337
		public bool LimitSunUpdateRate;

		// Token: 0x0400341A RID: 13338
		private float last_sun_update;

		// Token: 0x0400341B RID: 13339
		public float Update_sun_every;
	}
}
