/*
 * Reads and writes config files as <name>.json under configFolder with Newtonsoft.Json. It keeps
 * one update callback per name from the latest load, and writing that config calls it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

public class FileUtil
{
    //配置文件所在的文件夹
    public static string configFolder = Path.Combine(AppContext.BaseDirectory, "Config");

    //每个配置文件更新后的回调
    private static Dictionary<string, Action<string>> updateCallbacks = new Dictionary<string, Action<string>>();

    //读取配置文件，记下它更新时的回调
    public static void loadConfig<T>(string cfgName, ref T cfg, Action<string> onUpdate, bool encrypt)
    {
        string json = File.ReadAllText(Path.Combine(configFolder, cfgName + ".json"));
        cfg = JsonConvert.DeserializeObject<T>(json);
        // A later load of the same name replaces the callback, even with null.
        updateCallbacks[cfgName] = onUpdate;
    }

    //写配置文件，然后通知它更新了
    public static void writeConfigToFile<T>(string cfgName, T cfg, bool encrypt)
    {
        File.WriteAllText(Path.Combine(configFolder, cfgName + ".json"), JsonConvert.SerializeObject(cfg, Formatting.Indented));
        Action<string> onUpdate;
        if (updateCallbacks.TryGetValue(cfgName, out onUpdate) && onUpdate != null)
        {
            onUpdate(cfgName);
        }
    }
}
