/*
 * Makes the start button play "StartButtonWiggle" repeatedly while SetAnimationState(true) is in
 * effect. The timer starts at 0, so the first wiggle plays on the first frame after enabling;
 * later wiggles wait a random 3 to 5 seconds.
 */
using UnityEngine;

public class StartButtonScript : MonoBehaviour {

    private float repeatTimeMax, repeatTimeMin;
    private float timer;
    private Animator animator;
    private bool willAnimate;

    void Start () {
        repeatTimeMax = 5f;
        repeatTimeMin = 3f;
        timer = 0f;
        animator = GetComponent<Animator>();
        willAnimate = false;
    }
    
    void Update () {
        if (willAnimate) {
            timer -= Time.deltaTime;
            if (timer <= 0) {
                animator.Play("StartButtonWiggle");
                timer = Random.Range(repeatTimeMin, repeatTimeMax);
            }
        }
    }
    
    public void SetAnimationState (bool animate) {
        willAnimate = animate;
    }
}
