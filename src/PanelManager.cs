/*
 * Switches the menu and game screens by hiding one panel GameObject and showing another, and asks
 * the panel object to slide through MoveLeft and MoveRight messages. It also fronts the platform
 * Social API: Awake starts authentication, and leaderboard, score and achievement calls act only
 * after it succeeds. Methods that start a run call smoothfollow.self.StartRun, show the play panel
 * and spend one unit of each consumer item that matches an active player attribute.
 */
using UnityEngine;
using AnimationOrTween;

public class PanelManager : MonoBehaviour {
    
    public delegate void GameCenterHandler();
    /// <summary>
    /// Assigned in Awake; other components reach the manager through it, as UpgradeItemData does
    /// for its money warning.
    /// </summary>
    public static PanelManager me;

	public GameObject panel;

	public GameObject mainPanel;
	public GameObject treasurePanel;
	public GameObject scorePanel;
	public GameObject storePanel;
	public GameObject settingPanel;
	public GameObject playPanel;
	public GameObject failPanel;
	public GameObject pausePanel;
	public GameObject characterPanel;
	public GameObject skillPanel;
	public GameObject upgradesPanel;
	public GameObject buyCoinPanel;
	public GameObject missionPanel;
	public GameObject moneyWarnPanel;
	public GameObject moneyWarnWithoutBuyPanel;
	public GameObject choosePanel;
	public GameObject chestPanel;
	public GameObject helpPanel;
	public GameObject confirmExitPanel;
	public GameObject gameExitPanel;
	public GameObject rankPanel;
	
	
	/// <summary>
	/// BackToStore sets its target method name to toMainName, and opening a store sub-panel sets it
	/// to toStoreName, so one back button leads either to the store or to the main screen.
	/// </summary>
	public UIButtonMessage backMessage;
	
	public string toMainName;
	public string toStoreName;
	public string highScoreBoard;
	public string richListBoard;
    
    /// <summary>
    /// Written only by Authenticate; the leaderboard, achievement and score methods do nothing
    /// while it is false.
    /// </summary>
    [HideInInspector]
    public bool isAuthenticate;
    
    /// <summary>
    /// Static, so subscribers need no manager reference; it is raised only when authentication
    /// succeeds and a handler is attached.
    /// </summary>
    public static event GameCenterHandler gameCenterAuthenticate;
    private bool isSave = false;
    
    /// <summary>
    /// The authentication result arrives later through Authenticate; the main panel is shown
    /// without waiting for it.
    /// </summary>
    void Awake(){

		me = this;
        Social.localUser.Authenticate(Authenticate);
		mainPanel.SetActiveRecursively(true);
	}

	public void Rate(){} 
	
	public void MoreGame(){}
	public void Gift(){}
	public void ShowGameExit(){
		mainPanel.SetActiveRecursively(false);
		gameExitPanel.SetActiveRecursively(true);
	}
	public void GameExitBackMainPannel(){
		mainPanel.SetActiveRecursively(true);
		gameExitPanel.SetActiveRecursively(false);
	}
	public void ExitGame(){
		Application.Quit();
	}
    
     void Authenticate(bool result){
        isAuthenticate = result;
        if (isAuthenticate && gameCenterAuthenticate != null) {
            gameCenterAuthenticate();
        }
    }
     void ShowLeaderboard()
    {
        if (!isAuthenticate)
        {
            return;
        }
        Social.ShowLeaderboardUI();
    }
    void ShowAchievement()
    {
        if (!isAuthenticate)
        {
            return;
        }
        Social.ShowAchievementsUI();
    }
    /// <summary>
    /// The empty result callback discards success or failure, and nothing is retried or queued
    /// while unauthenticated.
    /// </summary>
    public  void ReportHighScore(int score)
    {
        if (isAuthenticate)
        {
            Social.ReportScore(score, highScoreBoard, result => { });
        }
    }
    
    public  void ReportRichList(int money)
    {
        if (isAuthenticate)
        {
            Social.ReportScore(money, richListBoard, result => { });
        }
    }
    
    /// <summary>
    /// The mission is marked complete locally before the authentication check, so it is recorded
    /// even without authentication; 100 is the full progress percentage.
    /// </summary>
    public  void AchievementUnlock(string achievementId)
    {
        MissionItem.SetCompleteById(achievementId);
        if (isAuthenticate)
        {
            Social.ReportProgress(achievementId, 100, result => { });
        }
    }
	
