/*
 * Keeps a decorative circle animated on the home screen. Every 5 to 10 seconds it rebuilds the
 * circle with a random ball colour and a random level from 5 to 14, which it writes into
 * GameController as the current level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CircleInHome : MonoBehaviour
{
    private void Start()
    {
        StartCoroutine(IECircleInHome());
    }
    [SerializeField]
    Circle myCircle;
    IEnumerator IECircleInHome()
    {
        myCircle.DeActiveCoin();
        UtilsGame.colorCircleBall = ColorController.s_Instance.GetRandomColorCircleDTO();
        GameController.s_Instance.currentLevel = GameConfig.s_Instance.GetLevel(Random.Range(5, 15));
        float rdTimeWait = Random.Range(5f, 10f);
        myCircle.CreateCircle(ColorController.s_Instance.GetMainColorDTO());
        yield return new WaitForSeconds(rdTimeWait);
        StartCoroutine(IECircleInHome());
    }
}
