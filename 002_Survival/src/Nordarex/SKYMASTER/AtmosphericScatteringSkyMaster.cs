using UnityEngine;
using UnityEngine.Rendering;

namespace Nordarex.SKYMASTER {
[ExecuteInEditMode]
public class AtmosphericScatteringSkyMaster : MonoBehaviour {

    public static AtmosphericScatteringSkyMaster instance { get; private set; }
	public SkyMasterManager SkyManager; 
	
    public enum DepthTexture {
        Enable,
        Disable,
        Ignore
    }

    public enum OcclusionDownscale {
        x1 = 1,
        x2 = 2,
        x4 = 4
    }

    public enum OcclusionSamples {
        x64 = 0,
        x164 = 1,
        x244 = 2
    }

    public enum ScatterDebugMode {
        None,
        Scattering,
        Occlusion,
        OccludedScattering,
        Rayleigh,
        Mie,
        Height
    }

    [Header("World Components")]
    public Gradient worldRayleighColorRamp;
    public GameObject Sun;
	public bool FogSky = false;
	public float FogHorizonLower = 75;
    public float worldRayleighColorIntensity;
    public float worldRayleighDensity;
    public float worldRayleighExtinctionFactor;
    public float worldRayleighIndirectScatter;

    public Gradient worldMieColorRamp;
    public float worldMieColorIntensity;
    public float worldMieDensity;
    public float worldMieExtinctionFactor;
    public float worldMiePhaseAnisotropy;

    public float worldNearScatterPush;
    public float worldNormalDistance;

    [Header("Height Components")]
    public Color heightRayleighColor;
    public float heightRayleighIntensity;
    public float heightRayleighDensity;
    public float heightMieDensity;
    public float heightExtinctionFactor;
    public float heightSeaLevel;
    public float heightDistance;
    public Vector3 heightPlaneShift;
    public float heightNearScatterPush;
    public float heightNormalDistance;

    [Header("Sky Dome")]
    public Vector3 skyDomeScale;
    public Vector3 skyDomeRotation;
    public Transform skyDomeTrackedYawRotation;
    public bool skyDomeVerticalFlip;
    public Cubemap skyDomeCube;
    public float skyDomeExposure;
    public Color skyDomeTint;

    [HideInInspector]
    public Vector3 skyDomeOffset;
    [Header("Scattering Occlusion")]
    public bool useOcclusion;
    public float occlusionBias;
    public float occlusionBiasIndirect;
    public float occlusionBiasClouds;
    public OcclusionDownscale occlusionDownscale;
    public OcclusionSamples occlusionSamples;
    public bool occlusionDepthFixup;
    public float occlusionDepthThreshold;
    public bool occlusionFullSky;
    public float occlusionBiasSkyRayleigh;
    public float occlusionBiasSkyMie;

    public float backLightDepth;
    public float backLightIntensity;
    [Header("Other")]
    public float worldScaleExponent;

    public bool forcePerPixel;
    public bool forcePostEffect;

    [Tooltip("Enable when camera depth texture is available and you want correct occlusion around geometry edges.\r\nDisable when you have clipping issues, for example with water. You can also use 'Ignore' option if you want to force depth output if possible, but have issues with clipping on some surfaces (f.ex. terrain).")]
    public DepthTexture depthTexture;
    public ScatterDebugMode debugMode;
    
    [HideInInspector]
    public Shader occlusionShader;

    private bool m_isAwake = false;
    private Camera m_currentCamera;
    private Material m_occlusionMaterial;
    private CommandBuffer m_occlusionCmdAfterShadows;
    private CommandBuffer m_occlusionCmdBeforeScreen;
    private bool gameStart = false;

    // Use this for initialization
    void Start () {
		if (StarrySkyMaster.instance) { 
			useOcclusion = false;
			worldRayleighDensity = 1;
			heightRayleighDensity = 1;
			OnValidate();
			OnDisable();

		}
    }

    private void Awake() {
        if (!AtmosphericScatteringSkyMaster.instance) {
            AtmosphericScatteringSkyMaster.instance = this;
        }
    }

