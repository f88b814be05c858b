using UnityEngine;
using YbSerialLibrary;

namespace HoloIndGazePointer
{
    /// <summary>
    /// Aims from the screen centre, sending gotPointed and gotDepointed as gaze enters and leaves
    /// objects, and gotShoted on a single tap.
    /// </summary>
    public class Camera_Pointer : GestureListener
    {

        /// <summary>
        /// lastObject starts null, so the first hit seeds it instead of sending gotDepointed to
        /// nothing.
        /// </summary>
        private bool first_time = true;

        Camera playerCam;
        GameObject hitObject;
        GameObject lastObject;
        RaycastHit hit;
        
 
        void Awake()
        {
            playerCam = GetComponent<Camera>();
            // The cursor is locked and hidden because aiming uses the screen centre, not the
            // mouse.
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }
        
        void Update()
        {
            // watch pics

            // ray shoot from center point of current camera
            Vector3 point = new Vector3(
                playerCam.pixelWidth / 2,
                playerCam.pixelHeight / 2,
                0
                );
            // Integer halving, so a 1081-pixel-wide view aims at column 540.
            Ray ray = playerCam.ScreenPointToRay( point );

            if ( Physics.Raycast( ray, out hit ) )
            {
                hitObject = hit.transform.gameObject;

                if ( hitObject != null )
                {
                    // send message to this pic
                    // aim msg only an additional function of the original summoning menu event
                    hitObject.SendMessage( "gotPointed", hitObject );

                    if ( first_time )
                    {
                        lastObject = hitObject;
                        first_time = false;
                    }

                    // Moving straight from one object to another sends gotPointed to the new one
                    // before gotDepointed to the old one.
                    if ( lastObject != hitObject )
                    {
                        lastObject.SendMessage( "gotDepointed", lastObject );
                        lastObject = hitObject;
                    }

                }
            }
            else if ( hitObject != null )  // if there's no target, always send "gotDepointed" msg regardless
            {
                // base on the fact that we ensured one after another msg form
                // gotPointed -> nonPointed, gotPointed -> nonPointed, ..., just go on issuing gotDepointed to the object
                hitObject.SendMessage( "gotDepointed", hitObject );
            }
            
        }


        public override void OnSingleTap()
        {
            // SingleClick for selection, or "summoning the menu"
            // shoot the ray of current Camera
            Vector3 point = new Vector3(
                playerCam.pixelWidth / 2,
                playerCam.pixelHeight / 2,
                0
                );
            Ray ray = playerCam.ScreenPointToRay( point );

            // 跟踪返回的 raycast hit 信息 RaycastHit
            RaycastHit hit;
            if ( Physics.Raycast( ray, out hit ) )
            {
                GameObject hitObject = hit.transform.gameObject;

                if ( hitObject != null )
                {
                    // BroadcastMessage also reaches the hit object's children.
                    hitObject.BroadcastMessage( "gotShoted" );
                }
            }
        }
    }
}
