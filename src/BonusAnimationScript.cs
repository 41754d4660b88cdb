/*
 * Shows the bonus reward popup for the current level and credits the reward to saved preferences.
 * Start assumes Utils.getBonus finds a bonus for LevelsController.levelNumber, since it reads
 * b.type right away. A "Time" bonus adds extra game time, and any other type adds to the refill
 * reduction. Start then plays the "PurchaseCompleted" animation with an orange tint and the award
 * sound. Update allows a single tap to dismiss once 1.5 seconds have passed. OnDestroy makes the
 * next and home buttons usable again and destroys the parent object.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusAnimationScript : MonoBehaviour
{

    private float animationTime = 0.37f;
    private float xSpeed;
    private float ySpeed;
    private float timer;
    private bool canDismiss;

    private void Start()
    {
        canDismiss = true;
        Bonus b = Utils.getBonus(LevelsController.levelNumber);
        transform.Find("RotationHolder").localScale = Vector3.zero;

        if (b.type == "Time")
        {
            transform.Find("RotationHolder/ItemText").GetComponent<Text>().text = LanguageScript.LevelsScreenBonusTimeText.Replace("%@", b.quantity);
            transform.Find("RotationHolder/time").gameObject.SetActive(true);
            // Above saved level 1000 the time bonus is halved with integer division, so a quantity
            // of 15 adds 7 seconds.
            if (PlayerPrefsManager.GetLevel() <= 1000)
                PlayerPrefsManager.SetExtraGameTime(PlayerPrefsManager.GetExtraGameTime() + int.Parse(b.quantity));
            else
                PlayerPrefsManager.SetExtraGameTime(PlayerPrefsManager.GetExtraGameTime() + int.Parse(b.quantity) / 2);
        }
        else
        {
            transform.Find("RotationHolder/ItemText").GetComponent<Text>().text = LanguageScript.LevelsScreenBonusRefillText.Replace("%@", b.quantity);
            transform.Find("RotationHolder/refill").gameObject.SetActive(true);
            // PlayerPrefsManager.GetRefillSeconds subtracts this total, but only when a refill
            // time has been stored.
            PlayerPrefsManager.SetRefillReduceBonus(PlayerPrefsManager.GetRefillReduceBonus() + int.Parse(b.quantity));
        }

        transform.SetParent(transform.parent);
        transform.localScale = Vector3.one;
        transform.localPosition = Vector3.zero;
        transform.name = "PurchaseAnimation";

        GetComponent<Animator>().Play("PurchaseCompleted");
        Image starsGlow = transform.Find("Stars").GetComponent<Image>();
        Image starsFrame = transform.Find("RotationHolder").Find("Frame").GetComponent<Image>();
        Image fadeIn = transform.Find("RotationHolder").Find("FadeIn").GetComponent<Image>();
        starsGlow.color = new Color(253f / 255f, 98f / 255f, 32f / 255f);
        starsFrame.color = new Color(253f / 255f, 98f / 255f, 32f / 255f);
        fadeIn.color = new Color(253f / 255f, 98f / 255f, 32f / 255f);

        SoundManager.instance.WinAward();
    }

    void Update()
    {
        timer += Time.deltaTime;
        // The timer keeps the popup from closing during its first 1.5 seconds. canDismiss makes
        // sure the dismiss animation and the shadow fade start only once.
        if (Input.GetMouseButtonDown(0) && timer > 1.5f && canDismiss)
        {
            canDismiss = false;
            GetComponent<Animator>().Play("PurchaseCompletedDismiss");
            GameObject.Find("ShadowIso").transform.GetComponent<FadeAnimation>().fadeOut();
        }
    }

    void OnDestroy() {
        // Both buttons are found by name, so an object named "LevelsController" must still exist
        // when this object is destroyed.
        GameObject.Find("LevelsController").GetComponent<LevelsController>().nextButton.interactable = true;
        GameObject.Find("LevelsController").GetComponent<LevelsController>().homeButton.interactable = true;
        Destroy(transform.parent.gameObject);
    }

    public void setPosition(Vector3 pos)
    {
        transform.position = pos;
        xSpeed = (0 - transform.position.x) / animationTime;
        ySpeed = (0 - transform.position.y) / animationTime;
        Debug.Log(xSpeed);
        Debug.Log(ySpeed);
    }

}
