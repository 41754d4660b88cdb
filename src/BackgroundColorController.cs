/*
 * Tints the background and gradient images each frame with a blend of two neighbouring colours
 * taken from the palette arrays of a Level child. Start reads the palettes from child 17 and
 * caches both Image components, so it must run before the first Update. Update derives a level
 * number from the first child, or from LevelsController.levelNumber if that lookup throws. Each
 * block of 20 levels picks one palette entry, and the position inside the block fades it toward
 * the next entry. The ad container gets the same colour as the gradient.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackgroundColorController : MonoBehaviour
{
    Color[] backgroundColors;
    Color[] gradientColors;

    public GameObject background;
    public GameObject gradient;
    public GameObject adContainer;
    public GameObject levelPrefab;

    Level midLevel;

    Color backColor;
    Color gradColor;
    Color bandColor;
    Color nextBandColor;

    Image grad;
    Image back;

    int colorChangeLevel;

    int colorIndex;
    float blend;

    void Start()
    {
        midLevel = transform.GetChild(17).GetComponent<Level>();
        colorChangeLevel = 20;
        backgroundColors = midLevel.backgroundColors;
        gradientColors = midLevel.gradientColors;
        grad = gradient.GetComponent<Image>();
        back = background.GetComponent<Image>();
    }

    void Update()
    {
        int curLevel;
        try
        {
            midLevel = transform.GetChild(0).GetComponent<Level>();
            // The first child's level plus 17 gives the number used for the colour, which matches
            // the child read in Start.
            curLevel = midLevel.lvl + 17;
        }
        catch
        {
            curLevel = LevelsController.levelNumber;
        }

        // For example, curLevel 45 gives colorIndex 2 and blend 1 - 5/20 = 0.75, so the colour is
        // 75% of entry 2 and 25% of entry 3.
        colorIndex = curLevel / colorChangeLevel;
        blend = (colorIndex * colorChangeLevel);
        blend = curLevel - blend;
        blend = blend / colorChangeLevel;
        blend = (1 - blend);

        // Adding the length before the modulo keeps the index in range for values down to minus
        // the array length. The gradient array is indexed with the background array's length, so
        // it needs at least as many entries.
        colorIndex = ((colorIndex + backgroundColors.Length) % backgroundColors.Length);

        int nextIndex = (colorIndex + 1 + backgroundColors.Length) % backgroundColors.Length;

        bandColor = gradientColors[colorIndex];
        nextBandColor = gradientColors[nextIndex];

        float red = (bandColor.r * blend + nextBandColor.r * (1 - blend));
        float green = (bandColor.g * blend + nextBandColor.g * (1 - blend));
        float blue = (bandColor.b * blend + nextBandColor.b * (1 - blend));

        gradColor = new Color(red, green, blue);

        grad.color = gradColor;

        bandColor = backgroundColors[colorIndex];
        nextBandColor = backgroundColors[nextIndex];

        red = (bandColor.r * blend + nextBandColor.r * (1 - blend));
        green = (bandColor.g * blend + nextBandColor.g * (1 - blend));
        blue = (bandColor.b * blend + nextBandColor.b * (1 - blend));

        backColor = new Color(red, green, blue);

        back.color = backColor;

        adContainer.GetComponent<Image>().color = gradColor;
    }

}
