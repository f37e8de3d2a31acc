/*
 * Persistent singleton that tracks which scene is active, switches between title, main and ranking
 * scenes on pad input, and keeps the score table across loads. Each frame GameLoop reads the scene
 * flags. In the main scene it suspends the players' control scripts while inCoroutine is true and
 * restores them when it clears. When isEndOfMain is raised, it takes the player's HP as the score,
 * files it into scores and loads the ranking scene. The Go methods set the flags before loading,
 * so the next frame already runs the new scene's branch.
 */
using UnityEngine;
using System.Collections.Generic;
using GamepadInput;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake; later copies destroy their own object, so one manager survives scene
    /// loads.
    /// </summary>
    public static GameManager instance;

    [SerializeField]
    int rankingMaxRange;

    public bool inMainScene;
    public bool inCoroutine = false;
    public bool isEndOfMain = false;
    public bool inTitleScene;
    public bool inRankingScene;

    public bool isAtGoal;

    public bool isTimeup;

    public List<int> scores;


    float startWait = 2f;
    float endWait = 2f;
    int currentScore;
    List<MonoBehaviour> heldControls = new List<MonoBehaviour>();

    public Vector3 CharacterInitPosition;
    


    Text centerUI;

    // Use this for initialization
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }

        scores = new List<int>();

        inCoroutine = false;
        isEndOfMain = false;
        scores.Add(111);
        scores.Add(2222);
        scores.Add(3333);
        scores.Add(4444);
        scores.Add(5555);
    }



    // Update is called once per frame
    void Update()
    {
        GameLoop();

    }



    void GameLoop()
    {
        GamepadState state = GamePad.GetState(GamePad.Index.Any);

        // Back on any pad or Escape quits from any scene.
        if (state.Back || Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }

        if (inTitleScene)
        {
            if (GamePad.GetButtonDown(GamePad.Button.Start, GamePad.Index.Any))
            {
                GoToMainScene();
            }
        }

        if (inMainScene)
        {
            if (inCoroutine)
            {
                DisablePlayerControl();
            }
            else
            {
                // バナーが消えたら、止めていた操作を戻す
                foreach (MonoBehaviour control in heldControls)
                {
                    control.enabled = true;
                }
                // DisablePlayerControl only takes scripts that are still enabled, so the list gets
                // no duplicates while the flag stays set, and clearing it means each script is
                // re-enabled once.
                heldControls.Clear();
            }

            if (isEndOfMain)
            {
                // Cleared before saving so the score is filed once per round.
                isEndOfMain = false;
                // The round's score is the player's HP.
                currentScore = GameObject.FindWithTag("Player").GetComponent<CharacterStatus>().HP;
                SaveScore();
                GoToRankingScene();
            }
        }

        if (inRankingScene)
        {
            if (GamePad.GetButtonDown(GamePad.Button.Start, GamePad.Index.Any))
            {
                GoToTitleScene();
            }
        }
    }

    void ResetAllStatus()
    {
        isAtGoal = false;
        isTimeup = false;
    }

	// READY, GO, FINISH の表示中は、両プレイヤーの操作スクリプトを止める
	void DisablePlayerControl()
	{
		foreach (MonoBehaviour control in FindObjectsOfType<MonoBehaviour>())
		{
			if (control.enabled && (control is PlayerControl || control is PlayerControlScript || control is Jump || control is Player2Control))
			{
				control.enabled = false;
				heldControls.Add(control);
			}
		}
	}

    void SaveScore()
    {
        // The first pass compares currentScore with scores[0] and resets it to 0 either way; for
        // example, HP 500 against a leading 111 is inserted at index 0, and with rankingMaxRange 5
        // the sixth entry is dropped from the end.
        for (int i = 0; i < scores.Count; i++)
        {
            if (currentScore > scores[i])
            {
                scores.Insert(0, currentScore);
                if (scores.Count > rankingMaxRange)
                {
                    scores.RemoveAt(scores.Count - 1);
                }
                currentScore = 0;
            }
            else
            {
                currentScore = 0;
            }
        }

    }


    public void GoToMainScene()
    {
        ResetAllStatus();
        inMainScene = true;
        inRankingScene = false;
        inTitleScene = false;

        SceneManager.LoadScene("Main");
    }


    public void GoToTitleScene()
    {
        ResetAllStatus();
        inMainScene = false;
        inRankingScene = false;
        inTitleScene = true;
        SceneManager.LoadScene("Title");

    }

    public void GoToRankingScene()
    {
        inMainScene = false;
        inRankingScene = true;
        inTitleScene = false;
        SceneManager.LoadScene("Ranking");
    }


}
