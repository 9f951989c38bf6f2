/*
 * Toggles a rail switch between going ahead and turning. Each change fires an Animator trigger,
 * records the new state in switchState and swaps the sprite of a UI image to match. Start caches
 * the Animator that every later method uses, so switching before Start has run leaves no Animator
 * to trigger. The toggle methods flip whatever state is current and update the image on the object
 * passed in. goTurnSwitch and goStraightSwitch force one state and update the first Button found
 * under controlCanvas.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GallaDex.TrackAndTrainFramework
{
    public class BBRotateRailSwitch : MonoBehaviour
    {
        public struct SwitchMessageStruct
        {
            public SwitchState switchState;
            public GameObject senderGameObject;
        }

        /// <summary>
        /// The trigger names are hashed once per instance, so SetTrigger does not convert strings
        /// on every switch.
        /// </summary>
        private int goTurnHash = Animator.StringToHash("goTurn");
        private int goStraightHash = Animator.StringToHash("goStraight");

        public enum SwitchState
        {
            GoAhead,
            GoTurn,
        }
        public SwitchState switchState;
        public Sprite imageGoAhead;
        public Sprite imageGoTurn;
        public Vector3 rotationGoTurn;
        public Vector3 rotationGoAhead;
        private Animator anim;
        public float angleToStopGoTurn = 163.1f;
        public Transform angleReference;
        public float startingGoAheadAngle;
        public bool useManualSwitching = true;

        public Canvas controlCanvas;

        // Use this for initialization
        void Start()
        {
            anim = GetComponent<Animator>();

            // When manual switching is off, the control canvas is hidden, so controlCanvas must
            // still be assigned or this line throws.
            if (!useManualSwitching)
            {
                controlCanvas.enabled = false;
            }

            // Takes the angle between the forward axis and the direction from this switch to the reference.
            startingGoAheadAngle = Vector3.Angle(transform.forward, angleReference.position - transform.position);
        }

        
       

        public void goyRailSwitchButton(GameObject _go)
        {
           
                // Flips the state: GoAhead shows imageGoTurn and fires goTurn, while GoTurn shows
                // imageGoAhead and fires goStraight. _go must carry an Image component.
                switch (switchState)
                {
                    case (SwitchState.GoAhead):
                        _go.GetComponent<Image>().sprite = imageGoTurn;
                        switchState = SwitchState.GoTurn;
                    anim.SetTrigger(goTurnHash);


                    break;

                    case (SwitchState.GoTurn):
                        _go.GetComponent<Image>().sprite = imageGoAhead;

                    anim.SetTrigger(goStraightHash);
                    switchState = SwitchState.GoAhead;
                        break;
                }
            
            
        }

        public void goyRailSwitchButton(GameObject _go, bool isRemoteCommand)
        {
            {

                switch (switchState)
                {
                    case (SwitchState.GoAhead):
                        _go.GetComponent<Image>().sprite = imageGoTurn;
                        switchState = SwitchState.GoTurn;
                        anim.SetTrigger(goTurnHash);


                        break;

                    case (SwitchState.GoTurn):
                        _go.GetComponent<Image>().sprite = imageGoAhead;

                        anim.SetTrigger(goStraightHash);
                        switchState = SwitchState.GoAhead;
                        break;
                }
            }

        }



        public void goTurnSwitch()
        { 
            anim.SetTrigger(goTurnHash);
            switchState = SwitchState.GoTurn;
            // Only the first Button returned under the canvas gets its sprite set, so a canvas
            // with several buttons updates just that one.
            controlCanvas.GetComponentInChildren<Button>().gameObject.GetComponent<Image>().sprite = imageGoTurn;
        }

        public void goStraightSwitch()
        {
            anim.SetTrigger(goStraightHash);
            switchState = SwitchState.GoAhead;
            controlCanvas.GetComponentInChildren<Button>().gameObject.GetComponent<Image>().sprite = imageGoAhead;
        }

    }
}
