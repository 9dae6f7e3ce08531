/*
 * Plays landing sounds for followed feet. The base LateUpdate moves the feet, and the height each
 * foot reaches picks one of three jump sounds, played when a foot drops to GroundPosY. Start does
 * not call the base, so no timed destroy is scheduled.
 */
using UnityEngine;
using TallenorPlay;

public class FootSoundControl : ContestEffect
{
    [SerializeField]
    private float GroundPosY;

    float[] recordLastFlowerPosY;
    bool canPlaySound;
    int curSoundLevel;
    string[] soundName =new string[] { "contest_17_small_jump", "contest_16_medium_jump", "contest_15_big_jump" };
    float[] jumpHighLevel = new float[] { 0.05f,0.5f,1.5f };

    protected override void Start()
    {
        recordLastFlowerPosY = new float[flowerObject.Length];
    }

    protected override void LateUpdate()
    {
        base.LateUpdate();

        int i = 0;
        foreach (Transform item in flowerObject)
        {

            float now = item.position.y;
            
            // The armed flag and level are shared by all feet, so the first foot to land plays one
            // sound for all; a foot that stays on the ground plays nothing.
            if (canPlaySound&&recordLastFlowerPosY[i] > GroundPosY&&now <= GroundPosY)
            {
                string soundFile= string.Format("sound_effect/{0}", soundName[curSoundLevel]);
                TallenorAudio.PlaySound(soundFile);
                canPlaySound = false;
                // The level resets after each sound, so the next jump's peak picks the next sound.
                curSoundLevel = 0;
            }


            recordLastFlowerPosY[i] = now;
            // Height 0.3 gives level 0 (small), 0.8 gives 1 (medium) and 2.0 gives 2 (big).
            // Heights below 0.05 give -1, which never raises the level.
            int level = SoundLevel(now,ref canPlaySound)-1;
            if (curSoundLevel<level )
            {
                curSoundLevel = level;
            }
            

            i++;
        }
    }

    /// <summary>
    /// Returns the index of the first threshold above curHigh, or 3 when none is. Any height over
    /// 0.05 arms the sound.
    /// </summary>
    private int SoundLevel(float curHigh,ref bool canPlaySound)
    {
        if(curHigh> jumpHighLevel[0])
        {
            canPlaySound = true;
        }
        for (int i = 0; i < jumpHighLevel.Length; i++)
        {
            if (curHigh < jumpHighLevel[i])
            {
                return i;
            }
        }
        return jumpHighLevel.Length;
    }
}
