// Plain stand-ins for the Unity packages Cinemachine and Anima2D: the members the game's scripts
// use, holding their values so that they can be read. Nothing is rendered.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineVirtualCamera : MonoBehaviour
    {
        /// <summary>The live shot is the one with the highest priority.</summary>
        public int Priority = 10;
    }

    public class CinemachineImpulseSource : MonoBehaviour
    {
        /// <summary>How many impulses (camera shakes) it has made.</summary>
        public int impulses;

        public void GenerateImpulse() { impulses++; }
    }
}

namespace Anima2D
{
    public class SpriteMeshAnimation : MonoBehaviour
    {
        public int frame;
    }
}
