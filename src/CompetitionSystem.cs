/*
 * Runs a kill race between the player and AI competitors. Start activates and places this level's
 * competitors (MaxKill mode only), then adds the player and every object tagged "competitor" to
 * AllCompetitors. It also reads the target score from a table indexed by episode and level, and
 * logs a level-start analytics event for the current mode. Other code calls AddScoreTo when a
 * racer scores. That adds a point, spawns an enemy through QuestModeManager, and, when a new top
 * score reaches requiredScore, ends the level once as a win or a loss. In MaxKill mode the
 * leaderboard rows are redrawn every frame.
 */
using UnityEngine;
using System.Collections.Generic;


public class CompetitionSystem : MonoBehaviour
{
    [System.Serializable]
    public class PlayerSystem
    {
        public GameObject Player;
        public int Score;
    }


    /// <summary>
    /// Each entry is one level's competitor count, indexed by UserPrefs.currentLevel; the inspector
    /// slider keeps each entry between 1 and 4.
    /// </summary>
    [Range(1, 4)]
    public int[] CompetitorInEachLevel;
    public GameObject CompetitorHead;
    public GameObject LeaderBoard;
    /// <summary>
    /// Filled at Start with the player first, then each active competitor; list order is also the
    /// leaderboard row order.
    /// </summary>
    public List<PlayerSystem> AllCompetitors;
    public int requiredScore;
    private bool isLevelComplete;
    private GameObject topScorer;
    /// <summary>
    /// Highest score so far; it starts at 0, so the leaderboard stays all white until someone
    /// scores.
    /// </summary>
    public int topScore;

