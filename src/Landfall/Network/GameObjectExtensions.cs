using UnityEngine;

namespace Landfall.Network
{
    public static class GameObjectExtensions
    {
        /// <summary>
        /// The component on the object itself, else the first in its children.
        /// </summary>
        public static T FetchComponent<T>(this GameObject gameObject) where T : Component
        {
            T component = gameObject.GetComponent<T>();
            if (component != null)
            {
                return component;
            }
            return gameObject.GetComponentInChildren<T>();
        }
    }
}
