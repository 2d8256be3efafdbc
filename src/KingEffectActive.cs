/*
 * An effect that flies itself in an arc into tarT, then puts the king at tarT's centre and
 * destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KingEffectActive : EffectActive
{
    public override void Active(Transform tarT,GameObject king)
    {
        base.Active(tarT, king);
        
        StartCoroutine(MoveCor(tarT, king.GetComponent<RectTransform>()));
    }

    IEnumerator MoveCor(Transform tarT,RectTransform king)
    {
        transform.SetParent(tarT);
        float speed = 0.1f;
        // speed grows by 0.01 per step from 0.1. Vector3.Slerp clamps it at 1, which lands exactly
        // on the centre, so the flight takes at most about 90 steps, or 1.8 s.
        while (Vector3.Distance(transform.localPosition, Vector3.zero) > 5)
        {
            speed += 0.01f;
            // Slerping around a point halfway along and 0.8 units lower bends the path into an
            // arc, and transform.up keeps the effect aimed at the target.
            Vector3 center = transform.localPosition / 2- new Vector3(0,0.8f,0);
            transform.up = Vector3.Normalize(Vector3.zero - transform.localPosition);
            transform.localPosition = Vector3.Slerp(transform.localPosition-center, Vector3.zero-center, speed);
            transform.localPosition += center;
            yield return new WaitForSeconds(0.02f);
        }
        king.SetParent(tarT);
        king.localPosition = Vector3.zero;
        Destroy(gameObject);
    }
}
