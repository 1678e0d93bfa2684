/*
 * Fits an orthographic camera, and when TCam is set a HUD, to the screen's shape at startup. Start
 * divides width by height and picks a wide or narrow layout at the 1.9 threshold. It then forces a
 * fixed camera aspect and, for TCam, swaps paired normal/wide sprites, text and menus and moves
 * HUD transforms onto matching anchors. FirstScene replaces that layout with only an aspect change
 * and a move of IniGo. LoadingScene works independently of both and starts a delayed asynchronous
 * load of RunScene. With ExecuteInEditMode, Start also runs in the editor.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[ExecuteInEditMode()]
public class OrthoCam : MonoBehaviour {

    /// <summary>
    /// Overwritten in Start from the screen ratio unless FirstScene is true, so the Inspector value
    /// rarely survives.
    /// </summary>
    public bool Wide = false;
    public bool TCam = false;
    /// <summary>
    /// When true, Start skips the audio and HUD setup and only sets the aspect and IniGo's
    /// position.
    /// </summary>
    public bool FirstScene = false;
    public GameObject CamQuad;
    public GameObject Menu;
    public GameObject MenuWide;
    /// <summary>
    /// EnergyBar reuses the CarBar anchors and AirScore reuses the DriftScore anchors.
    /// </summary>
    public Transform CarBar, EnergyBar, NumbersBar, TimerHolder, RPM, DriftScore, AirScore;
    public Transform CarBarPosWide, NumbersBarPosWide, TimerPosWid, RPMPosWide, DriftScorePosWide;
    public Transform CarBarPos, NumbersBarPos, TimerPos, RPMPos, DriftScorePos;
    public AudioSource DriveMusic, DemoDriftFx, DemoDriftEndFx;
    /// <summary>
    /// Start dereferences each of these when TCam is true, so all must be assigned.
    /// </summary>
    public AudioSource RunMusic, RunIntro1Fx, RunIntro2Fx, RunIntro3Fx, RunIntro4Fx, RunIntro5Fx, RunIntro1FxA, RunIntro2FxA, RunIntro3FxA, RunIntro1FxB, RunIntro2FxB, RunIntro3FxB, RunIntro1FxC, RunIntro2FxC, RunIntro3FxC, RunFx, RunFx1, RunFx2, RunFx3, RunFx4, RunFx5, SlideFx, SlideFx1, SlideFx2, SlideFx3, SlideFx4, SlideFx5, WinFx, WinFx1, WinFx2, WinFx3;
    public Transform FirstSceneIniPos, FirstSceneIniPosWide;
    public Transform IniGo;
    public SpriteRenderer DriftT;
    public SpriteRenderer DriftTWide;
    public SpriteRenderer DriftUT;
    public SpriteRenderer DriftUTWide;
    public SpriteRenderer EBT;
    public SpriteRenderer EBTWide;
    public GameObject EBText;
    public GameObject EBTextWide;
    /// <summary>
    /// Independent of FirstScene; when set, Start calls OpenSave(false) and then begins the delayed
    /// scene load.
    /// </summary>
    public bool LoadingScene;

    void Start()
    {
        if (!FirstScene)
        {

      
        if (TCam)
        {
            // Tells Unity to skip the GUI layout pass for this behaviour's OnGUI calls.
            useGUILayout = false;
            // These sources then play at their own volume whatever AudioListener.volume is set to.
            DriveMusic.ignoreListenerVolume = true; DemoDriftFx.ignoreListenerVolume = true; DemoDriftEndFx.ignoreListenerVolume = true; RunMusic.ignoreListenerVolume = true; 
            RunIntro1Fx.ignoreListenerVolume = true; RunIntro2Fx.ignoreListenerVolume = true; RunIntro3Fx.ignoreListenerVolume = true; RunIntro4Fx.ignoreListenerVolume = true; RunIntro5Fx.ignoreListenerVolume = true;
            RunIntro1FxA.ignoreListenerVolume = true; RunIntro2FxA.ignoreListenerVolume = true; RunIntro3FxA.ignoreListenerVolume = true; RunIntro1FxB.ignoreListenerVolume = true; RunIntro2FxB.ignoreListenerVolume = true; RunIntro3FxB.ignoreListenerVolume = true;
            RunIntro1FxC.ignoreListenerVolume = true; RunIntro2FxC.ignoreListenerVolume = true; RunIntro3FxC.ignoreListenerVolume = true; 
            RunFx.ignoreListenerVolume = true; SlideFx.ignoreListenerVolume = true; WinFx.ignoreListenerVolume = true; RunFx1.ignoreListenerVolume = true; 
            SlideFx1.ignoreListenerVolume = true; WinFx1.ignoreListenerVolume = true; RunFx2.ignoreListenerVolume = true; 
            SlideFx2.ignoreListenerVolume = true; WinFx2.ignoreListenerVolume = true; RunFx3.ignoreListenerVolume = true; SlideFx3.ignoreListenerVolume = true; 
            WinFx3.ignoreListenerVolume = true; RunFx4.ignoreListenerVolume = true; SlideFx4.ignoreListenerVolume = true; RunFx5.ignoreListenerVolume = true; 
            SlideFx5.ignoreListenerVolume = true;
        }
            
        
        

        // Cast before dividing so 1920x1080 gives 1.78 rather than integer 1. That ratio is
        // narrow, while 2560x1080 gives 2.37 and is wide.
        float a = (float)Screen.width / Screen.height;
        if (a >= 1.9f)
        {
            Wide = true;
            GetComponent<Camera>().aspect = 2.0555556f;
        }
        // A NaN ratio (zero width and height) fails both tests, and Wide keeps its previous value.
        if (a < 1.9f)
        {
            Wide = false;
            GetComponent<Camera>().aspect = 1.8285714f;
        }

        // The aspect set in the branches below replaces the one just set, so a narrow screen ends
        // at 1.939394, not 1.8285714.
        if (Wide)
        {
            GetComponent<Camera>().aspect = 2.0555556f;
            if (TCam)
            {
                // Only the x scale differs between the two layouts.
                CamQuad.transform.localScale = new Vector3(5.696f, 2.772521f, 1);
                EBText.SetActive(false);
                EBTextWide.SetActive(true);
                EBT.enabled = false;
                EBTWide.enabled = true;
                DriftT.enabled = false;
                DriftTWide.enabled = true;
                DriftUT.enabled = false;
                DriftUTWide.enabled = true;
                Menu.SetActive(false);
                MenuWide.SetActive(true);

                // World positions are copied, so each element lands on its anchor regardless of
                // its parent.
                CarBar.position = CarBarPosWide.position;
                EnergyBar.position = CarBarPosWide.position;
                NumbersBar.position = NumbersBarPosWide.position;
                TimerHolder.position = TimerPosWid.position;
                RPM.position = RPMPosWide.position;
                DriftScore.position = DriftScorePosWide.position;
                AirScore.position = DriftScorePosWide.position;
            }
        }

        if (!Wide)
        {
            GetComponent<Camera>().aspect = 1.939394f;
            if (TCam)
            {
                CamQuad.transform.localScale = new Vector3(5.377f, 2.772521f, 1);
                EBText.SetActive(true);
                EBTextWide.SetActive(false);
                EBT.enabled = true;
                EBTWide.enabled = false;
                DriftT.enabled = true;
                DriftTWide.enabled = false;
                DriftUT.enabled = true;
                DriftUTWide.enabled = false;
                MenuWide.SetActive(false);
                Menu.SetActive(true);

                CarBar.position = CarBarPos.position;
                EnergyBar.position = CarBarPos.position;
                NumbersBar.position = NumbersBarPos.position;
                TimerHolder.position = TimerPos.position;
                RPM.position = RPMPos.position;
                DriftScore.position = DriftScorePos.position;
                AirScore.position = DriftScorePos.position;
            }
        }
        }

        // This path never touches Wide, the audio sources or the HUD references.
        if (FirstScene)
        {
           
                float a = (float)Screen.width / Screen.height;
                if (a >= 1.9f)
                {
                    GetComponent<Camera>().aspect = 2.0555556f;
                    IniGo.position = FirstSceneIniPosWide.position;
                }
                if (a < 1.9f)
                {

                    IniGo.position = FirstSceneIniPos.position;
                    GetComponent<Camera>().aspect = 1.8285714f;
                }
        }

        if (LoadingScene)
        {
            // Called before the coroutine starts, so it runs during this Start.
            GameControl.control.OpenSave(false);
            StartCoroutine(WaitDoLoad());
            
        }

        // Set after all branches so every path gets orthographic transparency sorting.
        GetComponent<Camera>().transparencySortMode = TransparencySortMode.Orthographic;
    }

    /// <summary>
    /// Waits half a second, starts loading RunScene asynchronously, then yields each frame until
    /// the load reports isDone.
    /// </summary>
    IEnumerator WaitDoLoad()
    {
        yield return new WaitForSeconds(0.5f);

        AsyncOperation async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("RunScene");

        while (!async.isDone)
        {
            yield return null;
        }

    }

}
