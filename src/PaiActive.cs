/*
 * Pop or StartMove put the card in the pop state, and Update then eases it toward target_pos each
 * frame until it arrives. Recover sends it to the owner's pile and flips it face down; that flip
 * sets pop again, so the card slides to its new spot. The face is a child transform that is found
 * by name and shown or hidden mid-flip. The card's number lives in a PaiInfo that is rebuilt from
 * num on every enable.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// A number card on the table: moves toward target_pos while popped and flips between face and
/// back.
/// </summary>
public class PaiActive : MonoBehaviour {
    PaiInfo paiInfo;
    PaiStateEnum state;
    Vector3 target_pos;
    /// <summary>
    /// The fraction of the remaining distance covered each frame. At 0.1, a 100-unit gap becomes
    /// 90, then 81, and falls below 0.0001 after about 132 frames.
    /// </summary>
    float speed = 0.1f;
    public int num;
    /// <summary>
    /// The face child: the last child in GetComponentsInChildren order whose name differs from this
    /// object's.
    /// </summary>
    Transform son ;
    private void OnEnable()
    {
        // Rebuilt from num whenever the card is enabled, so any value set by ChangeNum is replaced
        // at that point.
        paiInfo = new PaiInfo(num);
        state = PaiStateEnum.normal;
    }

    void Update () {
		if(state==PaiStateEnum.pop)
        {
            Move();
        }
	}

    Material m;

    public void ChangeNum(int tarNum)
    {
        paiInfo.num = tarNum;
    }

    public void Pop(Vector3 begin ,Vector3 target)
    {
        state = PaiStateEnum.pop;
        // The card jumps to begin, and Update then eases it toward target.
        transform.position =begin;
        target_pos = target;
        // The face child is looked up once and cached. Hide and OverTurnToBackCor run the same
        // lookup.
        if(son==null)
        {
            foreach(Transform trans in GetComponentsInChildren<Transform>())
            {
                if(trans.name!=this.gameObject.name)
                {
                    son = trans;
                }
            }
        }
    }

    void Move()
    {
        // Arrives when within 0.0001 units, and stops moving from the next frame.
        if (Vector2.Distance(transform.localPosition, target_pos) <= 0.0001f)
        {
            state = PaiStateEnum.normal;
        }
        transform.localPosition=Vector3.Lerp(transform.localPosition,target_pos,speed);
    }

    public void StartMove(Transform t)
    {
        // Reparents the card to t and aims it at t's origin, so it slides into the new parent's
        // centre.
        transform.SetParent(t);
        state = PaiStateEnum.pop;
        target_pos = Vector3.zero;
    }

    public void Recover(PlayerEnum player)
    {
        
        // The target shifts 100 units right and is used in the new parent's space once the back
        // flip sets pop again.
        target_pos += new Vector3(100, 0, 0);
        if (player == PlayerEnum.player1)
        {
            transform.SetParent(MonoSingleton<UIManager>.Instance.paiDown[0]);
        }
        else
        {
            transform.SetParent(MonoSingleton<UIManager>.Instance.paiUp[0]);
        }
        OverTurnToBack();
    }

    public void Hide()
    {
        if (son == null)
        {
            foreach (Transform trans in GetComponentsInChildren<Transform>())
            {
                if (trans.name != this.gameObject.name)
                {
                    son = trans;
                }
            }
        }
        // Snaps the card to y 180 with the face hidden, which is the pose OverTurnToFace expects
        // to start from.
        gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        son.gameObject.SetActive(false);
    }


    public void OverTurnToFace()
    {
        StartCoroutine(OverTurnToFaceCor());
    }

    public void OverTurnToBack()
    {
        StartCoroutine(OverTurnToBackCor());
    }

    IEnumerator OverTurnToFaceCor()
    {
        // From 180, the steps 160, 140, 120, 100, 80 reveal the face at y 80, then 60 down to 0.
        // The final snap clears any rounding left by the steps.
        while (transform.rotation.eulerAngles.y > 90)
        {
            transform.Rotate(new Vector3(0, 90, 0), -20);
            yield return new WaitForSeconds(0.02f);
        }
        son.gameObject.SetActive(true);
        while (transform.rotation.eulerAngles.y > 0 && transform.rotation.eulerAngles.y<180)
        {
            transform.Rotate(new Vector3(0, 90, 0), -20);
            yield return new WaitForSeconds(0.02f);
        }
        transform.rotation = Quaternion.Euler(Vector3.zero);
    }

    IEnumerator OverTurnToBackCor()
    {
        // From 0, the +20 steps 20 to 100 hide the face, then 120 to 200 finish the turn, and pop
        // resumes movement toward target_pos.
        while (transform.rotation.eulerAngles.y <90)
        {
            transform.Rotate(new Vector3(0, 90, 0), 20);
            yield return new WaitForSeconds(0.02f);
        }
        if(son==null)
        {
            foreach (Transform trans in GetComponentsInChildren<Transform>())
            {
                if (trans.name != this.gameObject.name)
                {
                    son = trans;
                }
            }
        }
        son.gameObject.SetActive(false);
        while (transform.rotation.eulerAngles.y<=180)
        {
            transform.Rotate(new Vector3(0, 90, 0), 20);
            yield return new WaitForSeconds(0.02f);
        }
        state = PaiStateEnum.pop;
    }

    public void Melt()
    {
        m = GetComponent<Image>().material;
        StartCoroutine(MeltCor());
    }


    IEnumerator MeltCor()
    {
        float k = 0;
        // Ramps a shader float on the Image's current material from 0 to 1 by 0.01 every 0.02 s,
        // which takes about 101 steps, or 2 s.
        while(k<=1)
        {
            m.SetFloat(107,k);
            k += 0.01f;
            yield return new WaitForSeconds(0.02f);
        }
    }
}
