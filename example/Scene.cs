/*
 * Runs a console demo where each input line is one frame. A camera with the gaze components faces
 * two sphere pictures, one ahead and one ten units to the right. The line "tap" fires the
 * pointer's tap, and any other line sets the gyro rates and sends Update, after which the camera's
 * Euler angles are printed.
 */
#:project ../src/HoloIndGazePointer.csproj
using HoloIndGazePointer;
using UnityEngine;

var camera = new GameObject( "camera" );
camera.AddComponent<Camera>();
camera.AddComponent<GyroCamera>();
var pointer = camera.AddComponent<Camera_Pointer>();
foreach ( var (name, x) in new[] { ("ahead", 0), ("right", 10) } )
{
    var picture = new GameObject( name );
    picture.transform.position = new Vector3( x, 0, 10 );
    picture.AddComponent<SphereCollider>();
    picture.AddComponent<Printer>();
}
camera.SendMessage( "Start" );
Time.deltaTime = 1 / 60f;

while ( Console.ReadLine() is string line )
{
    if ( line == "tap" )
    {
        pointer.OnSingleTap();
        continue;
    }
    string[] rates = line.Split( ' ' );
    // A non-tap line must hold two space-separated floats, the x and y rates, and z is always
    // zero.
    Input.gyro.rotationRateUnbiased = new Vector3( float.Parse( rates[0] ), float.Parse( rates[1] ), 0 );
    camera.SendMessage( "Update" );
    Console.WriteLine( camera.transform.localRotation.eulerAngles );
}

/// <summary>
/// Echoes to the console each gaze message that a picture receives.
/// </summary>
class Printer : MonoBehaviour
{
    void gotPointed() => Console.WriteLine( gameObject.name + " gotPointed" );
    void gotDepointed() => Console.WriteLine( gameObject.name + " gotDepointed" );
    void gotShoted() => Console.WriteLine( gameObject.name + " gotShoted" );
}
