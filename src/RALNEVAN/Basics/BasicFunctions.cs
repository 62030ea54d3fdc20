using UnityEngine;

namespace RALNEVAN.Basics
{
    public class BasicFunctions
    {
        /// <summary>
        /// The first descendant of that name, depth first, else null.
        /// </summary>
        public static Transform GetTransformInChildsByName(Transform parent, string name)
        {
            for (int i = 0; i < parent.childCount; ++i)
            {
                Transform child = parent.GetChild(i);
                if (child.name == name) return child;
                Transform found = GetTransformInChildsByName(child, name);
                if (found) return found;
            }
            return null;
        }
    }
}
