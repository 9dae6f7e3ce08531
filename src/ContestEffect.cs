/*
 * Attaches an effect to a character's bones and then follows them. Assigning Flower looks up a
 * Transform for each name in flowerBoneName under the given transform. Each LateUpdate then moves
 * the matching flowerObject to each found bone's position, optionally with y set to zero, plus
 * offSetPos. Start destroys the object after LiftTime seconds. Subclasses override Start and
 * LateUpdate to react to the moved objects.
 */
using UnityEngine;
using TabTale;

public class ContestEffect : MonoBehaviour
{
    [SerializeField]
    private float LiftTime;
    public bool flowCharacter;
    public bool flowY;

    public string[] flowerBoneName;

    [SerializeField]
    Transform[] flowerBone;

    [SerializeField]
    protected Transform[] flowerObject;

    Transform _flower;

    [SerializeField]
    private Vector3 offSetPos;

    /// <summary>
    /// The property is write-only, and each assignment rebuilds flowerBone, so flowerBoneName must
    /// already be filled in.
    /// </summary>
    public Transform Flower
    {
        set
        {
            _flower = value;
            InitFlowerBone();
        }
    }

    protected virtual void Start()
    {
        Destroy(gameObject, LiftTime);
    }

    protected virtual void LateUpdate()
    {
        if (!flowCharacter)
            return;

        if (flowerBone == null || flowerBone.Length <= 0)
            return;

        int i = 0;
        foreach (var item in flowerBone)
        {
            if (item == null)
                continue;

            // For example, a bone at (1,2,3) with flowY false and offSetPos (0,0.1,0) gives
            // (1,0.1,3).
            Vector3 nowPos = item.transform.position;
            if (!flowY)
                nowPos.y = 0;
            nowPos += offSetPos; 
            // i counts only non-null bones, so the k-th found bone drives flowerObject[k], and
            // flowerObject needs at least that many entries.
            flowerObject[i].position = nowPos;
            i++;
        }


    }

    protected virtual void InitFlowerBone()
    {
        flowerBone = new Transform[flowerBoneName.Length];
        int i = 0;
        foreach (var item in flowerBoneName)
        {
            // An empty name ends the lookup, and the slots after it stay null, which LateUpdate
            // skips.
            if (string.IsNullOrEmpty(item))
                return;

            flowerBone[i] = _flower.FindNode(item);
            i++;
        }
    }

}
