/*
 * Restores the saved steering choice into one of three UI toggles. When a choice is made, it saves
 * it and sets the RCC_Settings steering flags to match. A value of 0 turns accelerometer steering
 * on, 1 turns both accelerometer and steering-wheel steering off, and 2 turns steering-wheel
 * steering on.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleControls : MonoBehaviour
{
    public GameObject toggleGSensor;
    public GameObject toggleArrows;
    public GameObject toggleWheel;
    
    private int controlType;
    private bool isInit;
    
    private void Awake()
    {
        // Defaults to 1 when nothing is saved. Clamping maps any out-of-range saved value, such as
        // 7, to 2.
        controlType = PlayerPrefs.GetInt("ControlType", 1);
        controlType = Mathf.Clamp(controlType, 0, 2);

        switch (controlType)
        {
            case 0:
                toggleGSensor.GetComponent<Toggle>().isOn = true;
                break;
            
            case 1:
                toggleArrows.GetComponent<Toggle>().isOn = true;
                break;

            case 2:
                toggleWheel.GetComponent<Toggle>().isOn = true;
                break;
        }
    }

    public void OnSelectControls(int type)
    {
        // Clamped before saving, so an out-of-range type such as -1 is stored and applied as 0.
        controlType = type;
        controlType = Mathf.Clamp(controlType, 0, 2);
        PlayerPrefs.SetInt("ControlType", controlType);

        switch (controlType)
        {
            case 0:
                RCC_Settings.Instance.useSteeringWheelForSteering = false;
                RCC_Settings.Instance.useAccelerometerForSteering = true;
                break;
            
            case 1:
                RCC_Settings.Instance.useSteeringWheelForSteering = false;
                RCC_Settings.Instance.useAccelerometerForSteering = false;
                break;

            case 2:
                RCC_Settings.Instance.useSteeringWheelForSteering = true;
                RCC_Settings.Instance.useAccelerometerForSteering = false;
                break;
        }
    }

    public void OnBtnOkSelectedControls()
    {
    }
}
