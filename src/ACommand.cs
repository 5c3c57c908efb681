/// <summary>
/// Base for commands: subclasses override excute, whose default body does nothing with its optional
/// argument.
/// </summary>
public class ACommand
{
    public virtual void excute(object param = null)
    {

    }
}
