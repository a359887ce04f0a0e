/// <summary>
/// Effects that ParticleManager can spawn.
/// </summary>
public enum ParticlesType
{
    parPlayer, parDead, parWater
}
