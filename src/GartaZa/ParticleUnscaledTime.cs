/*
 * Advances a ParticleSystem by real elapsed time each frame, so the effect keeps playing whatever
 * Time.timeScale is, including zero.
 */
using UnityEngine;

namespace GartaZa
{
	public class ParticleUnscaledTime : MonoBehaviour
	{
		private float lastRealtime;

		private ParticleSystem particles;

		private void Awake()
		{
			Initialize();
		}

		private void Update()
		{
			SimulateUnscaled();
		}

		private void Initialize()
		{
			particles = GetComponent<ParticleSystem>();
			// Seeding the timestamp here keeps the first Update delta from spanning the whole time
			// since startup.
			lastRealtime = Time.realtimeSinceStartup;
		}

		private void SimulateUnscaled()
		{
			float now = Time.realtimeSinceStartup;
			float delta = now - lastRealtime;
			// Restart is false, so simulation continues from the current state, and child systems
			// advance too.
			particles.Simulate(delta, true, false);
			lastRealtime = now;
		}
	}
}
