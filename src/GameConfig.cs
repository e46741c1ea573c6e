/*
 * Builds Level settings. GetLevel scales ball count, paint count and gravity with the level
 * number, while GetLevelBonus rolls a short random level. Both return a fresh Level with
 * currentBallDone at 0.
 */
using UnityEngine;

public class GameConfig : SingletonOneScene<GameConfig>
{
    public Level GetLevelBonus()
    {
        var level = new Level();
        level.currentBallDone = 0;
        level.countBallToNextLevel = Random.Range(1, 5);
        level.maxSpeed = 100;
        level.maxGravity = Random.Range(5f, 10f);
        level.minTimeChangeGravity = 2;
        level.maxTimeChangeGravity = 5;
        return level;
    }

    public Level GetLevel(int level)
    {
        var level_data = new Level();
        level_data.currentBallDone = 0;
        level_data.countBallToNextLevel = level + 1;
        level_data.countBallToNextLevel = Mathf.Clamp(level_data.countBallToNextLevel, 1, 11);
        // Integer Random.Range excludes its upper bound. Level 5 gives 6, then 3 to 5. Level 0
        // gives a range of -2 to 0, which the next clamp lifts to 1.
        level_data.countBallToNextLevel = Random.Range(level_data.countBallToNextLevel - 3, level_data.countBallToNextLevel);
        level_data.countBallToNextLevel = Mathf.Clamp(level_data.countBallToNextLevel, 1, 10);

        if (level < 3)
        {
            level_data.numberPaintInCircle = Random.Range(1, 4);
        }
        else
        {
            level_data.numberPaintInCircle = Random.Range(3, 7);
        }

        level_data.maxSpeed = 200;
        // Grows linearly with the level: level 3 gives 6.
        level_data.maxGravity = (level + 1) * 1.5f;
        level_data.minTimeChangeGravity = 2;
        level_data.maxTimeChangeGravity = 5;
        return level_data;
    }
}

[System.Serializable]
public class Level
{
    public int currentBallDone;
    public int countBallToNextLevel;
    public int numberPaintInCircle;
    public float maxSpeed;
    public float maxGravity;
    public float minTimeChangeGravity;
    public float maxTimeChangeGravity;
}
