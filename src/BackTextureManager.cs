/*
 * Loads the current level's layout from streaming assets into HexGrid and EnvironmentManager. It
 * then renders that layout once through backTextureCamera into the shared texture held by
 * BackgroundRenderTexture. The work runs as a coroutine started by StartCreatingTexture, which
 * also sets game time scale to 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace TimeManagerEngine
{
public class BackTextureManager : wqLocalSingletonBehaviour<BackTextureManager> {
    public Camera backTextureCamera;
    public tk2dCamera backTK2dCamera;
    LDLevel levelData = new LDLevel();
    
    public void StartCreatingTexture() {
        StartCoroutine(Loading());
    }

    private IEnumerator Loading() {

        AppTimer.I.gameTimeScale = 0;

        string filePath = string.Empty;
        string json = string.Empty;

        // Example: level 3 reads Levels/level_03.txt, because D2 pads the number to two digits.
        filePath = System.IO.Path.Combine(Application.streamingAssetsPath, "Levels/level_" + Player.I.CurrentLevel.ToString("D2") + ".txt");

        // On Android and iOS players the file is read through WWW as a file URL. Elsewhere it is
        // read directly from disk.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
            if (!filePath.Contains("://"))
                filePath = "file://" + filePath;
            WWW www = new WWW(filePath);
            yield return www;
            json = www.text;
        } else {
            json = System.IO.File.ReadAllText(filePath);
        }

        levelData.Clear();

        LoadLevel(json);

        yield return new WaitForSeconds(1f);

        // After a one-second wait, the camera renders once into the texture. It is then disabled
        // and detached, so later frames leave the texture unchanged.
        backTextureCamera.targetTexture = BackgroundRenderTexture.I.backRTexture;
        backTextureCamera.gameObject.SetActive(true);

        yield return new WaitForEndOfFrame();

        backTextureCamera.Render();

        backTextureCamera.gameObject.SetActive(false);
        backTextureCamera.targetTexture = null;
        
    }

    private void LoadLevel(string json) {
        levelData = JsonConvert.DeserializeObject<LDLevel>(json);

        HexGrid.I.LoadData(levelData.grid_cells);
        EnvironmentManager.I.LoadData(levelData.env_objects);
    }
}
}
