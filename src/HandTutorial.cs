/*
 * Slides a tutorial hand left and right in a ping-pong loop each time it is enabled.
 */
using UnityEngine;

public class HandTutorial : MonoBehaviour {

    float startX;

    void Awake()
    {
        // The start x is captured once, so re-enabling restarts from the same place and does not
        // drift.
        startX = transform.localPosition.x;
    }

    void OnEnable()
    {
        LeanTween.cancel(gameObject);
        transform.localPosition = new Vector3(startX, transform.localPosition.y, transform.localPosition.z);
        LeanTween.moveLocalX(gameObject, startX + 0.3f, 0.25f).setEase(LeanTweenType.linear).setLoopPingPong();
    }
}
