using UnityEngine;

public class MiniGoalsComplete : MonoBehaviour 
{
	public Renderer medalRenderer;
	public TextMesh rankTitleText;
	public SlideOnOff slideOnOff;
	
	// Who asked for the popup and the menu to go on to.
	public class NextMiniGoalsCallbackInfo
	{
		public GameObject caller;
		public UIMenu nextMenu;
		public NotificationManager notificationManager;
		
		public NextMiniGoalsCallbackInfo(GameObject _caller, UIMenu _nextMenu, NotificationManager _notificationManager)
		{
			caller = _caller;
			nextMenu = _nextMenu;
			notificationManager = _notificationManager;
		}
	}
	
	[HideInInspector]
	public bool meterToMax;
	
	private NextMiniGoalsCallbackInfo callbackInfo;
	
	// The popup's own menu when there are mini goals to go on to, otherwise null.
	public UIMenu CheckNextMiniGoals()
	{
		return MiniGoalManager.GetActiveMiniGoals().Length > 0 ? GetComponent<UIMenu>() : null;
	}
	
	public void NextMiniGoalsCallback(NextMiniGoalsCallbackInfo info)
	{
		callbackInfo = info;
	}
	
	public void ShowNextMiniGoalPopup()
	{
		rankTitleText.text = RankManager.GetRankDisplayName(RankManager.GetRank());
		slideOnOff.ShowElement();
	}
}
