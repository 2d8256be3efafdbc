/*
 * A king card that the player drags onto the board, or that the AI auto-plays, which then runs its
 * ability and melts away. Pressing lifts it onto the CanKaoRect layer and greys the screen, and
 * Update keeps it under the mouse. Releasing it above y -20 on the owner's turn activates it; any
 * other release snaps it back and asks the manager to re-lay the hand. Subclasses override Active
 * and call the base, which starts the melt, asks the manager to remove the king and destroys the
 * object. isnet picks CardManager or NetCardManage for every manager call and for gameData.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;




public class KingActive : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler,IPointerUpHandler,IPointerDownHandler
{
    KingInfo kInfo;
    /// <summary>
    /// Creates an empty KingInfo on first read, so callers never get null through this property.
    /// </summary>
    public KingInfo KInfo
    {
        get
        {
            if(kInfo==null)
            {
                kInfo = new KingInfo();
                return kInfo;
            }
            else
            {
                return kInfo;
            }
        }
    }
    EventSystem currentEvent;
    bool isMouseOn;
    RectTransform rectTransform;
    /// <summary>
    /// A screen-level layer that holds the card while it is dragged or auto-played. Start finds it
    /// by the CanKaoRect tag.
    /// </summary>
    RectTransform canKaoRect;
    /// <summary>
    /// The card's slot before its first press, where a rejected drop puts it back.
    /// </summary>
    RectTransform currentParent;
    /// <summary>
    /// isFollow means the card tracks the mouse. isHanding means activation has begun, which
    /// freezes the card and ignores further releases.
    /// </summary>
    bool isFollow;
    bool isHanding;
    Image image;
    /// <summary>
    /// Active copies this material for each activation, so the melt animation never changes the
    /// shared asset.
    /// </summary>
    public Material meltMaterial;
    /// <summary>
    /// Sent to the peer as kingactive:&lt;index&gt; when the card is played online.
    /// </summary>
    public int index;
    protected GameData gameData;
    /// <summary>
    /// Public switch: true routes gameData and the manager calls to NetCardManage instead of
    /// CardManager.
    /// </summary>
    public bool isnet;

    void Start()
    {
        canKaoRect = GameObject.FindGameObjectWithTag("CanKaoRect").GetComponent<RectTransform>();
        image = GetComponent<Image>();
        rectTransform = GetComponent<RectTransform>();
        if (!isnet)
        {
            gameData = MonoSingleton<CardManager>.Instance.gameData;
        }
        else
        {
            gameData = MonoSingleton<NetCardManage>.Instance.gameData;
        }
        isMouseOn = false;
        // InfoInit runs after gameData is set, so overrides may read it.
        InfoInit();
    }

    void Update()
    {
        // Following stops once activation begins, so the card stays where it was dropped while it
        // melts.
        if (isFollow&&!isHanding)
        {
            Vector2 pos;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(canKaoRect, Input.mousePosition, Camera.main, out pos);
            rectTransform.localPosition = pos;
        }
    }

    protected virtual void InfoInit()
    {
        
    }



    public virtual void Active()
    {

        MonoSingleton<AudioManager>.Instance.PlayAudio(3);
        MonoSingleton<MainCameraActive>.Instance.StopGrayMid();
        image.material = new Material(meltMaterial);
        StartCoroutine(meltCor());
    }

    IEnumerator meltCor()
    {
        // Ramps the shader float m from 0 by 0.05 every 0.02 s, which is about 21 steps or 0.42 s,
        // then destroys the card.
        float m = 0;
        Material mat = image.material;
        mat.SetFloat("m",m);
        // Removal is requested before the animation starts, so the manager drops the king while it
        // is still visibly melting.
        if (isnet)
        {
            MonoSingleton<NetCardManage>.Instance.AskRemoveKing(gameObject, kInfo.player);
        }
        else
        {
            MonoSingleton<CardManager>.Instance.AskRemoveKing(gameObject, kInfo.player);
        }
        while (m<=1)
        {
            mat.SetFloat("m", m);
            m += 0.05f;
            yield return new WaitForSeconds(0.02f);
        }
        Destroy(gameObject);
    }

    public virtual void OnPointerDown(PointerEventData e)
    {
        // Recorded only once, so every return goes to the card's original slot.
        if (currentParent == null)
        {
            currentParent = (RectTransform)rectTransform.parent;
        }
        Vector2 pos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(canKaoRect, e.position, Camera.main, out pos);
        // Reparenting lets the card draw above the hand and be placed in canKaoRect's local
        // coordinates.
        rectTransform.SetParent(canKaoRect);
        rectTransform.localPosition = pos;
        isFollow = true;
        MonoSingleton<MainCameraActive>.Instance.StartGrayMid();

    }
    public virtual void OnPointerUp(PointerEventData e)
    {
        // Once activation has started, another release must not activate the card again.
        if(isHanding)
        {
            return;
        }

        Vector2 pos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(canKaoRect, Input.mousePosition, Camera.main, out pos);
        // Accepted only above y -20 in canKaoRect space, while dragging, on the owner's turn and
        // not during dealing. For example, a release at y 30 on player1's turn activates a player1
        // king.
        if (pos.y > -20&&isFollow&&gameData.currentPlayer==kInfo.player&&!gameData.isDealing)
        { 
            // A fault buff on the owner cancels the drop with a sound and a message, and the card
            // snaps back the same way a rejected drop does.
            if (kInfo.player == PlayerEnum.player1 && gameData.player1.buffs.Contains(BuffEnum.fault) || kInfo.player == PlayerEnum.player2 && gameData.player2.buffs.Contains(BuffEnum.fault))
            {
                MonoSingleton<AudioManager>.Instance.PlayAudio(6);
                MonoSingleton<UIManager>.Instance.messageShowUIRootActive.message_down.Show("发生故障！");
                isFollow = false;
                rectTransform.SetParent(currentParent);
                rectTransform.localPosition = Vector2.zero;
                MonoSingleton<MainCameraActive>.Instance.StopGrayMid();
                if (!isnet)
                {
                    MonoSingleton<CardManager>.Instance.AdjustKing(kInfo.player);
                }
                else
                {
                    MonoSingleton<NetCardManage>.Instance.AdjustKing(KInfo.player);
                }
                return;
            }
            // Set before Active, so Update and any further release leave the card alone.
            isHanding = true;
            if(isnet)
            {
                // Online, the peer is told which card index was played, and the NetCardManage mask
                // object is shown.
                MonoSingleton<NetManager>.Instance.SendMessage(new NetData(NetEnum.active, "kingactive:"+index.ToString()));
                MonoSingleton<NetCardManage>.Instance.mask.SetActive(true);
            }
            Active();
        }
        else
        {
            // Rejected drop: return the card to its saved slot, clear the grey screen and let the
            // manager re-lay the owner's kings.
            isFollow = false;
            rectTransform.SetParent(currentParent);
            rectTransform.localPosition = Vector2.zero;
            MonoSingleton<MainCameraActive>.Instance.StopGrayMid();
            if (!isnet)
            {
                MonoSingleton<CardManager>.Instance.AdjustKing(kInfo.player);
            }
            else
            {
                MonoSingleton<NetCardManage>.Instance.AdjustKing(KInfo.player);
            }

        }
    }

    public virtual void OnPointerEnter(PointerEventData e)
    {
        isMouseOn = true;
    }
    public virtual void OnPointerExit(PointerEventData e)
    {
        isMouseOn = false;
    }

    public void AutoPop(AI a)
    {
        // A player2 king carrying fault is not auto-played, and KingDoneCallBack is not called in
        // that case.
        if(kInfo.player==PlayerEnum.player2&&gameData.player2.buffs.Contains(BuffEnum.fault))
        {
            return;
        }
        StartCoroutine(autoPopCor(a));
    }

    IEnumerator autoPopCor(AI a)
    {
        // Flips to the face side. The card rotates -20 degrees every 0.02 s until y is at most 90
        // (from 180: 160, 140, 120, 100, 80), takes the face sprite, then keeps rotating until y
        // reaches 0 or wraps past 180 (60, 40, 20, 0).
        while(transform.rotation.eulerAngles.y > 90)
        {
            transform.Rotate(new Vector3(0, 90, 0), -20);
            yield return new WaitForSeconds(0.02f);
        }
        // The sprite index comes from KingBaseData.StringToInt applied to the king's active
        // string.
        image.sprite = MonoSingleton<UIManager>.Instance.kingSprites[KingBaseData.StringToInt(KInfo.active)];
        while (transform.rotation.eulerAngles.y > 0 && transform.rotation.eulerAngles.y < 180)
        {
            transform.Rotate(new Vector3(0, 90, 0), -20);
            yield return new WaitForSeconds(0.02f);
        }
        transform.SetParent(canKaoRect);
        // Glides to the centre of canKaoRect, covering 20% of the remaining distance every 0.02 s
        // until within 1 unit.
        while(Vector2.Distance(transform.localPosition,Vector2.zero)>1)
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, Vector3.zero, 0.2f);
            yield return new WaitForSeconds(0.02f);
        }
        // Active runs before the AI callback, so the AI resumes once the melt has started.
        Active();
        if(a!=null)
        {
            a.KingDoneCallBack();
        }
        // In any online mode, the peer is told that the auto-played king is done.
        if (MonoSingleton<NetManager>.Instance.curNetModeEnum != NetModeEnum.none)
        {
            MonoSingleton<NetManager>.Instance.SendMessage(new NetData(NetEnum.back, "kingactivedone"));
        }
    }
}