    private void OnEnable() {
		
		if (!gameStart) { 
			OnDisable();
			gameStart = true;
		}
        if (!enabled || !gameObject.activeInHierarchy)
        {
            return;
        }
		
		Start();

        if (m_isAwake && m_currentCamera != null)
        {
            return;
        }

        m_isAwake = true;
        Shader.SetGlobalFloat("_ASScatteringSkyMaster_SkyDepthY", depthTexture == DepthTexture.Ignore ? 0 : 1);

        m_occlusionCmdAfterShadows = new CommandBuffer();
        m_occlusionCmdAfterShadows.name = "AtmosphericScattering-SkyM";
        m_occlusionCmdAfterShadows.SetGlobalTexture("_ASScatteringSkyMaster_OcclusionMap", BuiltinRenderTextureType.CurrentActive);

        m_occlusionCmdBeforeScreen = new CommandBuffer();
        m_occlusionCmdBeforeScreen.name = "AtmosphericScattering-SkyM";
        m_occlusionCmdBeforeScreen.SetGlobalTexture("_ASScatteringSkyMaster_OcclusionMap", BuiltinRenderTextureType.CameraTarget);

        m_currentCamera = GetComponent<Camera>() ?? Camera.main;
        if (m_currentCamera != null) {
            #if UNITY_2019_1_OR_NEWER
            m_currentCamera.depthTextureMode |= (DepthTextureMode.MotionVectors | DepthTextureMode.Depth);
            #else
            m_currentCamera.depthTextureMode |= (DepthTextureMode.Depth);
            #endif

        }
    }

    void EnsureHookedLightSource(Light light) {
        LightEvent[] hookedEvents = { LightEvent.BeforeShadowMapPass, LightEvent.AfterShadowMap, LightEvent.BeforeScreenspaceMask };

        foreach (var hookedEvent in hookedEvents)
        foreach (var existingCmd in light.GetCommandBuffers(hookedEvent)) {
            if (existingCmd == m_occlusionCmdAfterShadows || existingCmd == m_occlusionCmdBeforeScreen) {
                light.RemoveCommandBuffer(LightEvent.BeforeShadowMapPass, existingCmd);
                light.RemoveCommandBuffer(LightEvent.AfterShadowMap, existingCmd);
                light.RemoveCommandBuffer(LightEvent.BeforeScreenspaceMask, existingCmd);
            }
        }

        light.AddCommandBuffer(LightEvent.AfterShadowMap, m_occlusionCmdAfterShadows);
        light.AddCommandBuffer(LightEvent.BeforeScreenspaceMask, m_occlusionCmdBeforeScreen);
    }

    private void OnDisable() {

		if (!Application.isPlaying) return;
		if (!gameStart) return;

        m_isAwake = false;

        var sun_light = GetComponent<Light>();

        if (sun_light && m_occlusionCmdAfterShadows != null) {
            sun_light.RemoveCommandBuffer(LightEvent.AfterShadowMap, m_occlusionCmdAfterShadows);
        }
        if (sun_light && m_occlusionCmdBeforeScreen != null) {
            sun_light.RemoveCommandBuffer(LightEvent.BeforeScreenspaceMask, m_occlusionCmdBeforeScreen);
        }

        var suns = FindObjectsOfType<AtmosphericScatteringSkyMaster>();
        foreach (var sun in suns) {
            if (sun == this) {
                continue;
            }

            var other_light = sun.GetComponent<Light>();

            if (other_light && m_occlusionCmdAfterShadows != null) {
                other_light.RemoveCommandBuffer(LightEvent.AfterShadowMap, m_occlusionCmdAfterShadows);
            }
            if (other_light && m_occlusionCmdBeforeScreen != null) {
                other_light.RemoveCommandBuffer(LightEvent.BeforeScreenspaceMask, m_occlusionCmdBeforeScreen);
            }
            break;
        }
    }

    private void UpdateKeywords(bool enable) {
        Shader.DisableKeyword("SKY_SCATTERING_DISABLED");
        Shader.DisableKeyword("USE_OCCLUSION");
        Shader.DisableKeyword("DEBUG_OCCLUSION");
        Shader.DisableKeyword("DEBUG_SCATTERING");
        Shader.DisableKeyword("DEBUG_OCCLUDED_SCATTERING");
        Shader.DisableKeyword("DEBUG_RAYLEIGH");
        Shader.DisableKeyword("DEBUG_MIE");
        Shader.DisableKeyword("DEBUG_HEIGHT");
        Shader.DisableKeyword("OCCLUSION_DEPTH_FIXUP");
        Shader.DisableKeyword("USE_SKY_DOME");
        Shader.DisableKeyword("HAS_SKY_DOME_ROTATION");
        Shader.DisableKeyword("FOG_SKY");
		

        if (!enable) {
            Shader.EnableKeyword("SKY_SCATTERING_DISABLED");
            return;
        }
    }

