// Stand-in for BezierSolution's BezierWalkerWithSpeed (the spline walker package) - not the real
// package: it holds only the walker's progress along its spline and does not move.
using UnityEngine;

namespace BezierSolution
{
	public class BezierWalkerWithSpeed : MonoBehaviour
	{
		public float progress;
	}
}
