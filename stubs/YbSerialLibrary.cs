// Stand-in for the gesture device's serial library.
using UnityEngine;

namespace YbSerialLibrary;

public abstract class GestureListener : MonoBehaviour
{
    public virtual void OnSingleTap()
    {
    }
}
