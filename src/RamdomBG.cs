/*
 * Shows a randomly chosen background sprite on start; because the integer upper bound is
 * exclusive, any index in the list can be picked.
 */
using System.Collections.Generic;
using UnityEngine;

public class RamdomBG : MonoBehaviour
{
    public SpriteRenderer myRenderer;
    [SerializeField]
    public List<Sprite> lstSpriteBG = new List<Sprite>();


    private void Start()
    {
        RandomBG();
    }
    private void RandomBG()
    {
        int id = Random.Range(0, lstSpriteBG.Count);
        myRenderer.sprite = lstSpriteBG[id];
    }


}
