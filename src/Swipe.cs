/// <summary>
/// Holds SwipeDirection, the four ways a swipe can go.
/// </summary>
public class Swipe
{
    public enum SwipeDirection
    {
        Left,
        Right,
        Up,
        Down
    }
}
