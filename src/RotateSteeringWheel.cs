/*
 * Each frame, copies the slider value times GameManager.controlSensibility into CarMain.steering.
 * It also writes the negated raw value into the z component of the wheel image's rotation
 * quaternion.
 */
using UnityEngine;

public class RotateSteeringWheel : MonoBehaviour {

    public RectTransform steeringWheelImage;

    private Quaternion rotation = Quaternion.identity;

    void Update()
    {
        CarMain.steering = gameObject.GetComponent<UnityEngine.UI.Slider>().value * GameManager.controlSensibility;

        rotation = steeringWheelImage.rotation;
        rotation.z = -gameObject.GetComponent<UnityEngine.UI.Slider>().value;
        steeringWheelImage.rotation = rotation;
    }


}
