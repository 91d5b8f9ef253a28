/// <summary>
/// Anything that reacts to the player's gaze. The gaze caller on the camera tells it when it is
/// looked at and when it is looked away from.
/// </summary>
public interface iGazeReceiver
{
    void GazingUpon();

    void NotGazingUpon();
}
