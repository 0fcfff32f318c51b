/// <summary>
/// Process-wide singleton holding the menus' choices.
/// </summary>
public class GlobalData
{
	public int currentLevel;
	public ECharacter currentCharacter;
	public bool shoppingScreen;
	
	private GlobalData()
	{
	}
	
	protected static GlobalData _instance = null;
	
	public static GlobalData instance()
	{
		if (_instance == null)
		{
			_instance = new GlobalData();
		}
		return _instance;
	}
}
