// Stand-in for Kino.Bloom, a bundled camera effect plug-in (its source is not in the repository):
// the game only finds it and turns it off, so it has no members of its own.
using UnityEngine;

namespace Kino
{
    public class Bloom : MonoBehaviour
    {
    }
}
