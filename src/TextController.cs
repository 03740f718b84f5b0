using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows scenario texts one line (page) at a time; a tap shows the next line together with its
/// member picture. The controller on the same GameObject moves on with the next tap once
/// IsCompleteDisplayAllTexts is true.
/// </summary>
public class TextController : MonoBehaviour
{
    public Text ScenarioText;
    public Image PictureImage;

    private const string picturePathPrefix = "Sprites/Common/Member/";

    private List<string> scenarios = new List<string>();
    private List<string> picturePathList = new List<string>();
    private int currentLine;
    // A line is being displayed during the frame it is set, so the tap that shows the last line
    // is not also taken as the tap that moves on (whichever Update runs first).
    private int displayFrame = -1;

    /// <summary>表示済みの行数（いま表示している行の1始まりの番号）</summary>
    public int CurrentLine
    {
        get { return currentLine; }
    }

    /// <summary>最後の行まで表示し終えたか（行がなければ true）</summary>
    public bool IsCompleteDisplayAllTexts
    {
        get { return scenarios.Count <= currentLine && Time.frameCount != displayFrame; }
    }

    public void SetPicturePathList(List<string> pathList)
    {
        picturePathList = pathList;
    }

    /// <summary>
    /// Starts over with the given lines and shows the first one at once.
    /// </summary>
    public void SetScenarios(List<string> scenarioList)
    {
        scenarios = scenarioList;
        currentLine = 0;
        displayNextLine();
    }

    void Update()
    {
        if (currentLine < scenarios.Count && Time.frameCount != displayFrame && Input.GetMouseButtonDown(0))
        {
            displayNextLine();
        }
    }

    private void displayNextLine()
    {
        displayFrame = Time.frameCount;
        if (scenarios.Count <= currentLine)
        {
            return;
        }

        ScenarioText.text = scenarios[currentLine];
        if (currentLine < picturePathList.Count && !string.IsNullOrEmpty(picturePathList[currentLine]))
        {
            PictureImage.sprite = Resources.Load<Sprite>(picturePathPrefix + picturePathList[currentLine]);
        }
        currentLine++;
    }
}
