/*
 * Singleton that spawns a pooled particle prefab chosen by type at a transform's position. The
 * player type and any type whose prefab field is unassigned spawn nothing.
 */
using PathologicalGames;
using UnityEngine;

public class ParticleManager : UnitySingleton<ParticleManager>
{

    #region Variables

    public const string particlePoolName = "Particles";

    ////Variables Particles

    //enemies
    public GameObject objParWater;
    public GameObject objParDead;

    #endregion //Variables


    #region Methods

    // Update is called once per frame
    void Update () {

    }

    public void SpawnParticles(ParticlesType par, Transform pos)
    {
        switch (par)
        {

            case ParticlesType.parPlayer:

                break;

            case ParticlesType.parDead:
                if (objParDead != null)
                {
                    // Spawns from the pool registered under UtilsLocal.nameParticles. Only the
                    // position of pos is used and the rotation is always identity, so the
                    // transform's own rotation is ignored.
                    PoolManager.Pools[UtilsLocal.nameParticles].Spawn(objParDead, pos.position, Quaternion.identity);
                }
                break;

            case ParticlesType.parWater:
                if (objParWater != null)
                {
                    PoolManager.Pools[UtilsLocal.nameParticles].Spawn(objParWater, pos.position, Quaternion.identity);
                }
                break;

            default:
                break;
        }
    }

    #endregion //Methods
}
