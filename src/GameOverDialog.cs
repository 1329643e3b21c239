using System;
using System.Collections.Generic;
using Bejeweled;
using Bejeweled.Ads;
using Bejeweled.Bundles;
using Bejeweled.Content;
using Bejeweled.Gifting;
using Bejeweled.Meta;
using Bejeweled.Meta.Inventory;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Bejeweled.Analytics;

public abstract class GameOverDialog : Dialog
{
    [SerializeField]
    private TextMeshProUGUI scoreLabel;

    [SerializeField]
    private TextMeshProUGUI titleLabel;

    [SerializeField]
    private TextMeshProUGUI levelNumber;

    [SerializeField]
    private Animator animator;

#if LEVEL_OBJECTIVES
    [SerializeField]
    private ObjectiveStatusWidget objectiveStatusWidget;
#endif

    [SerializeField]
    private GameObject leaderBoardWidget;

    [SerializeField]
    private Button replayButton;

    private Animator leaderboardAnimator;

    protected IMetagame metagame;
    protected ILifeGate lifeGate;
    protected Bejeweled.Content.LevelDescription currentLevel;
    protected int score = 0;

    private int starCount = 0;

    protected Dictionary<IInventoryItem, int> lootAwards;

    private System.Action closeCallback;

    protected LossDescription lossReason;

    public abstract bool Won { get; }

    static public GameOverDialog Instance { get; private set;}
    
    public int StarCount { get { return starCount; } }


    private void Awake()
    {
        Instance = this;
    }

    public virtual void Start()
    {
        metagame = App.LocalPlayer.Metagame;
        lifeGate = metagame as ILifeGate;
        currentLevel = App.SceneNavigator.CurrentLevel;

        DialogStars dialogStars = GetComponent<DialogStars>();
        if (null != dialogStars && null != currentLevel)
        {
            dialogStars.Initialize(0);

            starCount = currentLevel.GetStarsEarned(score);

            dialogStars.AnimateStarsEarned(starCount);

            if (starCount == 3)
            {
                animator = GetComponent<Animator>();
                if(animator != null)
                {
                    animator.Play("Intro 0");
                }
            }
        }

        if (null != levelNumber)
        {
            if (App.SceneNavigator.CurrentLevel.levelType == Bejeweled.Meta.LevelType.DailyChallenge)
            {
                App.Instance.Localizer.UpdateTextWithString(levelNumber, string.Empty);
            }
            else
            {
                int levelNum = App.LocalPlayer.Metagame.GetDisplayIndexFromDescription(App.SceneNavigator.CurrentLevel, true);
                Dictionary<string, string> replacements = new Dictionary<string, string>();
                replacements["{LEVEL_NUMBER}"] = levelNum.ToString();
                App.Instance.Localizer.UpdateTextWithLocalizedString(levelNumber, "LevelNumber", replacements);
            }
        }

        Initialize();

#if LEADERBOARDS
        if (App.LocalPlayer.Metagame.AreWeOnTheMainCampaign())
        {
            var go = PerLevelLeaderBoardWidget.Create(leaderBoardWidget, currentLevel);
            if (starCount == 3)
            {
                leaderboardAnimator = go.GetComponent<Animator>();
                if (leaderboardAnimator != null)
                {
                    leaderboardAnimator.Play("CloudEntry_3Stars");
                }
            }

        }
#endif
#if SUPER_BOOSTS
        AssetBundleManager.Instance.UnloadAssetGroup(SuperBoostAssetGroup.Instance);
#endif
    }

    public virtual void OnDestroy()
    {
        if(closeCallback != null)
        {
            closeCallback();
            closeCallback = null;
        }
        Instance = null;
    }

    protected virtual void Initialize()
    {
        if (null != replayButton)
        {
            // Only show the replay button when there isn't only one play allowed for the campaign
            IMetagame metagame = App.LocalPlayer.Metagame;
            bool showReplayButton = !(metagame.ActiveCampaign.ResetProgressionOnLoss || metagame.ActiveCampaign.OnlyPlayCurrentStage);
            replayButton.gameObject.SetActive(showReplayButton);
        }
    }

    public void CloseThenReturnToMap(bool won)
    {
        CloseThenCallback(() => ReturnToMap(won));
    }

    protected void ReturnToMap(bool won)
    {
#if BACK_BUTTON
        BackButtonMonitor.Pause(true);
#endif
        metagame.MapFromEndOfLevel(won);        
    }

    public void CloseThenCallback(System.Action callback)
    {
        closeCallback = callback;
#if LEADERBOARDS
		ProfileDialog.CloseOpenProfile();
        PerLevelLeaderBoardWidget.Close(true);
#endif

        Close();
    }

    public Dictionary<IInventoryItem, int> GetLootAwards()
    {
        return lootAwards;
    }

    public static GameObject Create(GameObject template, string titleText, int score, Dictionary<IInventoryItem, int> lootAwards, LossDescription lossDescription)
    {
        GameObject go = DialogManager.Instance.ShowDialog(template);

        if (null != go)
        {
            GameOverDialog gameOverDialog = go.GetComponent<GameOverDialog>();

            if (null != gameOverDialog)
            {
				gameOverDialog.score = score;

                gameOverDialog.titleLabel.text = titleText;

                if (null != gameOverDialog.scoreLabel)
                {
                    gameOverDialog.scoreLabel.text = Bejeweled.App.Instance.Localizer.FormatNumber(score);
                }

                gameOverDialog.lootAwards = new Dictionary<IInventoryItem, int>(lootAwards);
                gameOverDialog.lossReason = lossDescription;
            }
        }

        return go;
    }
}
