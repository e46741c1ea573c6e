/*
 * Spins the object around its z axis while rotation is on, and keeps re-rolling spin speed,
 * acceleration, duration and direction from the limits of the current level held by
 * GameController. StartRotate must run first, because it turns rotation on and also caches the
 * level that AIRotate reads every frame.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class AutoRotate : MonoBehaviour
{
    bool isRotate;
    Level level;
    [SerializeField]
    float timeChange;
    [SerializeField]
    private float speedRotate = 10;
    [SerializeField]
    private float gravityRotate = 1;
    [SerializeField]
    private int directionRotate = 1;
    private Vector3 vRotate = Vector3.zero;

    private float timeSetSpeedOld;
    private bool isSetSpeed;
    public void StartRotate()
    {
        level = GameController.s_Instance.currentLevel;
        isRotate = true;
        SetVRotate(speedRotate, directionRotate);
    }
    public void SetVRotate(float speed, int dir)
    {
        speedRotate = speed;
        directionRotate = dir;
        vRotate = new Vector3(0, 0, this.speedRotate * directionRotate);
    }
    private void Update()
    {
        if (isRotate)
        {
            // Speed and direction are read fresh each frame, so values changed by AIRotate take
            // effect on the next Update.
            vRotate = new Vector3(0, 0, this.speedRotate * this.directionRotate);
            transform.Rotate(vRotate * Time.deltaTime);
            AIRotate();
        }
    }
    void AIRotate()
    {
        if (!isSetSpeed)
        {
            speedRotate = UnityEngine.Random.Range(0f, level.maxSpeed);
            gravityRotate = UnityEngine.Random.Range(0f, level.maxGravity);
            timeChange = UnityEngine.Random.Range(level.minTimeChangeGravity, level.maxTimeChangeGravity);
            if (UnityEngine.Random.Range(0, 2) == 1)
            {
                directionRotate = 1;
            }
            else
            {
                directionRotate = -1;
            }
            isSetSpeed = true;
        }
        // Lerp with t 0.1 adds a tenth of the step. For example, gravity 2 at 0.02 s per frame
        // raises the speed by 0.004 per frame.
        speedRotate = Mathf.Lerp(speedRotate, speedRotate + gravityRotate * Time.deltaTime, 0.1f);
        if (Time.time > timeSetSpeedOld + timeChange)
        {
            timeSetSpeedOld = Time.time;
            isSetSpeed = false;
        }


    }
}
