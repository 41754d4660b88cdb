using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Glow : MonoBehaviour {
    public Color[] colors;

    public GameObject glow;

    int colorIndex;

    Color cur;
    Color next;

    float speed;

    Image image;
    Image topGlow;
    // Use this for initialization
    void OnEnable () {
        speed = 2f;
        image = GetComponent<Image>();
        topGlow = glow.transform.GetComponent<Image>();
        topGlow.gameObject.SetActive(true);
        Random.Range(0, colors.Length);
        colorIndex = 0;
        // The starting colour is random. colors must not be empty.
        colorIndex=Random.Range(0, colors.Length);
        cur = colors[colorIndex % colors.Length];
        next = colors[(colorIndex + 1) % colors.Length];
        StartCoroutine(changeColor(cur, next));
    }

    // Update is called once per frame
    void Update () {
    }

    void OnDisable()
    {
        topGlow.gameObject.SetActive(false);
    }

    IEnumerator changeColor(Color current, Color target)
    {
        float time = 0;
        Color lerpColor = Color.white;
        // Clamp01 keeps time in 0 to 1. The loop ends once the fade nearly reaches target, then
        // starts the next pair, so the colours cycle for as long as the object is enabled.
        while (time < 0.99f)
        {
            time += speed * Time.deltaTime;
            time = Mathf.Clamp01(time);
            lerpColor = Color.Lerp(current, target, time);
            image.color = lerpColor;
            topGlow.color = lerpColor;
            yield return null;
        }
        colorIndex++;

        cur = colors[colorIndex % colors.Length];
        next = colors[(colorIndex + 1) % colors.Length];
        StartCoroutine(changeColor(cur, next));
    }

}
