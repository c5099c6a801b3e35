using UnityEngine;

public class HeliRotorController : MonoBehaviour
{
    public enum Axis
    {
        X, Y, Z
    }

    public float speed;              // Normal oto pervane dönme hýzý
    /// <summary>
    /// Starts at 0; only assignments through RotarSpeed are clamped, so the field itself can hold
    /// 0.
    /// </summary>
    private float _rotarSpeed;         // Oto pervane dönme hýzý
    public float rotateDegree;
    public Axis RotateAxis = Axis.X;


    public float RotarSpeed
    {
        get { return _rotarSpeed; }
        set { _rotarSpeed = Mathf.Clamp(value, 100, 5000); }   // Dönme hýzý 100 ile 5000 arasýnda 

    }
    public Vector3 OriginalRotate;

    void Start()
    {
        OriginalRotate = transform.localEulerAngles;

    }

    void Update()
    {
        // Turns by RotarSpeed degrees a second about RotateAxis, from the angles it had at Start.
        rotateDegree = (rotateDegree + RotarSpeed * Time.deltaTime) % 360;
        switch (RotateAxis)
        {
            case Axis.X: transform.localEulerAngles = OriginalRotate + new Vector3(rotateDegree, 0, 0); break;
            case Axis.Y: transform.localEulerAngles = OriginalRotate + new Vector3(0, rotateDegree, 0); break;
            case Axis.Z: transform.localEulerAngles = OriginalRotate + new Vector3(0, 0, rotateDegree); break;
        }
    }
}
