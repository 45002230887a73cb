/*
 * Switches each material in additionalMaterials from two mobile shaders to their curved fog
 * versions and pushes the inspector's curve and fog values into them. OnDisable, and
 * OnApplicationQuit through it, switches the shaders back and sets the distances to 1e+06 with a
 * zero offset. Update offers inspector toggles: shouldUpdate reapplies once,
 * DONT_ACTIVE_realUpdate reapplies every frame with time nearly stopped, and STOP_realUpdate ends
 * that mode and restores normal speed.
 */
using UnityEngine;

public class CurvedSetup : MonoBehaviour {
	public bool shouldUpdate;
	public bool DONT_ACTIVE_realUpdate;
	public bool STOP_realUpdate;
	public Material[] additionalMaterials;
	public Color mColor;
	public Vector4 offset;
	public float distance;
	public float StarFog;
	public float FogDistance;
	public bool dontApply;
	// Use this for initialization
	public virtual void Awake () {
		Shader shaderUnlitColor = Shader.Find ("Mobile/Unlit (Supports Lightmap)");
		Shader shaderParticleColor = Shader.Find ("Mobile/Particles/Alpha Blended");

		Shader shaderUnlitColorCurved = Shader.Find ("00_ZallaNia/Curved/Unlit_FogColor_NO_Alpha");
		Shader shaderParticleColorCurved = Shader.Find ("00_ZallaNia/Curved/Unlit_FogColor_Alpha");

		Material[] mats = null;

			
		// When set, no material is touched; the shader lookups above still run.
		if (dontApply)
			return;
		
		mats = additionalMaterials;
		foreach (Material mat in mats) {
			if (mat.shader == shaderUnlitColor)
				mat.shader = shaderUnlitColorCurved;
			
			if (mat.shader == shaderParticleColor)
				mat.shader = shaderParticleColorCurved;
				// This block is not governed by the particle-shader check above, despite its
				// indentation. Every material with a _Dist property gets the values, whatever its
				// shader.
				if (mat && mat.HasProperty ("_Dist")) {
					mat.SetFloat ("_Dist", distance);
				
					mat.SetVector ("_QOffset", offset);
				
					mat.SetFloat ("_Dist2", StarFog);
				
					mat.SetFloat ("_FogDist", FogDistance);
					mat.SetColor ("_Color", mColor);
				}
			}
		}
		
		public virtual void OnApplicationQuit () {
		// Quitting runs the same restore as disabling.
		OnDisable();
	}
	
	public virtual void OnDisable () {
		// Materials that Awake left alone keep their own values here too.
		if (dontApply)
			return;

		Shader shaderUnlitColor = Shader.Find ("Mobile/Unlit (Supports Lightmap)");
		Shader shaderParticleColor = Shader.Find ("Mobile/Particles/Alpha Blended");
		
		Shader shaderUnlitColorCurved = Shader.Find ("00_ZallaNia/Curved/Unlit_FogColor_NO_Alpha");
		Shader shaderParticleColorCurved = Shader.Find ("00_ZallaNia/Curved/Unlit_FogColor_Alpha");
		
		Material[] mats = null;

		mats = additionalMaterials;
		foreach (Material mat in mats) {
			if (mat.shader == shaderUnlitColorCurved)
				mat.shader = shaderUnlitColor;
			
			if (mat.shader == shaderParticleColorCurved)
				mat.shader = shaderParticleColor;
			if (mat && mat.HasProperty ("_Dist")) {
				// Restores fixed values rather than the inspector ones, and leaves _Color as Awake
				// set it.
				mat.SetFloat ("_Dist", 1e+06f);
				
				mat.SetVector ("_QOffset",  new Vector4(0.0f, 0.0f, 0.0f, 0.0f));
				
				mat.SetFloat ("_Dist2", 1e+06f);
				
				mat.SetFloat ("_FogDist", 1e+06f);
			}
		}
	}
	public virtual void Update () {
		if (shouldUpdate) {
			shouldUpdate = false;
			Awake ();
		}
		if (DONT_ACTIVE_realUpdate) {
			// While this flag is set, time runs at 0.001 and the materials are rewritten every
			// frame. Only STOP_realUpdate clears it.
			Time.timeScale = 0.001f;
			Awake ();
		}
		if (STOP_realUpdate) {
			STOP_realUpdate = false;
			DONT_ACTIVE_realUpdate = false;
			Time.timeScale = 1;
		}
	}
}
