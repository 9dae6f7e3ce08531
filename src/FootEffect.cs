/*
 * Plays foot-impact particles. Start stops every child particle system, and each LateUpdate, after
 * the base has followed the bones, each flowerObject that crosses from above GroundPosY to at or
 * below it plays its own ParticleSystem.
 */
using UnityEngine;

public class FootEffect : ContestEffect
{
    [SerializeField]
    private float GroundPosY;

    float[] recordLastFlowerPosY;

    protected override void Start()
    {
        base.Start();

        ParticleSystem[] particleSystems = gameObject.GetComponentsInChildren<ParticleSystem>();
        if(particleSystems!=null)
        {
            foreach(ParticleSystem ps in particleSystems)
            {
                ps.Stop();
            }
        }

        recordLastFlowerPosY = new float[flowerObject.Length];
    }

    protected override void LateUpdate()
    {
        base.LateUpdate();

        int i = 0;
        foreach (Transform item in flowerObject)
        {

            float now = item.position.y;

            // Plays only on the crossing frame, so a foot staying below the ground line does not
            // replay.
            if (recordLastFlowerPosY[i] > GroundPosY && now <= GroundPosY)
            {
               
                    item.GetComponent<ParticleSystem>().Play();
                
            }


            recordLastFlowerPosY[i] = now;

            i++;
        }

    }
}
