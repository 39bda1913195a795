/*
 * After each frame, removes particles whose energy is at or below burstEnergy, spawns
 * explosionObject at each removed particle if one is set, and writes only the remaining particles
 * back to the emitter.
 */
using UnityEngine;

public class findcollideparticles : MonoBehaviour {

	public float burstEnergy=10F;
	public Transform explosionObject;
	
	// Update is called once per frame
	void LateUpdate(){
        Particle[] particles = particleEmitter.particles;
        int[] remainingIndices = new int[particles.Length];
        int remainingCount = 0;
        for (int i = 0; i < particleEmitter.particleCount; ++i)
        {
			if (particles[i].energy <= burstEnergy)
            {
                particles[i].color = Color.yellow;
				if(explosionObject){
					GameObject.Instantiate(explosionObject, particles[i].position, Quaternion.identity);
				}
            }
            else
            {
                // Remaining indices are stored in ascending order, so the rebuilt array keeps the
                // emitter's particle order.
                remainingIndices[remainingCount++] = i;
            }
        }

        var tmp = new Particle[remainingCount];
        for (int i = 0; i < remainingCount; ++i)
            tmp[i] = particles[remainingIndices[i]];
        particleEmitter.particles = tmp;
		

		
	}
}
