/*
 * Declares a delegate type that takes a SkeletonRenderer and returns nothing.
 */
using UnityEngine;

public delegate void UpdateBonesDelegate(SkeletonRenderer skeletonRenderer);
