using UnityEngine;

/// <summary>
/// Tracks the particle systems under Pooler. The first instance to wake becomes Instance.
/// </summary>
public class ParticleManager : MonoBehaviour
{
    public ParticleSystem[] Particles;
    public Transform Pooler;

    private static ParticleManager _instance;

    public static ParticleManager Instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }

    void Start()
    {
        // Rebuilt from Pooler's children, replacing any inspector assignment. A child with no
        // ParticleSystem leaves a null entry, which the methods below skip.
        Particles = new ParticleSystem[Pooler.childCount];
        for (int i = 0; i < Pooler.childCount; i++)
        {
            Particles[i] = Pooler.GetChild(i).GetComponent<ParticleSystem>();
        }
    }

    /// <summary>
    /// This method makes the particle which are inactive available.
    /// </summary>
    public void MakeParticlesAvailable()
    {
        // Deactivates systems that have finished so they can be reused. Systems still alive are
        // left running.
        for (int i = 0; i < Particles.Length; i++)
        {
            if(Particles[i] != null && !Particles[i].IsAlive())
            {
                Particles[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// This method makes the particle which are inactive available from the pooler.
    /// </summary>
    public void MakePoolParticlesAvailable()
    {
        for (int i = 0; i < Particles.Length; i++)
        {
            if (Particles[i] != null && !Particles[i].IsAlive())
            {
                Particles[i].gameObject.SetActive(false);
            }
        }
    }
}
