/*
 * A test component that logs the touch count while the left mouse button is held down.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


namespace Assets.Src.Test
{
    class TestTouch : MonoBehaviour
    {
        
        public Canvas canvas;

        public TestTouch() { }

        public void Start() {

        }


        public void Update() {
            if (Input.GetMouseButtonDown(0)) { 

            }

            if (Input.GetMouseButtonUp(0)) {

            }

            // IsPointerOverGameObject leaves out presses over UI, so only presses outside the UI
            // are logged.
            if (Input.GetMouseButton(0) && !EventSystem.current.IsPointerOverGameObject()) {
                Debug.Log(""+Input.touchCount);
            }

            if (Input.touchCount == 1) { 
                
            }
        }
    }
}
