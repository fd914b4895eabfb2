/*
 * Static 2D helpers for Unity vectors cover digit grouping, rotation about a point, distances,
 * angles, unit conversion and a quadratic Bézier point. They share no state, and angles are in
 * degrees unless a name says radians.
 */
using System;
using UnityEngine;

public class AVMathFunctions
{
	public static string NumberCoder(int yourNum, string seperater)
	{
		string text = string.Empty + yourNum;
		int length = text.Length;
		text = string.Empty;
		for (int i = 0; i < length; i++)
		{
			// A separator goes before a digit when the count of digits from it to the end is a
			// multiple of three: 1234567 with "," gives 1,234,567.
			if ((length - i) % 3 == 0 && i != 0)
			{
				text += seperater;
			}
			text += (string.Empty + yourNum).ToCharArray()[i];
		}
		return text;
	}

	public static Vector2 RotatePoint(Vector2 p, Vector2 o, double d)
	{
		// d is in degrees. A positive d turns counterclockwise when y points up.
		Vector2 result = default(Vector2);
		p.x -= o.x;
		p.y -= o.y;
		result.x = (float)(p.x * Math.Cos(d * Mathf.Deg2Rad) - p.y * Math.Sin(d * Mathf.Deg2Rad));
		result.y = (float)(Math.Sin(d * Mathf.Deg2Rad) * p.x + Math.Cos(d * Mathf.Deg2Rad) * p.y);
		result.x += o.x;
		result.y += o.y;
		return result;
	}

	public static float DistanceBetweenPoints(Vector2 p1, Vector2 p2)
	{
		double dx = p1.x - p2.x;
		double dy = p1.y - p2.y;
		return Mathf.Sqrt((float)(dx * dx + dy * dy));
	}

	/// <summary>
	/// Skips the square root, which is enough for comparing distances.
	/// </summary>
	public static double DistanceBetweenPointsSqr(Vector2 p1, Vector2 p2)
	{
		double dx = p1.x - p2.x;
		double dy = p1.y - p2.y;
		return dx * dx + dy * dy;
	}

	public static double AngleBetweenTwoPoints(Vector2 p1, Vector2 p2)
	{
		if (p1.x == p2.x && p1.y == p2.y)
		{
			return 0.0;
		}
		// Gives the direction from p2 to p1 in degrees, between -180 and 180; equal points return
		// 0.
		return Mathf.Atan2(p1.y - p2.y, p1.x - p2.x) * 180f / Mathf.PI;
	}

	internal static float RadiansToDegrees(float p)
	{
		return p / Mathf.PI * 180f;
	}

	internal static float DegreesToRadians(float p)
	{
		return p * Mathf.PI / 180f;
	}

	public static Vector2 bezierCurvePoint(Vector2 p1, Vector2 p2, Vector2 p3, float progress)
	{
		// progress is a percentage from 0 to 100. The method interpolates along p1-p2 and p2-p3,
		// then between those two points, so 50 gives the midpoint of the two midpoints.
		float t = progress / 100f;
		float dx = p2.x - p1.x;
		float dy = p2.y - p1.y;
		Vector2 onFirstLine = new Vector2(p1.x + dx * t, p1.y + dy * t);
		dx = p3.x - p2.x;
		dy = p3.y - p2.y;
		Vector2 onSecondLine = new Vector2(p2.x + dx * t, p2.y + dy * t);
		dx = onSecondLine.x - onFirstLine.x;
		dy = onSecondLine.y - onFirstLine.y;
		return new Vector2(onFirstLine.x + dx * t, onFirstLine.y + dy * t);
	}
}
