// The start: does the engine's part and no more. Creates the GameObject that the scene holds with
// Main on it, gives it the inspector's values, then runs frames until Application.Quit or the frame
// count given on the command line, and tells which windows come up under the UI Root. Given an
// account and password as well, it types them into the login window and presses its login button.
// persistentDataPath comes from GAME_PERSISTENT_DATA_PATH.
// Usage: dotnet run --project host [frames [account password]]
using System;
using System.Collections.Generic;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : 600;
        Console.WriteLine("host: Main starting");
        GameObject go = new GameObject("Main");
        go.SetActive(false);
        global::Main main = go.AddComponent<global::Main>();
        main.canDebugLog = true;
        main.assetModel = AssetsModel.Embeded;
        go.SetActive(true);
        EngineLoop.Paced = true;
        HashSet<UIBase> shown = new HashSet<UIBase>();
        int run = 0;
        while (run < frames && !EngineLoop.QuitRequested)
        {
            run += EngineLoop.Run(1);
            GameObject root = GameObject.Find("UI Root");
            if (root == null) continue;
            foreach (UIBase window in root.GetComponentsInChildren<UIBase>())
            {
                if (!shown.Add(window)) continue;
                Console.WriteLine("host: frame " + run + ", window " + window.name);
                if (window.name == "Login Panel" && args.Length > 2)
                {
                    window.transform.Find("User").GetComponent<UIInput>().value = args[1];
                    window.transform.Find("Password").GetComponent<UIInput>().value = args[2];
                    UICamera.Notify(window.transform.Find("LoginBtn").gameObject, "OnClick", null);
                }
            }
            shown.RemoveWhere(window => window == null || !window.gameObject.activeInHierarchy);
        }
        Console.WriteLine("host: " + run + " frames run" + (EngineLoop.QuitRequested ? ", Application.Quit" : ""));
        if (!EngineLoop.QuitRequested)
        {
            Application.Quit();
            EngineLoop.Run(0);
        }
        return 0;
    }
}