    public void OnValidate() {
        UpdateKeywords(enabled);
    }

    private void OnWillRenderObject() {
        UpdateStaticUniforms();
        UpdateDynamicUniforms();
    }

    private void OnRenderObject() {
    }

    private void UpdateStaticUniforms() {
        if (m_occlusionMaterial != null) {
            DestroyImmediate(m_occlusionMaterial);
            m_occlusionMaterial = null;
        }

        
        var sun_light = GetComponent<Light>();
        if (useOcclusion) {
            if (!m_occlusionMaterial) {
                m_occlusionMaterial = new Material(occlusionShader);
                m_occlusionMaterial.hideFlags = HideFlags.HideAndDontSave;
            }
            if (sun_light) {
                EnsureHookedLightSource(sun_light);
            }

            m_occlusionMaterial.DisableKeyword("OCCLUSION_HQ");

            var suns = FindObjectsOfType<AtmosphericScatteringSkyMaster>();
            foreach (var sun in suns) {
                if (sun == this) {
                    continue;
                }
                var other_light = sun.GetComponent<Light>();
                if (other_light) {
                    other_light.RemoveCommandBuffer(LightEvent.AfterShadowMap, m_occlusionCmdAfterShadows);
                }
                break;
            }
        } else {
            var suns = FindObjectsOfType<AtmosphericScatteringSkyMaster>();
            foreach (var sun in suns) {
                sun.useOcclusion = false;

                var other_light = sun.GetComponent<Light>();
                if (other_light && m_occlusionCmdAfterShadows != null) {
                    other_light.RemoveCommandBuffer(LightEvent.AfterShadowMap, m_occlusionCmdAfterShadows);
                }
                if (other_light && m_occlusionCmdBeforeScreen != null) {
                    other_light.RemoveCommandBuffer(LightEvent.BeforeScreenspaceMask, m_occlusionCmdBeforeScreen);
                }
            }
        }

        m_currentCamera = GetComponent<Camera>() ?? Camera.main;
        if (m_currentCamera != null && forcePostEffect) {
            Shader.EnableKeyword("FORCE_PER_PIXEL");
        } else {
            Shader.DisableKeyword("FORCE_PER_PIXEL");
        }
    }

