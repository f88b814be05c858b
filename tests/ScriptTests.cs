/*
 * Tests the gaze pointer and gyro camera. Picture A straight ahead and picture B ten units to the
 * right are built once for all tests. Each test gets a fresh camera carrying both components, a
 * cleared log and half-second frames. Frame takes gyro rates in degrees, runs one Update and
 * returns the camera's Euler angles as text.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace HoloIndGazePointer.Tests;

public class Picture : MonoBehaviour
{
    public static List<string> log = new();

    void gotPointed() => log.Add( gameObject.name + " gotPointed" );
    void gotDepointed() => log.Add( gameObject.name + " gotDepointed" );
    void gotShoted() => log.Add( gameObject.name + " gotShoted" );
}

public class ScriptTests
{
    /// <summary>
    /// Colliders register in a static list when added, so building the pictures once keeps them
    /// hit-testable in every test, and building them per test would add duplicate spheres.
    /// </summary>
    static ScriptTests()
    {
        foreach ( var (name, x) in new[] { ("A", 0), ("B", 10) } )
        {
            var picture = new GameObject( name );
            picture.transform.position = new Vector3( x, 0, 10 );
            picture.AddComponent<SphereCollider>();
            picture.AddComponent<Picture>();
        }
    }

    readonly GameObject camera = new( "camera" );

    public ScriptTests()
    {
        Picture.log.Clear();
        Time.deltaTime = .5f;
        camera.AddComponent<Camera>();
        camera.AddComponent<GyroCamera>();
        camera.AddComponent<Camera_Pointer>();
    }

    string Frame( float x, float y )
    {
        // Dividing by Rad2Deg turns the degree arguments into radians, so -90 becomes about
        // -1.571.
        Input.gyro.rotationRateUnbiased = new Vector3( x / Mathf.Rad2Deg, y / Mathf.Rad2Deg, 0 );
        camera.SendMessage( "Update" );
        return camera.transform.localRotation.eulerAngles.ToString();
    }

    [Fact]
    public void GazePointsAndDepointsAsTheCentreMoves()
    {
        Frame( 0, 0 );
        Frame( -90, 0 );
        Frame( -270, 0 );
        Frame( 0, 0 );
        Assert.Equal( new[] { "A gotPointed", "B gotPointed", "A gotDepointed", "B gotDepointed", "B gotDepointed" }, Picture.log );
        Assert.Equal( CursorLockMode.Locked, Cursor.lockState );
        Assert.False( Cursor.visible );
    }

    [Fact]
    public void TapShootsThePictureAtTheCentreOnly()
    {
        var pointer = camera.GetComponent<Camera_Pointer>();
        pointer.OnSingleTap();
        // Turning 180 degrees about y aims the camera away from both pictures, so the second tap
        // adds nothing to the log.
        camera.transform.Rotate( 0, 180, 0 );
        pointer.OnSingleTap();
        Assert.Equal( new[] { "A gotShoted" }, Picture.log );
    }

    [Fact]
    public void GyroTurnsTheCameraByItsRatesThenLevelsItByTheStepOfItsBand()
    {
        camera.SendMessage( "Start" );
        Assert.True( Input.gyro.enabled );
        Frame( -40, 0 );
        Assert.Equal( "(9.95, 20.00, 0.00)", Frame( 0, 20 ) );
        foreach ( var (x, z, stepX, stepZ) in new[] { (30, 10, -.05f, -.05f), (70, 60, -.2f, -.2f), (330, 120, .05f, -.5f), (280, 340, .2f, .05f), (30, 300, -.05f, .2f), (70, 200, -.2f, .5f) } )
        {
            // With zero rates the frame only levels the camera; for example, x 30 and z 10 should
            // come back as 29.95 and 9.95.
            camera.transform.localRotation = Quaternion.Euler( new Vector3( x, 0, z ) );
            Assert.Equal( new Vector3( x + stepX, 0, z + stepZ ).ToString(), Frame( 0, 0 ) );
        }
    }
}
