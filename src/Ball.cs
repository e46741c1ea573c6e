/*
 * Moves a ball straight up along its local y axis once the player clicks outside the UI, then
 * resolves what it hits. Hitting an empty paint colours it and calls GameController.ActionBall.
 * Hitting an already coloured paint flashes the circle red, then ends the round or starts the
 * bonus game. Touching a coin counts it once. After either paint outcome the ball destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ball : MonoBehaviour
{
    public SpriteRenderer mySprite;
    [SerializeField]
    private float speedMove = 10;
    private bool isStart;
    private ColorCircleDTO colorDTO;
    private bool isCollision;
    private bool isShoot;
    private bool isCollisionCoin;
    public bool ISCOLLISION
    {
        get { return isCollision; }
        set { isCollision = value; }
    }
    private void Start()
    {

    }
    public void CreateBall(ColorCircleDTO dto)
    {
        // The sprite index comes from the player's saved ball choice in DataGame.
        mySprite.sprite = GamePlayManager.s_Instance.lstSpriteBall[DataGame.s_Instance.IDBallSelect];
        DeActiveColliderBall();
        ISCOLLISION = false;
        // If a click sets isShoot within the first 0.025 s, ActiveShoot clears it again.
        Invoke("ActiveShoot", 0.025f);
        isCollisionCoin = false;
        SetStart(true);
        SetColor(dto);

        // The collider stays off for 0.2 s after creation, so no hit or coin pickup is registered
        // before then.
        Invoke("ActiveColliderBall", 0.2f);
    }
    private void ActiveShoot()
    {
        isShoot = false;
    }
    private void DeActiveColliderBall()
    {
        GetComponent<CircleCollider2D>().enabled = false;
    }
    private void ActiveColliderBall()
    {
        GetComponent<CircleCollider2D>().enabled = true;
    }
    public ColorCircleDTO GetColorDTO()
    {
        return colorDTO;
    }
    public void SetColor(ColorCircleDTO dto)
    {
        colorDTO = dto;
        mySprite.color = dto.colorMain;
    }
    public void SetStart(bool b)
    {
        isStart = b;
    }
    private void Update()
    {
        if (isStart && Input.GetMouseButtonDown(0) && !UtilsGame.CheckTouchUI())
        {
            isShoot = true;
        }
        if (isShoot)
        {
            Shoot();
        }
    }
    void Shoot()
    {
        transform.Translate(Vector3.up * speedMove * Time.deltaTime);
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {

        // Any collision stops movement, not only paint hits.
        isShoot = false;
        // ISCOLLISION ensures that only the first paint contact is handled for this ball.
        if (collision.gameObject.tag == "Paint" && !ISCOLLISION)
        {
            var paint = collision.gameObject.GetComponent<Paint>();

            if (paint.status == Paint.TypePaint.NoColor)
            {
                SoundControl.s_Instance.PlaySoundFX(CATEGORYSOUND.Bubble);
                ISCOLLISION = true;
                paint.objEffect.gameObject.GetComponent<SpriteRenderer>().color = GetColorDTO().colorMain;
                paint.objEffect.gameObject.SetActive(true);
                paint.TestPunch();
                StartCoroutine(InvokeChangeColor(paint));
                paint.status = Paint.TypePaint.HaveColor;
                // Only the renderer is hidden here; the object lives on until InvokeChangeColor
                // destroys it.
                GetComponent<SpriteRenderer>().enabled = false;
            }
            else if (paint.status == Paint.TypePaint.HaveColor)
            {
                ISCOLLISION = true;
                SoundControl.s_Instance.PlaySoundFX(CATEGORYSOUND.Fail);
                GetComponent<SpriteRenderer>().enabled = false;
                paint.colorCircle.SetColor(ColorController.s_Instance.GetColorRed());
                StartCoroutine(InvokeGameOver(paint));
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // isCollisionCoin limits each ball to one coin, even if it passes several.
        if (!isCollisionCoin && collision.gameObject.tag == "Coin")
        {
            isCollisionCoin = true;
            SoundControl.s_Instance.PlaySoundFX(CATEGORYSOUND.Coin);
            collision.gameObject.SetActive(false);
            GamePlayManager.s_Instance.COIN++;
        }
    }
    IEnumerator InvokeGameOver(Paint p)
    {
        yield return new WaitForSeconds(0.25f);
        p.colorCircle.SetColor(ColorController.s_Instance.GetMainColorDTO());

        // Once eight or more circles have been created, a failure resets the counter and leads to
        // the bonus game instead of ending the game.
        if (UtilsGame.countCircleCreate >= 8)
        {
            UtilsGame.countCircleCreate = 0;

            GameController.s_Instance.GotoBonusGame();
        }
        else
        {
            GamePlayManager.s_Instance.GameOver();
        }
        Destroy(this.gameObject);
    }
    IEnumerator InvokeChangeColor( Paint p)
    {
        // The ball colour is read before ActionBall runs, so the paint gets the colour in effect
        // at impact even if that call changes it.
        var dtoBall = UtilsGame.colorCircleBall;
        GameController.s_Instance.ActionBall();
        yield return new WaitForSeconds(0.2f);
        p.objEffect.gameObject.SetActive(false);
        p.colorCircle.SetColor(dtoBall);
        Destroy(this.gameObject);
    }
}
