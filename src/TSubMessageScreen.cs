/// <summary>
/// A message screen inside another overlay; it is the same screen as TMessageScreen.
/// </summary>
public class TSubMessageScreen : TMessageScreen
{
}
