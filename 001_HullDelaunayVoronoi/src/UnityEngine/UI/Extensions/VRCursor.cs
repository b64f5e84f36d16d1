/*
 * Drives a cursor object from the mouse: each frame it moves to the scaled mouse position and
 * publishes it to VRInputModule. Trigger enter and exit report pointer enter and exit and remember
 * the touched collider, which a left click then submits.
 */
using UnityEngine;

namespace UnityEngine.UI.Extensions
{
    [AddComponentMenu("UI/Extensions/VR Cursor")]
    public class VRCursor : MonoBehaviour
    {
        public float xSens;
        public float ySens;

        private Collider currentCollider;

        private void Update()
        {
            Vector3 currentPosition;

            currentPosition.x = Input.mousePosition.x * xSens;
            // The y axis is shifted down by 1 after scaling, e.g. mouse y 300 with ySens 0.01
            // gives 3 - 1 = 2.
            currentPosition.y = (Input.mousePosition.y * ySens) - 1.0f;
            currentPosition.z = transform.position.z;

            transform.position = currentPosition;

            VRInputModule.cursorPosition = transform.position;

            if (Input.GetMouseButtonDown(0) && currentCollider)
            {
                VRInputModule.PointerSubmit(currentCollider.gameObject);
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            VRInputModule.PointerEnter(other.gameObject);
            currentCollider = other;
        }

        private void OnTriggerExit(Collider other)
        {
            VRInputModule.PointerExit(other.gameObject);
            currentCollider = null;
        }
    }
}
