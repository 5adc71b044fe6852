// Stand-in for the RCC car-controller asset: the scripts use only its static steering switch.
public class RCCCarControllerV2
{
    public static bool steering = true;
}
