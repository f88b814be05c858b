/*
 * Turns the object with the device gyroscope every frame, then nudges its pitch and roll back
 * toward zero to counter drift. Start turns the gyro on, and Update reads it each frame. Update
 * rotates first and then corrects, so the correction acts on the rotation just applied.
 */
using UnityEngine;

namespace HoloIndGazePointer
{
    public class GyroCamera : MonoBehaviour
    {
        private void Start()
        {
            Input.gyro.enabled = true;
        }
        private void Update()
        {
            GyroModifyCamera();
            AdjustBaseline();
        }


        /// <summary>
        /// Unbiased rates are in radians per second, so multiplying by Rad2Deg and deltaTime gives
        /// degrees for this frame; the device's y rate drives pitch and its negated x rate drives
        /// yaw, as two separate local rotations.
        /// </summary>
        private void GyroModifyCamera()
        {
            transform.Rotate( Input.gyro.rotationRateUnbiased.y * Mathf.Rad2Deg * Time.deltaTime, 0, 0 );
            transform.Rotate( 0, -Input.gyro.rotationRateUnbiased.x * Mathf.Rad2Deg * Time.deltaTime, 0 );
        }

        /// <summary>
        /// eulerAngles are read in 0 to 360, so values just under 360 are small negative tilts and
        /// get increased. Steps grow farther from zero: x = 350 becomes 350.05, x = 100 becomes
        /// 99.8. Exactly 0 matches no branch and stays put.
        /// </summary>
        private void AdjustBaseline()
        {
            // correct the baseline in case the gyro drifts with time
            Vector3 rotation = transform.localRotation.eulerAngles;
            // when phone is base line, there is change of angle on x-axis
            if (rotation.x > 0 && rotation.x < 60)
            {
                rotation.x -= 0.05f;
            }
            else if ( rotation.x >= 60 && rotation.x < 120)
            {
                rotation.x -= 0.2f;
            } else if (rotation.x >= 120 && rotation.x < 180)
            {
                rotation.x -= 0.5f;
            }
            else if (rotation.x < 360 && rotation.x >= 300)
            {
                rotation.x += 0.05f;
            }
            else if (rotation.x < 300 && rotation.x >= 240)
            {
                rotation.x += 0.2f;
            }
            else if (rotation.x < 240 && rotation.x >= 180)
            {
                rotation.x += 0.5f;
            }

            // when phone is base line, there also is change of angle on z-axis
            if (rotation.z > 0 && rotation.z < 30)
            {
                rotation.z -= 0.05f;
            }
            else if (rotation.z >= 30 && rotation.z < 90)
            {
                rotation.z -= 0.2f;
            }
            else if (rotation.z >= 90 && rotation.z < 180)
            {
                rotation.z -= 0.5f;
            }
            else if (rotation.z < 360 && rotation.z >= 330)
            {
                rotation.z += 0.05f;
            }
            else if (rotation.z < 330 && rotation.z >= 270)
            {
                rotation.z += 0.2f;
            }
            else if (rotation.z < 270 && rotation.z >= 180)
            {
                rotation.z += 0.5f;
            }

            // Writes back the corrected angles, with yaw (y) kept as read.
            transform.localRotation = Quaternion.Euler( rotation );


        }
    }
}
