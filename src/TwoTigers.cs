/*
 * Loops a sparring scene between two Spine tigers, starting on each OnEnable. In each round the
 * current attacker plays attack01, and 0.3 seconds later the other tiger plays hurt_front; both
 * then return to idle, and the round ends with a one-second wait. After each strike there is a 50%
 * chance that the roles swap. attacktiger holds whose turn it is and keeps its value across
 * re-enables.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Spine;

public class TwoTigers : MonoBehaviour
{
    public SkeletonAnimation tiger1;
    public SkeletonAnimation tiger2;

    private int attacktiger = 1;
    void OnEnable()
    {
        StartCoroutine(logic());
    }

    IEnumerator logic()
    {
        while (true)
        {
            // While tiger1 has no animation state yet, the round is skipped and the check repeats
            // after the one-second wait.
            if (tiger1.state != null)
            {
                if (attacktiger == 1)
                {
                    tiger1.state.SetAnimation(0, "attack01", false);
                    tiger1.state.AddAnimation(0, "idle", true, 0);
                    yield return new WaitForSeconds(0.3f);
                    tiger2.state.SetAnimation(0, "hurt_front", false);
                    tiger2.state.AddAnimation(0, "idle", true, 0);
                    if (Random.Range(0, 100) < 50)
                    {
                        attacktiger = 2;
                    }
                }
                else
                {
                    tiger2.state.SetAnimation(0, "attack01", false);
                    tiger2.state.AddAnimation(0, "idle", true, 0);
                    yield return new WaitForSeconds(0.3f);
                    tiger1.state.SetAnimation(0, "hurt_front", false);
                    tiger1.state.AddAnimation(0, "idle", true, 0);
                    if (Random.Range(0, 100) < 50)
                    {
                        attacktiger = 1;
                    }
                }
            }
            yield return new WaitForSeconds(1f);
        }
    }
}
