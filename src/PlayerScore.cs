/*
 * Holds a running score, reports each change through onScoreAdded, and fires onVictoryReached when
 * AddScore crosses victoryScore.
 */
using UnityEngine;
using UnityEngine.Events;

public class PlayerScore : MonoBehaviour {

    [System.Serializable]
    public class ScoreAddedEvent : UnityEvent<int, int> { }
    public ScoreAddedEvent onScoreAdded;

    public UnityEvent onVictoryReached;

    public int victoryScore = 100;

    int mScore = 0;

    public int Score
    {
        get
        {
            return mScore;
        }
    }

    public void AddScore(int score)
    {
        mScore += score;
        onScoreAdded.Invoke(mScore, score);

        // Fires only on the crossing: with victoryScore 100, going from 90 by 15 fires, but going
        // from 105 by 5 does not.
        if (mScore >= victoryScore && (mScore - score) < victoryScore)
        {
            onVictoryReached.Invoke();
        }
    }

    public void UpdateScore(int score)
    {
        mScore = score;
        onScoreAdded.Invoke(mScore, score);
    }
}
