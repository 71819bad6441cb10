using UnityEngine;
using DG.Tweening;

public class LoadingRotator : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        this.transform.Rotate(new Vector3(0, 0, 0));
        RotateTo180();
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    void RotateTo180()
    {
        transform.DOTogglePause();
        // Two half-turn tweens chain to each other through OnComplete, so the spinner loops one
        // full turn every two seconds.
        transform.DORotate(new Vector3(0, 0, -180),1f).SetEase(Ease.Linear).OnComplete(RotateTo360);
    }

    void RotateTo360()
    {
        transform.DOTogglePause();
        transform.DORotate(new Vector3(0, 0, -360), 1f).SetEase(Ease.Linear).OnComplete(RotateTo180);

    }
}
