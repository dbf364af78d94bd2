/*
 * Plain data struct of five integer fields, beginning with id.
 */
using UnityEngine;

public struct AIGrade
{
    public int id;
    public int avoidRate;
    public int delayShoot;
    public int delayTimeLeft;
    public int delayTimeRight;
}
