// Replacement of iTween: MoveTo along "path" at "speed", ShakePosition; DrawLine/DrawPath draw editor gizmos, nothing here.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    // MoveTo: the points of the path, its length, the distance along it and the speed in units a second.
    Vector3[] points;
    float length, speed, travelled;
    bool loop;
    // ShakePosition: where the object rests, the shake's size and length in seconds.
    bool shake;
    Vector3 rest, amount;
    float time, elapsed;

    // Keys the callers pass: path (Transform[]), speed, movetopath, loopType "loop"; easeType is
    // linear and orienttopath false in every call.
    public static void MoveTo(GameObject target, Hashtable args)
    {
        List<Vector3> points = new List<Vector3>();
        if (!args.ContainsKey("movetopath") || (bool)args["movetopath"])
            points.Add(target.transform.position);
        foreach (Transform node in (Transform[])args["path"])
            points.Add(node.position);
        iTween tween = target.AddComponent<iTween>();
        tween.points = points.ToArray();
        for (int i = 1; i < points.Count; i++)
            tween.length += Vector3.Distance(points[i - 1], points[i]);
        tween.speed = (float)args["speed"];
        tween.loop = (args["loopType"] as string) == "loop";
        if (points.Count > 0)
            target.transform.position = points[0];
    }

    // Shakes the object up to amount from where it is, less and less over time seconds, then puts it back.
    public static void ShakePosition(GameObject target, Vector3 amount, float time)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.shake = true;
        tween.rest = target.transform.position;
        tween.amount = amount;
        tween.time = time;
    }

    public static void DrawLine(Transform[] line, Color color)
    {
    }

    public static void DrawPath(Transform[] path, Color color)
    {
    }

    void Update()
    {
        if (shake)
            Shake();
        else
            Move();
    }

    void Shake()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= time)
        {
            transform.position = rest;
            Destroy(this);
            return;
        }
        float left = 1 - elapsed / time;
        transform.position = rest + new Vector3(Random.Range(-amount.x, amount.x), Random.Range(-amount.y, amount.y), Random.Range(-amount.z, amount.z)) * left;
    }

    void Move()
    {
        travelled += speed * Time.deltaTime;
        if (travelled >= length)
        {
            if (!loop)
            {
                if (points.Length > 0)
                    transform.position = points[points.Length - 1];
                Destroy(this);
                return;
            }
            travelled = length > 0 ? travelled % length : 0;
        }
        transform.position = PointAt(travelled);
    }

    Vector3 PointAt(float distance)
    {
        for (int i = 1; i < points.Length; i++)
        {
            float segment = Vector3.Distance(points[i - 1], points[i]);
            if (distance <= segment)
                return Vector3.Lerp(points[i - 1], points[i], segment > 0 ? distance / segment : 1);
            distance -= segment;
        }
        return points[points.Length - 1];
    }
}