	/// <summary>
	/// Charges item 20006 when Revivable, 20007 when ColorCrystal and 20008 when Multiplier is 2;
	/// CanRestart and GameOverRestart repeat the same charging, so a change must be made in all
	/// three.
	/// </summary>
	void ClickPlay(){
		smoothfollow.self.StartRun ();
		choosePanel.SetActive (false);
		playPanel.SetActiveRecursively(true);
        if (Player.self.attribute.Revivable)
        {
            ConsumerItem.AddAmountById("20006", -1);
        }
        if (Player.self.attribute.ColorCrystal)
        {
            ConsumerItem.AddAmountById("20007", -1);
        }
        if (Player.self.attribute.Multiplier == 2)
        {
            ConsumerItem.AddAmountById("20008", -1);
        }
	}
	/// <summary>
	/// SetActive toggles only the store root, unlike SetActiveRecursively, which also sets every
	/// child.
	/// </summary>
	void ClickStart(){
		mainPanel.SetActiveRecursively(false);
		storePanel.SetActive(true);
	}
	void ClickRank(){
		mainPanel.SetActiveRecursively(false);
		rankPanel.SetActiveRecursively(true);
	}
	void ChooseBack(){
		choosePanel.SetActive(false);
		mainPanel.SetActiveRecursively(true);	
	}
	/// <summary>
	/// Each side screen is activated before the MoveLeft message, so it is already visible while
	/// the panel slides.
	/// </summary>
	void ClickTreasure(){
		treasurePanel.SetActiveRecursively(true);
		panel.SendMessage("MoveLeft");
	}
	void ClickMission(){
		missionPanel.SetActiveRecursively(true);
		panel.SendMessage("MoveLeft");
	}
	void ClickScore(){
		scorePanel.SetActiveRecursively(true);
		panel.SendMessage("MoveLeft");
	}
	void ClickStore(){
		storePanel.SetActiveRecursively(true);
		panel.SendMessage("MoveLeft");
	}
	void ClickSetting(){
		settingPanel.SetActiveRecursively (true);
		panel.SendMessage("MoveLeft");
	}
	/// <summary>
	/// The main panel is reactivated before MoveRight, so it shows during the slide back.
	/// </summary>
	void ClickBack(){
		mainPanel.SetActiveRecursively(true);
		panel.SendMessage("MoveRight");
	}
	void BackToMain(){
		mainPanel.SetActiveRecursively(true);
		panel.SendMessage ("MoveRight");
	}
	/// <summary>
	/// Closes every store sub-panel and points the back button at toMainName, since the store
	/// itself is now showing.
	/// </summary>
	public void BackToStore(){
		backMessage.functionName = toMainName;
		characterPanel.SetActiveRecursively(false);
		skillPanel.SetActiveRecursively(false);
		upgradesPanel.SetActiveRecursively(false);
		buyCoinPanel.SetActiveRecursively(false);
		storePanel.SetActiveRecursively (true);
	}
	void ShowCharacterPanel(){
		backMessage.functionName = toStoreName;
		storePanel.SetActiveRecursively(false);
		characterPanel.SetActiveRecursively(true);
	}
	void ShowSkillsPanel(){
		backMessage.functionName = toStoreName;
		storePanel.SetActiveRecursively(false);
		skillPanel.SetActiveRecursively(true);
	}
	void ShowUpgradesPanel(){		
		backMessage.functionName = toStoreName;
		storePanel.SetActiveRecursively(false);
		upgradesPanel.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Also hides every other store sub-panel, so it works whichever one is open.
	/// </summary>
	public void ShowBuyCoinPanel(){		
		backMessage.functionName = toStoreName;
		storePanel.SetActiveRecursively(false);	
		characterPanel.SetActiveRecursively(false);
		skillPanel.SetActiveRecursively(false);
		upgradesPanel.SetActiveRecursively(false);
		buyCoinPanel.SetActiveRecursively(true);
	}
	public void ShowMoneyWarnPanel(){
		moneyWarnPanel.SetActiveRecursively(true);
	}
	public void ShowMoneyWarnPanelWithoutBuy(){
		moneyWarnWithoutBuyPanel.SetActiveRecursively(true);
	}
	
	public void ShowFail(){
		playPanel.SetActiveRecursively(false);
		failPanel.SetActiveRecursively(true);
	}
	
	void ShowHelp() {
		choosePanel.SetActiveRecursively(false);
		helpPanel.SetActiveRecursively(true);
	}
	
	void HideHelp() {
		choosePanel.SetActiveRecursively(true);
		helpPanel.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Pausing is ignored unless the player is in the normal state, for example while dead.
	/// </summary>
	public void ShowPause(){
		if(Player.self.m_playerState != PlayerState.normal){
			return;
		}
		
		playPanel.SetActiveRecursively(false);	
		pausePanel.SetActiveRecursively(true);	
	}
	
	/// <summary>
	/// PausePanel set Time.timeScale to 0 when it was enabled, so the Resume message sent to the
	/// play panel must lead to the time scale being restored.
	/// </summary>
	void ResumeGame(){
		pausePanel.SetActiveRecursively(false);	
		playPanel.SetActiveRecursively(true);	
		playPanel.SendMessage("Resume");
	}
	
	void ShowChestPanel(){
		chestPanel.SetActiveRecursively(true);
		mainPanel.SetActiveRecursively(false);
	}
	void RankBackMainPanel(){
		mainPanel.SetActiveRecursively(true);
		rankPanel.SetActiveRecursively(false);
	}
	void ChooseRoleBackStorePanel(){
		storePanel.SetActive(true);
		choosePanel.SetActive(false);
	}
	void StoreBackMainPanel(){
		mainPanel.SetActiveRecursively(true);
		storePanel.SetActive(false);
	}
	void CloseChestPanel(){
		chestPanel.SetActiveRecursively(false);
		mainPanel.SetActiveRecursively(true);
	}
	
	public void ShowConfirmExit(){
		confirmExitPanel.SetActiveRecursively(true);
	}
	public void HaveBeenSaved(){
		ShowMoneyWarnPanel();
		isSave = true;
	}
	public void NoBeenSaved(){
		isSave = false;
	}
	/// <summary>
	/// Clears the flag, starts a fresh run through ClickPlay and hides the fail panel.
	/// </summary>
	public void NoSaved(){
		isSave = false;
		ClickPlay();
		failPanel.SetActiveRecursively(false);
	}
	public bool GetSaved(){
		return isSave;
	}
	public void CanRestart(){
		pausePanel.SetActiveRecursively(false);
		smoothfollow.self.StartRun ();
		playPanel.SetActiveRecursively(true);
        if (Player.self.attribute.Revivable)
        {
            ConsumerItem.AddAmountById("20006", -1);
        }
        if (Player.self.attribute.ColorCrystal)
        {
            ConsumerItem.AddAmountById("20007", -1);
        }
        if (Player.self.attribute.Multiplier == 2)
        {
            ConsumerItem.AddAmountById("20008", -1);
        }
	}
	public void ShowMainPanel(){
		mainPanel.SetActiveRecursively(true);
		pausePanel.SetActiveRecursively(false);
	}
	public void OkChooseRole(){
		ClickPlay();
	}
	/// <summary>
	/// Swaps the fail panel for confirmExitPanel, which GameOverBackMain and GameOverRestart close
	/// again.
	/// </summary>
	public void ShowRanking(){
		confirmExitPanel.SetActiveRecursively(true);
		failPanel.SetActiveRecursively(false);
	}
	/// <summary>
	/// Player.Init runs before the main panel reappears, so the player is reinitialised for the
	/// next run.
	/// </summary>
	public void GameOverBackMain(){
		Player.self.Init();
		confirmExitPanel.SetActiveRecursively(false);
		mainPanel.SetActiveRecursively(true);
	}
	public void GameOverRestart(){
		confirmExitPanel.SetActiveRecursively(false);
		smoothfollow.self.StartRun ();
		playPanel.SetActiveRecursively(true);
        if (Player.self.attribute.Revivable)
        {
            ConsumerItem.AddAmountById("20006", -1);
        }
        if (Player.self.attribute.ColorCrystal)
        {
            ConsumerItem.AddAmountById("20007", -1);
        }
        if (Player.self.attribute.Multiplier == 2)
        {
            ConsumerItem.AddAmountById("20008", -1);
        }
	}
	public void closeNotTime(){
		moneyWarnPanel.SetActiveRecursively(false);
	}
	public void PlayToChoose()
	{
		choosePanel.SetActive (true);
		storePanel.SetActive (false);
	}
}
