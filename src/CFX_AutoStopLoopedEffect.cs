/*
 * Counts down effectDuration seconds after each enable, then stops the particle system and its
 * children and disables any CFX_Demo_Translate on this object.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
	public float effectDuration = 2.5f;
	
	private float _timer;

	private void OnEnable()
	{
		_timer = effectDuration;
	}

	void Update ()
	{
		if (_timer > 0)
		{
			_timer -= Time.deltaTime;
			
			if (_timer <= 0)
			{
				GetComponent<ParticleSystem>().Stop(true);
				
				CFX_Demo_Translate translateScript = gameObject.GetComponent<CFX_Demo_Translate>();
				if(translateScript != null)
				{
					translateScript.enabled = false;
				}			
			}
		}
	}
}
