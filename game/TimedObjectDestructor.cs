/*
 * Destroys its game object timeOut seconds after Awake, optionally detaching its children first.
 */
using UnityEngine;

[System.Serializable]
public partial class TimedObjectDestructor : MonoBehaviour {
    public float timeOut;
    public bool detachChildren;

    public TimedObjectDestructor() {
        this.timeOut = 1.0f;
    }

    public virtual void Awake() {
        Invoke("DestroyNow", this.timeOut);
    }

    public virtual void DestroyNow() {
        // Detached children go to the scene root and outlive this object.
        if (this.detachChildren) this.transform.DetachChildren();
        Object.DestroyObject(this.gameObject);
    }

    public virtual void Main() {}
}
