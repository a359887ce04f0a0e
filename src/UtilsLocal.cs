/// <summary>
/// Names shared across the game: pool names and PlayerPrefs keys.
/// </summary>
public class UtilsLocal
{
    // Pools
    public const string nameBullet = "Bullet";
    public const string nameParticles = ParticleManager.particlePoolName;

    // PlayerPrefs keys
    public const string SUM_COINS = "SUM_COINS";
    public const string LEVELSELECT = "LEVELSELECT";
    public const string LEVELCURRENT = "LEVELCURRENT";
}
