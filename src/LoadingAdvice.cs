/*
 * Runs the loading screen: it applies the quality level and fullscreen resolution saved in
 * PlayerPrefs, locks and hides the cursor, then fades the Texts meshes in, holds them, fades them
 * out, and loads MainMenu. Start sets the two flags on a timed schedule, and Update reads them
 * each frame to change the text alpha.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class LoadingAdvice : MonoBehaviour
{
    /// <summary>
    /// True from the first frame, so the fade-in runs straight away, before Start's first wait
    /// ends.
    /// </summary>
    public bool isStart = true;
    public bool isFading;

    public GameObject[] Texts;

    public IEnumerator Start()
    {
        // A saved value that matches none of the checks below leaves the current quality level
        // unchanged.
        var savedQualitySetting = PlayerPrefs.GetString("Quality", "good");
        if(savedQualitySetting == "fastest")
            QualitySettings.currentLevel = QualityLevel.Fastest; 
        if(savedQualitySetting == "fast")
            QualitySettings.currentLevel = QualityLevel.Fast; 
        if (savedQualitySetting == "simple")
            QualitySettings.currentLevel = QualityLevel.Simple; 
        if (savedQualitySetting == "good")
            QualitySettings.currentLevel = QualityLevel.Good; 
        if (savedQualitySetting == "beautiful")
            QualitySettings.currentLevel = QualityLevel.Beautiful; 
        if (savedQualitySetting == "fantastic")
            QualitySettings.currentLevel = QualityLevel.Fantastic; 
        
        // The default is the current screen size, such as 1024x768. With no saved key, a listed
        // size is set again as fullscreen, and an unlisted size leads to no call.
        var savedScreenResolutionSetting = PlayerPrefs.GetString("ScreenResolution", Screen.width + "x" +Screen.height);
        if(savedScreenResolutionSetting == "800x600")
            Screen.SetResolution(800,600,true);
        if(savedScreenResolutionSetting == "1024x768")
            Screen.SetResolution(1024,768,true);
        if(savedScreenResolutionSetting == "1280x800")
            Screen.SetResolution(1280,800,true);
        if(savedScreenResolutionSetting == "1280x1024")
            Screen.SetResolution(1280,1024,true);
        if(savedScreenResolutionSetting == "1366x768")
            Screen.SetResolution(1366,768,true);
        if(savedScreenResolutionSetting == "1920x1080")
            Screen.SetResolution(1920,1080,true);


        Screen.lockCursor = true;
        Screen.showCursor = false;

        // Timeline: 2 s of fade-in, then 5 s with neither flag set so the alpha holds, then 2 s of
        // fade-out, making 9 s before the load starts.
        yield return new WaitForSeconds(2);
        isStart = false;
        yield return new WaitForSeconds(5);
        isFading = true;
        yield return new WaitForSeconds(2);

        Application.LoadLevelAsync("MainMenu");
    }

    void Update()
    {
        if (isStart)
        {
            for (int i = 0; i < Texts.Length; i++)
            {
                // Alpha rises by 0.9 per second, so the 2-second fade-in adds about 1.8. The
                // colour is changed through a copy and then assigned back.
                float CurrentAlpha = Texts[i].GetComponent<TextMesh>().color.a + Time.deltaTime * 0.9f;
                Color Color = Texts[i].GetComponent<TextMesh>().color;
                Color.a = CurrentAlpha;
                Texts[i].GetComponent<TextMesh>().color = Color;
            }
        }
        if (isFading)
        {
            for (int i = 0; i < Texts.Length; i++)
            {
                // The alpha falls at the same rate. The two flags are never both set, because
                // isStart is cleared before isFading is set.
                float CurrentAlpha = Texts[i].GetComponent<TextMesh>().color.a - Time.deltaTime * 0.9f;
                Color Color = Texts[i].GetComponent<TextMesh>().color;
                Color.a = CurrentAlpha;
                Texts[i].GetComponent<TextMesh>().color = Color;
            }
        }
    }
}
