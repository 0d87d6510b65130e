/*
 * Plays a car's front and back light particle effects on request. Start stores the
 * ParticleSystems, and each trigger starts its effect only when it is not already playing, so
 * repeated calls don't restart it.
 */
using UnityEngine;

public class UICarManager : MonoBehaviour {
	public int id;
	public Transform m_frontLight;
	public Transform m_backLight;
	
	private ParticleSystem frontLightParticle;
	
	private ParticleSystem backLightParticle;

	void Start()
	{
		frontLightParticle = m_frontLight.GetComponent<ParticleSystem>();
		backLightParticle = m_backLight.GetComponent<ParticleSystem>();
	}

	public void TriggerFrontLight()
	{
		if( null != frontLightParticle && !frontLightParticle.isPlaying)
		{
			frontLightParticle.Play(true);
		}
	}

	public void TriggerBackLight()
	{
		if( null != backLightParticle && !backLightParticle.isPlaying)
		{
			backLightParticle.Play(true);
		}
	}

}