    private void UpdateDynamicUniforms() {
        
    var GameEngineScript = GameObject.FindFirstObjectByType<SKYMASTER_DemoV34WEBGL>();
	if (GameEngineScript == null) { 
        
	 if (ColorCorrectionLutSKYMASTER.instance == null) { 
       return;
     }
	}

        if (depthTexture != DepthTexture.Disable && m_currentCamera != null) {
            m_currentCamera.depthTextureMode |= (DepthTextureMode.Depth);
        }

        var sun_light = GetComponent<Light>() ?? RenderSettings.sun;

        if (!sun_light) { 
            return;
        }

        float extraSunFactor = 4;
        Vector3 extraSunDir = sun_light ? sun_light.transform.forward : Vector3.one;
        extraSunDir = new Vector3(extraSunDir.x * extraSunFactor, extraSunDir.y * extraSunFactor, extraSunDir.z * extraSunFactor);
        
        Shader.DisableKeyword("OCCLUSION_DEPTH_FIXUP");
        if (depthTexture == DepthTexture.Disable) {
            Shader.EnableKeyword("OCCLUSION_DEPTH_FIXUP");
        }
        if (depthTexture == DepthTexture.Enable && occlusionDepthFixup) {
            Shader.EnableKeyword("OCCLUSION_DEPTH_FIXUP");
        }

        Shader.DisableKeyword("DEBUG_OCCLUSION");
        Shader.DisableKeyword("DEBUG_SCATTERING");
        Shader.DisableKeyword("DEBUG_OCCLUDED_SCATTERING");
        Shader.DisableKeyword("DEBUG_RAYLEIGH");
        Shader.DisableKeyword("DEBUG_MIE");
        Shader.DisableKeyword("DEBUG_HEIGHT");
        switch (debugMode) {
            case ScatterDebugMode.Scattering: {
                Shader.EnableKeyword("DEBUG_SCATTERING");
                break;
            }
            case ScatterDebugMode.Occlusion: {
                Shader.EnableKeyword("DEBUG_OCCLUSION");
                break;
            }
            case ScatterDebugMode.OccludedScattering: {
                Shader.EnableKeyword("DEBUG_OCCLUDED_SCATTERING");
                break;
            }
            case ScatterDebugMode.Rayleigh: {
                Shader.EnableKeyword("DEBUG_RAYLEIGH");
                break;
            }
            case ScatterDebugMode.Mie: {
                Shader.EnableKeyword("DEBUG_MIE");
                break;
            }
            case ScatterDebugMode.Height: {
                Shader.EnableKeyword("DEBUG_HEIGHT");
                break;
            }
        }

        Shader.DisableKeyword("USE_SKY_DOME");
        Shader.DisableKeyword("HAS_SKY_DOME_ROTATION");
        if(skyDomeCube)
            Shader.EnableKeyword("USE_SKY_DOME");

        if (skyDomeTrackedYawRotation)
        {
            Shader.EnableKeyword("HAS_SKY_DOME_ROTATION");
            var yawRotation = skyDomeTrackedYawRotation.eulerAngles.y;
            skyDomeOffset = Quaternion.Euler(skyDomeRotation.x, skyDomeRotation.y + yawRotation, skyDomeRotation.z) * Vector3.one;
        } else
        {
            skyDomeOffset = Quaternion.Euler(skyDomeRotation.x, skyDomeRotation.y, skyDomeRotation.z) * Vector3.one;
        }

        if (m_occlusionMaterial != null) {
            if (occlusionFullSky) {
                m_occlusionMaterial.EnableKeyword("OCCLUSION_HQ");
                Shader.EnableKeyword("OCCLUSION_FULL_SKY");
            }
            Shader.SetGlobalVector("_ASScatteringSkyMaster_FogSettings", new Vector4(occlusionBias, occlusionBiasIndirect, occlusionBiasClouds, worldScaleExponent));

            m_occlusionMaterial.SetVector("_ASScatteringSkyMaster_CoeffsRayleighMie", new Vector4(occlusionBiasSkyRayleigh, occlusionBiasSkyMie, 0, 0));
            m_occlusionMaterial.SetFloat("_ASScatteringSkyMaster_MaxDepth", occlusionDepthThreshold);
            m_occlusionMaterial.SetFloat("_ASScatteringSkyMaster_BackLightIntensity", backLightIntensity);
            m_occlusionMaterial.SetVector("_ASScatteringSkyMaster_SunDir", extraSunDir);

            if (sun_light) {
                m_occlusionMaterial.SetColor("_ASScatteringSkyMaster_SunColor", sun_light.color * sun_light.intensity);
            }
            
            m_occlusionCmdAfterShadows.Clear();

            const int PASS_SMALL = 1;
            const int PASS_BIG = 2;
            int downscale = (int)occlusionDownscale;
            int passId = occlusionSamples == OcclusionSamples.x64 ? PASS_SMALL : PASS_BIG;
            const int OCCLUSION_RT = 0;
            m_occlusionCmdAfterShadows.GetTemporaryRT(OCCLUSION_RT, Screen.width / downscale, Screen.height / downscale, 0, FilterMode.Bilinear, RenderTextureFormat.RHalf);
            m_occlusionCmdAfterShadows.Blit(BuiltinRenderTextureType.CurrentActive, OCCLUSION_RT, m_occlusionMaterial, passId);
            m_occlusionCmdAfterShadows.Blit(OCCLUSION_RT, BuiltinRenderTextureType.CameraTarget, m_occlusionMaterial, 0);
        } else {
            Shader.DisableKeyword("OCCLUSION_FULL_SKY");
            m_occlusionCmdBeforeScreen.Clear();
        }

        if (sun_light) {
            m_occlusionCmdBeforeScreen.Clear();
            m_occlusionCmdBeforeScreen.Blit(BuiltinRenderTextureType.CameraTarget, BuiltinRenderTextureType.CameraTarget);

            const LightEvent usedEvent = LightEvent.BeforeScreenspaceMask;

            var cmdBuffers = sun_light.GetCommandBuffers(usedEvent);
            bool hasOurBuffer = false;
            foreach (var existingCmd in cmdBuffers) {
                if (existingCmd == m_occlusionCmdBeforeScreen) {
                    hasOurBuffer = true;
                    continue;
                }
            }

            if (!hasOurBuffer) {
                sun_light.RemoveCommandBuffer(LightEvent.AfterShadowMap, m_occlusionCmdAfterShadows);
                sun_light.AddCommandBuffer(usedEvent, m_occlusionCmdBeforeScreen);
            }
        }

        UpdateKeywords(true);
    }
}

}//end of namespace
