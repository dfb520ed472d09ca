/*
 * Destroys its own GameObject on the first frame in which the attached ParticleSystem is no longer
 * playing.
 */
using UnityEngine;

public class DestroyParticle: MonoBehaviour
{
    private ParticleSystem thisParticleSystem;

    void Start()
    {
        thisParticleSystem = GetComponent<ParticleSystem>();
    }

    void Update()
    {
        if (thisParticleSystem.isPlaying)
            return;
        Destroy(gameObject);

    }
}