    // Use this for initialization
    void Start()
    {
        // Competitors must be activated before FindAndSetAllCompetitors runs, because tag lookup
        // finds only active objects; SetPlayer runs before that lookup so the player lands in row
        // 0.
        SetCompetitorActive();
        SetPlayer();
        FindAndSetAllCompetitors();
        // Episode is 1-based and level 0-based here: episode 1, level 0 reads entry [0, 0].
        requiredScore = Constants.totalFoodPerLevel[UserPrefs.currentEpisode - 1, UserPrefs.currentLevel];
        if (Variables._gameMode.Equals(GameManager.GameMode.MaxKill))
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Gameplay:QuestMode:LevelStart" + (UserPrefs.currentLevel + 1));
            LeaderBoard.SetActive(true);
            ScoreCard();
            UpdateScoreCard();
        }
        else if (Variables._gameMode.Equals(GameManager.GameMode.CAREER))
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Gameplay:CareerMode:LevelStart" + (UserPrefs.currentLevel + 1));
            LeaderBoard.SetActive(false);
        }
        else
        {
            LeaderBoard.SetActive(false);
            if (SingeltonBase<GameManager>.Instance.isVREnabled)
            {
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Gameplay:VRMode:LevelStart");
            }
            else
            {
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Gameplay:MassacreMode:LevelStart");
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Variables._gameMode.Equals(GameManager.GameMode.MaxKill))
        {
            UpdateScoreCard();
        }
    }

    /// <summary>
    /// Sets the active competitor count.
    /// </summary>
    void SetCompetitorActive()
    {
        if (Variables._gameMode.Equals(GameManager.GameMode.MaxKill))
        {
            CompetitorHead.SetActive(true);
            // The spawn group is named "L n" with n = currentLevel + 1. Competitor i takes the
            // position of that group's child i and the group's rotation, so level 0 with a count
            // of 2 uses children 0 and 1 of "L 1".
            for (int i = 0; i < CompetitorInEachLevel[UserPrefs.currentLevel]; i++)
            {
                Vector3 _position = GameObject.Find("L " + (UserPrefs.currentLevel + 1)).transform.GetChild(i).transform.position;
                CompetitorHead.transform.GetChild(i).transform.localEulerAngles = GameObject.Find("L " + (UserPrefs.currentLevel + 1)).transform.localEulerAngles;
                CompetitorHead.transform.GetChild(i).transform.position = _position;
                CompetitorHead.transform.GetChild(i).gameObject.SetActive(true);
            }
        }
           
    }

    /// <summary>
    /// Finds all competitors and sets to leader board.
    /// </summary>
    void FindAndSetAllCompetitors()
    {
        GameObject[] _allCompetitors = GameObject.FindGameObjectsWithTag("competitor");
        foreach (GameObject _competitor in _allCompetitors)
        {
            PlayerSystem _player = new PlayerSystem();
            _player.Player = _competitor;
            _player.Score = 0;
            AllCompetitors.Add(_player);
        }
    }

    /// <summary>
    /// Sets the player.
    /// </summary>
    void SetPlayer()
    {
        PlayerSystem _player = new PlayerSystem();
        _player.Player = GameObject.FindWithTag("Player");
        _player.Score = 0;
        AllCompetitors.Add(_player);
    }

    /// <summary>
    /// Adds the score to the competitor.
    /// </summary>
    /// <param name="obj">Object.</param>
    public void AddScoreTo(GameObject obj)
    {
        foreach (PlayerSystem _player in AllCompetitors)
        {
            // Racers are matched by name, so each needs a distinct GameObject name.
            if (_player.Player.name.Equals(obj.name))
            {
                _player.Score++;
                // Every point scored spawns a new enemy through the QuestModeManager on this
                // object.
                gameObject.GetComponent<QuestModeManager>().SpawnEnemy();
                // Strictly greater, so a tie leaves the earlier leader in topScorer.
                if (topScore < _player.Score)
                {
                    topScore = _player.Score;
                    topScorer = _player.Player;
                    // Completion is checked only when the top score rises, so the level ends on
                    // the first racer to reach requiredScore.
                    LevelCompleteCheck();
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Checks the level complete.
    /// </summary>
    void LevelCompleteCheck()
    {
        // The latch makes the win or fail result fire at most once.
        if (!isLevelComplete)
        {
            // Exact equality: with requiredScore 5, the check passes when the top score goes from
            // 4 to 5.
            if (requiredScore == topScore)
            {
                {
                    // The player wins only if the leader's name matches the player's; if any
                    // competitor gets there first, the level fails.
                    if (topScorer.name == GameObject.FindWithTag("Player").name)
                    {
                        youWinPopup();
                    }
                    else
                    {
                        youFailPopup();
                    }
                    isLevelComplete = true;
                }
            }
        }
    }


    /// <summary>
    /// Reports the win, then freezes each active competitor by disabling its Animator and
    /// NavMeshAgent.
    /// </summary>
    void youWinPopup(){
        GameObject.FindWithTag("Manager").GetComponent<GameOverManager>().LevelComplete();
        GameObject[] allComps = GameObject.FindGameObjectsWithTag("competitor");
        foreach(GameObject obj in allComps){
            obj.GetComponent<Animator>().enabled = false;
            obj.GetComponent<UnityEngine.NavMeshAgent>().enabled = false;
        }
    }

    /// <summary>
    /// Reports the failure, then freezes competitors the same way as on a win.
    /// </summary>
    void youFailPopup()
    {
        GameObject.FindWithTag("Manager").GetComponent<GameOverManager>().LevelFail();
        GameObject[] allComps = GameObject.FindGameObjectsWithTag("competitor");
        foreach (GameObject obj in allComps)
        {
            obj.GetComponent<Animator>().enabled = false;
            obj.GetComponent<UnityEngine.NavMeshAgent>().enabled = false;
        }
    }

    void ScoreCard()
    {
        LeaderBoard.transform.GetChild(0).gameObject.SetActive(true);
        // Row 0 (the player) is always shown. Competitor rows 1 up to the level's count are shown,
        // capped at 3, so a count of 4 still shows only rows 1 to 3.
        for (int i = 1; i < CompetitorInEachLevel[UserPrefs.currentLevel] + 1; i++)
        {
            if (i <= 3)
            {
                LeaderBoard.transform.GetChild(i).gameObject.SetActive(true);
            }
        }
        UpdateScoreCard();
    }

    void UpdateScoreCard()
    {
        // Rows follow list order, not score order.
        int row = 0;
        foreach (PlayerSystem _player in AllCompetitors)
        {
            // Only four leaderboard rows are filled, so entries past the fourth are skipped.
            if (row >= 4)
            {
                return;
            }
            // Every racer tied with the top score turns green; while topScore is 0, all rows stay
            // white.
            if (_player.Score >= topScore && topScore != 0)
            {
                LeaderBoard.transform.GetChild(row).FindChild("Position").GetComponent<UnityEngine.UI.Text>().color = Color.green;
                LeaderBoard.transform.GetChild(row).FindChild("Name").GetComponent<UnityEngine.UI.Text>().color = Color.green;
                LeaderBoard.transform.GetChild(row).FindChild("Kills").GetComponent<UnityEngine.UI.Text>().color = Color.green;
            }
            else
            {
                LeaderBoard.transform.GetChild(row).FindChild("Position").GetComponent<UnityEngine.UI.Text>().color = Color.white;
                LeaderBoard.transform.GetChild(row).FindChild("Name").GetComponent<UnityEngine.UI.Text>().color = Color.white;
                LeaderBoard.transform.GetChild(row).FindChild("Kills").GetComponent<UnityEngine.UI.Text>().color = Color.white;
            }
            // Position is the row's sibling index plus one, so it shows row order rather than
            // rank.
            LeaderBoard.transform.GetChild(row).FindChild("Position").GetComponent<UnityEngine.UI.Text>().text = "#" + (LeaderBoard.transform.GetChild(row).GetSiblingIndex() + 1);
            LeaderBoard.transform.GetChild(row).FindChild("Name").GetComponent<UnityEngine.UI.Text>().text = _player.Player.name;
            // Kills read as score over target, for example "3/10".
            LeaderBoard.transform.GetChild(row).FindChild("Kills").GetComponent<UnityEngine.UI.Text>().text = _player.Score + "/" + requiredScore;
            ++row;
        }
    }
}
