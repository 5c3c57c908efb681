/// <summary>
/// Marks a map object that the camera can follow (see FollowTarget). No member is needed; the
/// follower reads the object's own transform.
/// </summary>
public interface ICanBeFollowed
{
}
