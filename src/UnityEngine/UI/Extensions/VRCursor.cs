/*
 * Moves this object with the mouse and reports pointer enter, exit and submit to VRInputModule.
 * Trigger events track the collider that is currently under the cursor.
 */
using UnityEngine;



namespace UnityEngine.UI.Extensions
{
    [AddComponentMenu("UI/Extensions/VR Cursor")]
    public class VRCursor : MonoBehaviour
    {

        public float xSens;
        public float ySens;

        Collider currentCollider;

        void Update()
        {
            var v = transform.position;

            // Screen pixels are scaled by the sensitivities, and y is then lowered by one. For
            // example, mouse y 300 with ySens 0.01 gives 2. z stays fixed.
            v.x = Input.mousePosition.x * xSens;
            v.y = Input.mousePosition.y * ySens - 1.0f;
            v.z = transform.position.z;

            transform.position = v;

            VRInputModule.cursorPosition = transform.position;

            if (Input.GetMouseButtonDown(0) && currentCollider)
            {
                VRInputModule.PointerSubmit(currentCollider.gameObject);
            }
        }

        void OnTriggerEnter(Collider other)
        {

            VRInputModule.PointerEnter(other.gameObject);
            currentCollider = other;
        }

        void OnTriggerExit(Collider other)
        {

            VRInputModule.PointerExit(other.gameObject);
            // Any exit clears the reference, even when a different collider entered after this
            // one.
            currentCollider = null;
        }
    }
}
