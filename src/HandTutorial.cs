using UnityEngine;

public class HandTutorial : MonoBehaviour {

    void OnEnable()
    {
        LeanTween.moveLocalX(gameObject, transform.localPosition.x + 0.3f, 0.25f).setEase(LeanTweenType.linear).setLoopPingPong();
    }
}
