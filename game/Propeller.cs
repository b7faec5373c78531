/*
 * Spins the object about its local z axis at RotationSpeed degrees per second.
 */
using UnityEngine;

[System.Serializable]
public partial class Propeller : MonoBehaviour {
    public float RotationSpeed;

    public Propeller() {
        this.RotationSpeed = 100;
    }

    public virtual void Awake() {
        // Integer Range excludes 10, so positive speeds gain 1 to 9.
        if (this.RotationSpeed > 0) this.RotationSpeed += UnityEngine.Random.Range(1, 10);
    }

    public virtual void Update() {
        this.transform.Rotate(new Vector3(0, 0, 1) * UnityEngine.Time.deltaTime * this.RotationSpeed);
    }

    public virtual void Main() {}
}
