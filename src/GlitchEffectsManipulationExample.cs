using UnityEngine;
using UnityEngine.Rendering;

public class GlitchEffectsManipulationExample : MonoBehaviour {

	public Volume volume;
	Limitless_Glitch1 m_Glitch;


	// Use this for initialization
	void Start () {
		if (volume == null) return;

		//Getting effect from volume component. volume.profile.TryGet<EffectName>(out m_VariableName) 
		volume.profile.TryGet<Limitless_Glitch1>(out m_Glitch);

		// TryGet leaves the field null when the profile lacks the effect.
		if(m_Glitch is null)
        {
			Debug.Log("Add Glitch1 effect to your Volume component to make Manipulation Example work");
			return;
        }
		// This forces the override on even if the profile has it off.
		m_Glitch.active = true;

	}

	void FixedUpdate()
	{
		if (volume == null) return;

		// The multiplier is re-rolled in -2..2 each physics step, so the flicker rate follows the
		// fixed timestep.
		if (m_Glitch is null) return;

		//We are setting parameter like m_VariableName.parameterName.value = someValue;
		m_Glitch.bMultiplier.value = Random.Range(-2f, 2f);
	}
}
