/*
 * Gives each test a fresh scene and a way to capture console output. Build resets the shared
 * static state (saved ints, the payment flag and the config folder) and then rebuilds the
 * managers, so ItemManager reloads item counts from config.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

//测试共用引擎的静态状态，所以一个一个地跑
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Scene {
	//搭一个新场景：清空存档，搭好示例的场景，像游戏的加载器一样初始化；要写配置时用配置的临时副本
	public static void Build(bool writableConfig = false) {
		((IDictionary)typeof(PlayerPrefs).GetField("ints", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		// The prefs are cleared through PlayerPrefs' private ints field by reflection; if that
		// field is renamed, GetField gives null and Build throws.
		PaymentManager.instance.paid = false;
		FileUtil.configFolder = Path.Combine(AppContext.BaseDirectory, "Config");
		if (writableConfig) {
			// A new temporary folder on each call, so menu writes never reach the build's Config
			// folder.
			string copy = Directory.CreateTempSubdirectory().FullName;
			foreach (string file in Directory.GetFiles(FileUtil.configFolder)) {
				File.Copy(file, Path.Combine(copy, Path.GetFileName(file)));
			}
			FileUtil.configFolder = copy;
		}
		Program.BuildScene();
		EquipmentManager.instance.Initialize();
	}

	//像编辑器一样，按菜单名调用 [ContextMenu] 方法
	public static void Menu(object target, string menuItem) {
		foreach (MethodInfo method in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
			ContextMenu menu = method.GetCustomAttribute<ContextMenu>();
			if (menu != null && menu.menuItem == menuItem) {
				// Invokes only the first method whose menu text matches, and passes no arguments.
				method.Invoke(target, null);
				return;
			}
		}
		throw new Exception("no menu " + menuItem);
	}

	//运行一段代码，返回它写到控制台的内容
	public static string Output(Action action) {
		TextWriter oldOut = Console.Out;
		TextWriter oldError = Console.Error;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Console.SetError(output);
		try {
			action();
		} finally {
			Console.SetOut(oldOut);
			Console.SetError(oldError);
		}
		return output.ToString();
	}
}
