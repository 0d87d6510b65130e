/*
 * Switches a set of particle effects on and off; Effects needs at least nine entries.
 */
using UnityEngine;

public class EffectOpen : MonoBehaviour
{
	public ParticleSystem[] Effects;

	private void Awake()
	{
	}

	private void Update()
	{
	}

	public void EffectClose()
	{
		for (int i = 0; i < this.Effects.Length; i++)
		{
			this.Effects[i].gameObject.SetActive(false);
		}
	}

	public void EffectOpenView()
	{
		// An m_Type of 2, 3 or 4 turns on exactly one of entries 0 to 2. Any other type leaves
		// those three as they were, and entries 3 to 8 are always enabled.
		if (UIBomManager.m_Type == 2)
		{
			this.Effects[0].gameObject.SetActive(true);
			this.Effects[1].gameObject.SetActive(false);
			this.Effects[2].gameObject.SetActive(false);
		}
		else if (UIBomManager.m_Type == 3)
		{
			this.Effects[0].gameObject.SetActive(false);
			this.Effects[1].gameObject.SetActive(true);
			this.Effects[2].gameObject.SetActive(false);
		}
		else if (UIBomManager.m_Type == 4)
		{
			this.Effects[0].gameObject.SetActive(false);
			this.Effects[1].gameObject.SetActive(false);
			this.Effects[2].gameObject.SetActive(true);
		}
		this.Effects[3].gameObject.SetActive(true);
		this.Effects[4].gameObject.SetActive(true);
		this.Effects[5].gameObject.SetActive(true);
		this.Effects[6].gameObject.SetActive(true);
		this.Effects[7].gameObject.SetActive(true);
		this.Effects[8].gameObject.SetActive(true);
	}
}
