using System.Collections.Generic;
using UnityEngine;

namespace RALNEVAN.Generic
{
    /// <summary>
    /// A path through the points added, in order, and a point that moves along it.
    /// </summary>
    public class GenericSplineFunction
    {
        private List<Vector3> points = new List<Vector3>();
        // The point reached, and the index of the last point passed.
        private Vector3 actualPoint = Vector3.zero;
        private int actualIndex = 0;

        /// <summary>
        /// isLastPoint marks the point that ends the path; the path ends at the last point added either way.
        /// </summary>
        public void AddPoint(Vector3 point, bool isLastPoint)
        {
            points.Add(point);
        }

        public void Clear()
        {
            points.Clear();
            Restart();
        }

        public void Restart()
        {
            actualIndex = 0;
            actualPoint = points.Count > 0 ? points[0] : Vector3.zero;
        }

        public void ForceEnd()
        {
            actualIndex = points.Count - 1;
            actualPoint = points[actualIndex];
        }

        /// <summary>
        /// Moves step units along the path, stopping at its end.
        /// </summary>
        public void UpdateUntilEnd(float step)
        {
            while (actualIndex + 1 < points.Count)
            {
                Vector3 next = points[actualIndex + 1];
                float distance = Vector3.Distance(actualPoint, next);
                actualPoint = Vector3.MoveTowards(actualPoint, next, step);
                if (distance > step) return;
                step -= distance;
                actualIndex++;
            }
        }

        public Vector3 GetActualPoint()
        {
            return actualPoint;
        }
    }
}
