// Stand-in for UnityEngine.LayerMask (engine not available here): layer names to numbers. The
// engine's built-in layers keep their numbers; any other name (the project's own layers, e.g.
// "Card") gets the next free user layer from 8 up on first lookup, and keeps it for the run.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        private static readonly Dictionary<string, int> layers = new Dictionary<string, int>
        {
            { "Default", 0 },
            { "TransparentFX", 1 },
            { "Ignore Raycast", 2 },
            { "Water", 4 },
            { "UI", 5 },
        };

        private static int nextUserLayer = 8;

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName))
            {
                return -1;
            }
            int layer;
            if (!layers.TryGetValue(layerName, out layer))
            {
                if (nextUserLayer > 31)
                {
                    return -1;
                }
                layer = nextUserLayer++;
                layers.Add(layerName, layer);
            }
            return layer;
        }
    }
}
