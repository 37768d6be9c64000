/*
 * Plays every AnimationObjectsScript found under this object in Awake, either where it stands or
 * after moving this object to a given position. PlayDeathAnimation reaches it through the IDeath
 * interface when it collects IDeath components from its clone.
 */
using UnityEngine;

public class PlayBloodObjectsParticles : MonoBehaviour, IDeath
{
    public int currenAnimationNumber;
    AnimationObjectsScript[] allBloods;
    private int currentIndex;

    void Awake()
    {
        allBloods = GetComponentsInChildren<AnimationObjectsScript>();
    }

    public void PlayAnimation()
    {
        for (int i = 0; i < allBloods.Length; i++)
        {
            allBloods[i].PlayAnimation();
        }
    }

    /// <summary>
    /// Moves the whole group first, so each child animation plays at position.
    /// </summary>
    public void PlayAnimation(Vector3 position)
    {
        transform.position = position;

        for (int i = 0; i < allBloods.Length; i++)
        {
            allBloods[i].PlayAnimation();
        }
    }

    int IncreaseIndex()
    {
        int index = currentIndex++;
        if (index >= allBloods.Length - 1)
            index = 0;
        else
            index = currentIndex;
        return index;
    }

    int DecreaseIndex()
    {
        int index = currentIndex--;
        if (index <= 0)
            index = allBloods.Length - 1;
        else
            index = currentIndex;
        return index;
    }
}
