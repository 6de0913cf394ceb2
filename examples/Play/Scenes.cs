using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What the game's scene files hold: each builder creates a scene's objects with their components
/// and inspector values. The helpers below make the plain objects that the fields reference.
/// </summary>
public static partial class Scenes
{
	public const string First = "Splash";
	public static readonly string[] LevelScenes = { "Slum city_Baking", "SlumCityWarehouse_baking", "Slum city Sniper_Baking", "TrainDesert", "ArabicCity", "DockTheme_Baking" };

	public static void RegisterAll()
	{
		Engine.RegisterScene(First, BuildSplash);
		Engine.RegisterScene("MenuScene", BuildMenu);
		Engine.RegisterScene("LoadingScene", BuildLoading);
		foreach (string s in LevelScenes) Engine.RegisterScene(s, BuildLevel);
	}

	/// <summary>
	/// A new launch, as when the phone starts the game: the scripts' static fields back to the
	/// values they had at the first launch, then the engine loads the first scene (PlayerPrefs come from the file).
	/// </summary>
	public static void Launch()
	{
		if (first == null)
			first = typeof(StaticVariables).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToList();
		else foreach ((FieldInfo f, object v) in first) f.SetValue(null, v);
		RegisterAll();
		Engine.Start(First);
	}
	static List<(FieldInfo, object)> first;

	static void BuildSplash()
	{
		Go("Splash", null, typeof(GotoMenu));
		GameObject keep = Go("GameServices", null, typeof(BackButtonScript), typeof(DailyBonusScript), typeof(StarRewardsManager), typeof(ExternalInterfaceHandler));
		SoundsHandler sh = keep.AddComponent<SoundsHandler>();
		sh._BGSounds = Enum.GetNames(typeof(eBGSoundSource)).Take(5).Select(n => Clip(n + "Music")).ToArray();
		Fill(sh);
		Get<AudioSource>(sh, "_LoopEffects").loop = true;
		Get<AudioSource>(sh, "_BGSoundsource").loop = true;
	}

	static void BuildLoading()
	{
		LoadingPage lp = Add<LoadingPage>("LoadingPage", null);
		lp.txt_Loading1 = Txt("LoadingPercent", lp);
		lp.txt_Loading2 = Txt("LoadingPercentShadow", lp);
		lp.txt_Loading = Txt("LoadingText", lp, "LOADING");
		Fill(lp, null, ("_BGSpr", 3));
	}

	// ---- helpers ----

	static readonly Type[] Plain = { typeof(Text), typeof(Image), typeof(Button), typeof(CanvasGroup), typeof(AudioSource) };

	static GameObject Go(string name, UnityEngine.Object parent, params Type[] comps)
	{
		GameObject g = new GameObject(name);
		if (parent) g.transform.parent = parent is GameObject pg ? pg.transform : ((Component)parent).transform;
		foreach (Type t in comps) g.AddComponent(t);
		return g;
	}

	static T Add<T>(string name, UnityEngine.Object parent) where T : Component => Go(name, parent).AddComponent<T>();

	static GameObject Off(GameObject g) { g.SetActive(false); return g; }

	static GameObject At(GameObject g, float x, float y) { g.transform.localPosition = new Vector3(x, y, 0); return g; }

	static Text Txt(string name, UnityEngine.Object parent, string text = "") { Text t = Add<Text>(name, parent); t.text = text; return t; }

	static GameObject Btn(string name, UnityEngine.Object parent, UnityAction onClick)
	{
		GameObject g = Go(name, parent, typeof(Image), typeof(Button));
		g.GetComponent<Button>().onClick.AddListener(onClick);
		return g;
	}

	static Sprite Spr(string name) => new Sprite(name);
	static AudioClip Clip(string name) => new AudioClip(name);

	static T Get<T>(object o, string field) => (T)Field(o.GetType(), field).GetValue(o);
	static void Set(object o, string field, object v) => Field(o.GetType(), field).SetValue(o, v);
	static FieldInfo Field(Type t, string f) => t.GetField(f, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) ?? Field(t.BaseType, f);

	/// <summary>
	/// For each inspector field (public or [SerializeField]) still null: a child object named after
	/// the field for GameObject, Transform and UI fields, a blank named Sprite or AudioClip, an empty
	/// list or string; arrays get the count given (else empty).
	/// </summary>
	static void Fill(Component c, UnityEngine.Object under = null, params (string f, int n)[] counts)
	{
		under = under ? under : c;
		for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
				if (f.GetValue(c) != null) continue;
				Type ft = f.FieldType;
				if (ft.IsArray)
				{
					int n = counts.FirstOrDefault(x => x.f == f.Name).n;
					Array a = Array.CreateInstance(ft.GetElementType(), n);
					for (int i = 0; i < n; i++) a.SetValue(Make(ft.GetElementType(), f.Name + (i + 1), under), i);
					f.SetValue(c, a);
				}
				else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
				else if (ft == typeof(string)) f.SetValue(c, "");
				else { object v = Make(ft, f.Name, under); if (v != null) f.SetValue(c, v); }
			}
	}

	static object Make(Type t, string name, UnityEngine.Object under)
	{
		if (t == typeof(Sprite)) return Spr(name);
		if (t == typeof(AudioClip)) return Clip(name);
		if (t == typeof(GameObject)) return Go(name, under);
		if (t == typeof(Transform)) return Go(name, under).transform;
		if (Plain.Contains(t)) return Go(name, under).AddComponent(t);
		return null;
	}
}
