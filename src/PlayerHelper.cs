/// <summary>
/// IsAlive looks up the Hero object by name on each call and reads its Health.
/// </summary>
public class PlayerHelper
{
	static PlayerHelper instance = new PlayerHelper();
	
	public static PlayerHelper GetInstance()
	{
		return instance;
	}
	
	public bool IsAlive
	{
		get { return PlayerControl.GetInstance().GetComponent<Health>().Alive; }
	}
}
