// Stand-in for the Unity engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3( float x, float y, float z ) => ( this.x, this.y, this.z ) = ( x, y, z );

    public static implicit operator N.Vector3( Vector3 v ) => new( v.x, v.y, v.z );
    public static implicit operator Vector3( N.Vector3 v ) => new( v.X, v.Y, v.Z );
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    internal N.Quaternion q;

    public static Quaternion Euler( Vector3 e ) => new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll( e.y / Mathf.Rad2Deg, e.x / Mathf.Rad2Deg, e.z / Mathf.Rad2Deg ) };
    public static Quaternion operator *( Quaternion a, Quaternion b ) => new Quaternion { q = a.q * b.q };

    public Vector3 eulerAngles
    {
        get
        {
            var m = N.Matrix4x4.CreateFromQuaternion( q );
            return new Vector3( Degrees( MathF.Asin( -m.M32 ) ), Degrees( MathF.Atan2( m.M31, m.M33 ) ), Degrees( MathF.Atan2( m.M12, m.M22 ) ) );
        }
    }

    static float Degrees( float radians ) => ( radians * Mathf.Rad2Deg + 360 ) % 360;
}

public static class Mathf
{
    public const float Rad2Deg = 180 / MathF.PI;
}

public static class Time
{
    /// <summary>
    /// This is a writable field so callers can fix the frame time, while in Unity deltaTime is
    /// read-only and set by the engine.
    /// </summary>
    public static float deltaTime;
}

public class GameObject
{
    public string name;
    public Transform transform;
    readonly List<Component> components = new();

    public GameObject( string name ) => ( this.name, transform ) = ( name, new Transform { gameObject = this } );

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add( component );
        Call( component, "Awake", null );
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// A method that no component defines is skipped silently here, and any Component is called,
    /// while Unity calls only MonoBehaviours and by default logs an error when nothing receives the
    /// message.
    /// </summary>
    public void SendMessage( string methodName, object value = null ) => components.ForEach( component => Call( component, methodName, value ) );

    /// <summary>
    /// This reaches only this object's own components, while Unity's BroadcastMessage also calls
    /// every child.
    /// </summary>
    public void BroadcastMessage( string methodName ) => SendMessage( methodName );

    static void Call( Component component, string methodName, object value )
    {
        var method = component.GetType().GetMethod( methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance );
        method?.Invoke( component, method.GetParameters().Length == 0 ? null : new[] { value } );
    }
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion localRotation = Quaternion.Euler( new Vector3() );

    public void Rotate( float x, float y, float z ) => localRotation *= Quaternion.Euler( new Vector3( x, y, z ) );
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
}

public class Camera : Component
{
    /// <summary>
    /// These are a fixed 640 by 480 pixels, and ScreenPointToRay uses a fixed 60 degree vertical
    /// view. Unity instead takes both from the camera's render target and fieldOfView.
    /// </summary>
    public int pixelWidth = 640, pixelHeight = 480;

    public Ray ScreenPointToRay( Vector3 point )
    {
        float depth = pixelHeight / 2f / MathF.Tan( MathF.PI / 6 );
        var direction = new N.Vector3( point.x - pixelWidth / 2f, point.y - pixelHeight / 2f, depth );
        return new Ray { origin = transform.position, direction = N.Vector3.Normalize( N.Vector3.Transform( direction, transform.localRotation.q ) ) };
    }
}

public struct Ray
{
    public Vector3 origin, direction;
}

public struct RaycastHit
{
    public Transform transform;
}

public class SphereCollider : Component
{
    public float radius = .5f;

    void Awake() => Physics.colliders.Add( this );
}

public static class Physics
{
    internal static List<SphereCollider> colliders = new();

    public static bool Raycast( Ray ray, out RaycastHit hit )
    {
        hit = default;
        float nearest = float.PositiveInfinity;
        foreach ( var collider in colliders )
        {
            N.Vector3 toCentre = (N.Vector3)collider.transform.position - ray.origin;
            float along = N.Vector3.Dot( toCentre, ray.direction );
            float half = MathF.Sqrt( collider.radius * collider.radius - toCentre.LengthSquared() + along * along );
            float distance = along - half;
            if ( distance >= 0 && distance < nearest )
            {
                nearest = distance;
                hit.transform = collider.transform;
            }
        }
        return hit.transform != null;
    }
}

public enum CursorLockMode
{
    None,
    Locked
}

public static class Cursor
{
    public static CursorLockMode lockState;
    public static bool visible = true;
}

public class Gyroscope
{
    public bool enabled;
    public Vector3 rotationRateUnbiased;
}

public static class Input
{
    public static Gyroscope gyro = new();
}
