// Plain stand-in for the car-physics package's settings (not its code): the steering flags.
public class RCC_Settings
{
    static RCC_Settings instance;

    public static RCC_Settings Instance { get { return instance ?? (instance = new RCC_Settings()); } }

    public bool useSteeringWheelForSteering;
    public bool useAccelerometerForSteering;
}
